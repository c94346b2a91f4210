namespace EZAG
{
	/// <summary>
	/// Is always the first payment record of files with more payments.
	/// </summary>
	public class PaymentRecord00 : EZAGPaymentRecord
	{
		public override TRANSACTION_TYPE TransactionType
		{
			get { return TRANSACTION_TYPE.T00; }
		}

		internal override string TransactionNum
		{
			get { return "000000"; }
		}

		#region ToString
		public override string ToString()
		{
			// It is padded with 650 spaces so its length matches the layout of the payment
			// records.
			return base.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 650);
		}
		#endregion

        public PaymentRecord00()
        {
        }
	}
}
