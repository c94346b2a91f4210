namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzQueryType.
	/// </summary>  
	public enum TzQueryType : byte
	{
		/// <summary>
		/// The byte base type keeps each message kind to a single byte on the channel.
		/// </summary>
		Data = 0, // Verarbeitung
		Abort = 1, // Abbruch
        System = 2,  // Systemnachricht
	}
}
