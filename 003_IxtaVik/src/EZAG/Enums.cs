namespace EZAG
{
	/// <summary>
	/// EZAG transaction types, written as two digits.
	/// </summary>
	public enum TRANSACTION_TYPE
	{
		/// <summary>Header record</summary>
		T00 = 0,
		/// <summary>Payment to a postal account</summary>
		T22 = 22,
		/// <summary>Payment instruction (cash)</summary>
		T24 = 24,
		/// <summary>Clearing payment to a bank account</summary>
		T27 = 27,
		/// <summary>Payment slip with ESR reference number</summary>
		T28 = 28,
		/// <summary>Payment abroad to an IBAN</summary>
		T37 = 37,
		/// <summary>Total record</summary>
		T97 = 97
	}

	/// <summary>
	/// Payment type, written as one digit.
	/// </summary>
	public enum PAYMENT_TYPE
	{
		Normal = 0
	}

	/// <summary>
	/// Kind of the end beneficiary's account number.
	/// </summary>
	public enum AccountType
	{
		yellowAccount,
		IPI_IBAN
	}
}
