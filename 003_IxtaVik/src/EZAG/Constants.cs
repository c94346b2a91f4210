namespace EZAG
{
	/// <summary>
	/// Fixed values of the EZAG record layout.
	/// </summary>
	internal class Constants
	{
		/// <summary>File identification at the start of every record</summary>
		internal const string FILE_ID = "036";
		/// <summary>Due date JJMMTT</summary>
		internal const string DATE_FORMAT = "yyMMdd";
		internal const string ZERO = "0";
		internal const string SPACE = " ";
		/// <summary>Control character, fixed value</summary>
		internal const string CONTROL_CHAR = "1";
		/// <summary>Default country of the payee</summary>
		internal const string ISO_COUNTRY_CODE = "CH";
	}
}
