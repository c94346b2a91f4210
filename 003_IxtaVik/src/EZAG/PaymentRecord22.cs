using System;

/*Richtig muesste die Geschaeftsart "26" sein. Im EZV-Dokument wird im Absatz 7.1.7 festgehalten, 
 * dass der Einzahlungsschein nur fuer die Codes 22, 23, 32, 33, 36 und PCDE "blank" verwendet werden darf.
 * Der Einzahlungsschein wird demnach nur fuer den schweizerischen Zahlungsverkehr in CHF verwendet.*/
namespace EZAG
{
	/// <summary>
	/// Payment record for Transaction_Type 22.
	/// </summary>
	public class PaymentRecord22 : PaymentRecord
	{
		public override TRANSACTION_TYPE TransactionType
		{
			get { return TRANSACTION_TYPE.T22; }
		}

        private string m_payeeAccountNum;
        /// <summary>
        /// Account number of payee
        /// </summary>
        public string PayeeAccountNum
        {
            get
            {
                return ExtractAccountNum(m_payeeAccountNum.Trim());
            }
            set
            {
                m_payeeAccountNum = value;
            }
        }

        private string m_benficiaryAccountNum;
        /// <summary>
        /// EndBeneficiary bank account number
        /// </summary>
        public string EndBeneficiaryAccountNum
        {
            get
            {
                // The end beneficiary account is free text, space-padded or truncated to 35,
                // unlike the normalized numeric payee account.
                return EZAGPaymentRecord.GetStrFixLen(m_benficiaryAccountNum.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_benficiaryAccountNum = value;
            }
        }

		#region ToString
		/// <summary>
		/// Layout after the common header: payee account, 6 spaces, beneficiary account, payee
		/// address (140), beneficiary address (140), information block (140), 4 spaces, order
		/// issuer (140), then 14 spaces of trailing filler.
		/// </summary>
		public override string ToString()
		{
			//data fields
			string strLine = base.ToString() +
				PayeeAccountNum +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 6) +
				EndBeneficiaryAccountNum +
				PayeeAddress.ToString() +
				EndBeneficiaryAddress.ToString() +
				this.InformationBlock.ToString() +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 3) +
				Constants.SPACE +
				OrderIssuer.ToString() +
				EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 14);

			return strLine;
		}
		#endregion

        public PaymentRecord22()
        {
        }
	}
}
