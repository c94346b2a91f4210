namespace IxtaVik
{
    /// <summary>
    /// Specifies type of transaction
    /// </summary>
    public enum TzTransactionType
    {
		None = 0,

		/// <summary>
		/// Values 1 to 4 match the list in the TzTransactionFilter.transactionTypeFID description.
		/// </summary>
		Simple = 1,

		Compound = 2,

		Invoice = 3,

		Payment = 4
    }
}
