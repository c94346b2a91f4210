using System;

namespace EZAG
{
	/// <summary>
	/// Summe pro Waehrung
	/// </summary>
	public class CurrencyUnit
	{
		private string m_isoCode;
        /// <summary>
        /// Waehrunge ISO-Code
        /// </summary>
        public string IsoCode
        {
            get
            {
                // This overload fills by repeating the input, so "CH" gives "CHC". Supply exactly
                // three letters.
                return EZAGPaymentRecord.GetStrFixLen(m_isoCode.Trim(), 3);
            }
            set
            {
                m_isoCode = value;
            }
        }

		private string m_numberOfTransactions;

		/// <summary>
        /// Anzahl Transaktionen (Taetigkeiten) in der Waehrung
		/// </summary>
		public string NumberOfTransactions
		{
			get
			{
				// The count is right-justified with leading zeros to six digits. For example, "42"
				// becomes "000042".
				return EZAGPaymentRecord.GetStrFixLen(m_numberOfTransactions.Trim(), 6, Constants.ZERO, true);
			}
			set
			{
				m_numberOfTransactions = value;
			}
		}

		private string m_amount;
        /// <summary>
        /// Wert der Transaktionen in der Waehrung.
        /// Die Summe dieses Feldes plus der Summe der Devisenbetraege ohne Waehrungstransaktionen
        /// muss der Summe in Feld 15 entsprechen.
        /// </summary>
		public string Amount
		{
			get
			{
				return EZAGPaymentRecord.GetStrFixLen(m_amount.Trim(), 11, Constants.ZERO, true);
			}
			set
			{
				m_amount = value;
			}
		}

		#region ToString
		public override string ToString()
		{
			// The amount text is converted back to decimal, then reformatted as 13 digits without
			// a separator. Amount must therefore parse as a decimal in the current culture.
			return this.IsoCode + this.NumberOfTransactions + EZAGPaymentRecord.GetAmountStr(Convert.ToDecimal(this.Amount), 13);
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public CurrencyUnit()
		{
			// Zero defaults keep ToString working when no transaction was added.
			m_numberOfTransactions = "0";
			m_amount = "0";
		}
	}
}
