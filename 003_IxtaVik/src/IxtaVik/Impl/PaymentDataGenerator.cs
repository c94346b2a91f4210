namespace IxtaVik.Impl
{
	/// <summary>
	/// Writes payment data as a payment file or as a string.
	/// </summary>
	internal interface PaymentDataGenerator
	{
		void generate(PaymentData data, string fileName);

		void generateString(PaymentData data, out string paymentString);
	}
}
