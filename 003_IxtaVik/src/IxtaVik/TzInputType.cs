namespace IxtaVik
{
	/// <summary>
	/// The set of characters a TzTextBox accepts and how its value is formatted.
	/// </summary>
	public enum TzInputType
	{
		Text,
		Integer,
		Decimal,
		Amount,
		Number,
		Percent,
		Rate
	}
}
