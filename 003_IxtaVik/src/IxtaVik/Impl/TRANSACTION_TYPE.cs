namespace IxtaVik.Impl
{
	/// <summary>
	/// Transaction types (TA) of the DTA and LSV records. The values are the TA numbers and are
	/// written into the files as they are.
	/// </summary>
	public enum TRANSACTION_TYPE
	{
		/// <summary>ESR payment</summary>
		TA_826 = 826,
		/// <summary>Payment in CHF to a postal or bank account</summary>
		TA_827 = 827,
		/// <summary>Bank cheque in CHF and foreign currency</summary>
		TA_832 = 832,
		/// <summary>Direct debit (LSV)</summary>
		TA_870 = 870,
		/// <summary>Total record</summary>
		TA_890 = 890
	}

	/// <summary>
	/// Payment type of a TA 827 record, as written into the header.
	/// </summary>
	public enum TA_827_PAYMENT
	{
		PAYMENT = 0
	}
}
