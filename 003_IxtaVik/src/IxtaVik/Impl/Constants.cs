namespace IxtaVik.Impl
{
	/// <summary>
	/// Constants shared by the DTA and LSV helpers.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// DTA character conversion, indexed by character code minus 32 (codes 32 to 255). Letters,
		/// digits, the blank, the DTA special characters . , ' - / + ( ) : ? and the umlauts stay;
		/// other characters become the nearest permitted character, or a blank.
		/// </summary>
		protected static readonly char[] CONVERSION_TABLE = (
			" .'   +'() +,-./" + // 32-47
			"0123456789:,(-)?" + // 48-63
			" ABCDEFGHIJKLMNO" + // 64-79
			"PQRSTUVWXYZ(/) -" + // 80-95
			"'abcdefghijklmno" + // 96-111
			"pqrstuvwxyz(/)- " + // 112-127
			"                " + // 128-143
			"                " + // 144-159
			"           ' -  " + // 160-175
			" +23'u .,1 '   ?" + // 176-191
			"AAAA\u00C4AACEEEEIIII" + // 192-207
			"DNOOOO\u00D6xOUUU\u00DCYPs" + // 208-223
			"aaaa\u00E4aaceeeeiiii" + // 224-239
			"dnoooo\u00F6/ouuu\u00FCypy"   // 240-255
			).ToCharArray();
	}
}
