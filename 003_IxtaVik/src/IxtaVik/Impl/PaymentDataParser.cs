namespace IxtaVik.Impl
{
	/// <summary>
	/// Reads a payment file into payment data.
	/// </summary>
	internal interface PaymentDataParser
	{
		PaymentData parse(string fileName);
	}
}
