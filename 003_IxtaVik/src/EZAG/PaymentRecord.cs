/*
 * Adds the fields that payment records with an amount share: currency, payee country, amount, and
 * the payee, end-beneficiary, order-issuer and information blocks. The four blocks are created
 * once in the constructor and have no setter, so callers fill them in place. ToString extends the
 * base header with currency, amount and country, and subclasses append the block texts after it.
 */
namespace EZAG
{
	/// <summary>
	/// Base payment record for TRANSACTION_TYPE 22, 26 and same.
	/// </summary>
	public abstract class PaymentRecord : EZAGPaymentRecord
	{
		private string m_currency;
        /// <summary>
        /// Currency
        /// </summary>
        public string Currency
		{
			get
			{
				// Uses the repeating GetStrFixLen, so a three-letter code passes as it is and a
				// longer one is cut to three.
				return EZAGPaymentRecord.GetStrFixLen(m_currency, 3);
			}
			set
			{
				m_currency = value;
			}
		}

        private string m_country;
        /// <summary>
        /// Country of payee
        /// </summary>
        public string Country
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_country, 2);
			}
			set
			{
				m_country = value;
			}
		}

		private decimal m_amount;
        /// <summary>
        /// Amount of payment
        /// </summary>
        public decimal Amount
		{
			get
			{
				return m_amount;
			}
			set
			{
				m_amount = value;
			}
		}

        private Address m_payeeAddress;
        /// <summary>
        /// Payee <see cref="Address"/>
        /// </summary>
        public Address PayeeAddress
        {
            get
            {
                return m_payeeAddress;
            }
        }

        private Address m_endBeneficiaryAddress;
        /// <summary>
        /// EndBeneficiary <see cref="Address"/>
        /// </summary>
        public Address EndBeneficiaryAddress
        {
            get
            {
                return m_endBeneficiaryAddress;
            }
        }

        private Address m_orderIssuer;
		/// <summary>
		/// OrderIssuer <see cref="Address"/>
		/// </summary>
		public Address OrderIssuer
		{
			get
			{
				return m_orderIssuer;
			}
		}

        private InformationBlock m_informationBlock;
        /// <summary>
        /// Information block <see cref="InformationBlock"/>
        /// </summary>
        public InformationBlock InformationBlock
        {
            get
            {
                return m_informationBlock;
            }
        }

        public PaymentRecord()
        {
            // The country starts as ISO_COUNTRY_CODE. The blocks below are never null, which
            // subclass ToString methods rely on when they call them directly.
            m_country = Constants.ISO_COUNTRY_CODE;

            m_payeeAddress = new Address();
            m_endBeneficiaryAddress = new Address();
            m_informationBlock = new InformationBlock();
            m_orderIssuer = new Address();
        }
		#region ToString
		/// <summary>
		/// The amount goes in as 13 digits of hundredths from GetAmountStr. The currency is written
		/// twice, with a single space after the amount.
		/// </summary>
		public override string ToString()
		{
			//data fields
			string strLine = base.ToString() + Currency +
				EZAGPaymentRecord.GetAmountStr(this.Amount, 13) +
				Constants.SPACE +
				Currency +
				Country;

			return strLine;
		}
		#endregion
	}
}
