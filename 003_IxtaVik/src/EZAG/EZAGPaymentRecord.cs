/*
 * Builds the fixed-width text lines of a payment file. The abstract record holds the header fields
 * that every record shares, and ToString joins them in a fixed order; subclasses add their own
 * fields after base.ToString(). The text getters pad or cut their stored value to its column width
 * on each read, so values are stored raw and formatted only when a line is built. The static
 * helpers GetStrFixLen and GetAmountStr are also called by the address, information and currency
 * blocks to format their fields.
 */
using System;
using System.Text;
using System.IO;
using IxtaVik.ESR;

namespace EZAG
{
	/// <summary>
	/// Basic payment record for payment file.
	/// </summary>
	public abstract class EZAGPaymentRecord
	{
		private DateTime m_dueDate;
        /// <summary>
        /// Payment date
        /// </summary>
		public virtual DateTime DueDate
		{
			get
			{
				return m_dueDate;
			}
			set
			{
				m_dueDate = value;
			}
		}

        private string m_debitAccountNum;
        /// <summary>
        /// Bankaccount number to debit
        /// </summary>
		public virtual string DebitAccountNum
		{
			get
			{
                return ExtractAccountNum(m_debitAccountNum.Trim());
			}
			set
			{
                // The value is stored already in account-number form, so the getter finds no
                // dashes in it and only pads it again to nine characters.
                m_debitAccountNum = ExtractAccountNum(value.Trim());
			}
		}

        private string m_chargeAccountNum;
        /// <summary>
        /// Account number for charge
        /// </summary>
		public virtual string ChargeAccountNum
		{
			get
			{
                return ExtractAccountNum(m_chargeAccountNum.Trim());
			}
			set
			{
                m_chargeAccountNum = ExtractAccountNum(value.Trim());
			}
		}

        private string m_orderNum;
        /// <summary>
        /// Order number
        /// </summary>
		public virtual string OrderNum
		{
			get
			{
				// Right-justified to two characters with the zero fill; a longer value keeps its
				// leftmost two characters after the cut.
				return GetStrFixLen(m_orderNum, 2, Constants.ZERO, true);
			}
			set
			{
				m_orderNum = value;
			}
		}

        /// <summary>
        /// Transaction type (22 for domestic payments, 26 for international payments and so on)
        /// </summary>
		public abstract TRANSACTION_TYPE TransactionType { get; }

		private string m_transactionNum;

		/// <summary>
		/// Right-justified to six characters like OrderNum; PaymentRecord00 overrides it with a
		/// constant.
		/// </summary>
		internal virtual string TransactionNum
		{
			get
			{
                return GetStrFixLen(m_transactionNum, 6, Constants.ZERO, true);
			}
			set
			{
				m_transactionNum = value;
			}
		}

        private PAYMENT_TYPE m_paymentType;
        /// <summary>
        /// Payment type <see cref="PAYMENT_TYPE"/>
        /// </summary>
        public virtual PAYMENT_TYPE PaymentType
        {
            get
            {
                return m_paymentType;
            }
            set
            {
                m_paymentType = value;
            }
        }

        public EZAGPaymentRecord()
        {
        }
		#region ToString
		public override string ToString()
		{
			//data fields
			string strLine = string.Empty;

            // The order of the fields fixes their column positions. The private m_dueDate is read,
            // so an override of DueDate does not change this text. The type code goes through the
            // repeating GetStrFixLen, so a one-digit value such as 0 becomes "00". PaymentType is
            // written without padding.
            strLine = Constants.FILE_ID + this.m_dueDate.ToString(Constants.DATE_FORMAT) +
				GetStrFixLen(Constants.ZERO, 5) +
				Constants.CONTROL_CHAR +
				this.DebitAccountNum +
				this.ChargeAccountNum +
				this.OrderNum +
				GetStrFixLen(((int)this.TransactionType).ToString(),2) +
				this.TransactionNum +
				GetStrFixLen(Constants.ZERO, 2) +
                ((int)PaymentType).ToString() +
                GetStrFixLen(Constants.ZERO, 4);

			return strLine; 
		}
		#endregion

        #region GetStrFixLen
        //z.B. Record ID
        internal static string GetStrFixLen(string inputString, int lenght)
        {
            // Repeats the converted input until it is long enough, then cuts it to exactly lenght
            // characters: a converted "ab" with 5 gives "ababa", and "abcdef" with 3 gives "abc".
            inputString = GetConvertedString(inputString);

            string temp = inputString;

            while (temp.Length < lenght)
                temp += inputString;

            return temp.Substring(0, lenght);
        }
        #endregion

        #region GetConvertedString
        internal static string GetConvertedString(string inputString)
        {
            return IxtaVik.Impl.Util.getConvertedString(inputString);
        }
        #endregion

        #region GetStrFixLen
        //zB DebitKonto, ChargeKonto
        internal static string GetStrFixLen(string inputString, int lenght, 
            string stringToFill, bool isRightJustified)
        {
            inputString = GetConvertedString(inputString);

            string temp = inputString;

            if (isRightJustified)
            {
                // Right-justified: builds a run of fill as long as lenght minus the input length,
                // never below zero, and puts the input after it, so "7" with fill "0" and 3 gives
                // "007". An input longer than lenght keeps its leftmost characters.
                temp = GetStrFixLen(stringToFill, System.Math.Max(0, lenght - inputString.Length));
                temp += inputString;
            }
            else
            {
                // Left-justified: appends fill after the input, so "AB" with a space fill and 5
                // gives "AB   ".
                while (temp.Length < lenght)
                    temp += stringToFill;
            }
            return temp.Substring(0, lenght);
        }
        #endregion

		/// <summary>
		/// Save the file
		/// </summary>
		/// <param name="fileName"></param>
		public void SaveToFile(string fileName)
		{
			string strLine = ToString();
			StreamWriter streamWriter = null;
			try
			{
				// Append is false, so an existing file is overwritten; the single record line is
				// written as UTF-16.
				streamWriter = new StreamWriter(fileName, false, System.Text.Encoding.Unicode);
				streamWriter.WriteLine(strLine);
			}
			catch
			{
				// Any failure while opening or writing is shown in a message box and not rethrown,
				// so the caller gets no exception.
				System.Windows.Forms.MessageBox.Show("Error writing file!");
			}
			finally
			{
				if(streamWriter != null)
					streamWriter.Close();
			}
		}
        internal static string GetAmountStr(decimal amount, int lenght)
        {
            // Rounds to two places and keeps only the digits, so the decimal separator is dropped
            // and the text counts hundredths: 1234.5 gives "123450", which is then right-justified
            // to lenght with the zero fill.
            String str = Decimal.Round(amount, 2).ToString("F2");
            String lowerStr = "0123456789";
            String upperStr = String.Empty;

            foreach(Char chrLow in str)
            {
                if (lowerStr.IndexOf(chrLow) != -1)
                    upperStr += chrLow.ToString();
            }

            return GetStrFixLen(upperStr, lenght, Constants.ZERO, true);
        }

        /// <summary>
        /// Account number must be numeric. Function extracts the correct account
        /// number
        /// </summary>
        protected string ExtractAccountNum(String strAccount)
        {
            // 00-123456-6
            string[] arrSplitAcc = strAccount.Split('-');

            // For the form "aa-bbbbbb-c" the middle part is right-justified to six, so
            // "01-12345-6" gives "010123456". Other three-part forms are joined and
            // right-justified to nine, so "1-2-34" gives "000001234".
            if(arrSplitAcc.Length == 3)
            {
                if (arrSplitAcc[0].Length == 2 && arrSplitAcc[2].Length == 1)
                    return arrSplitAcc[0] + GetStrFixLen(arrSplitAcc[1], 6, Constants.ZERO, true) + arrSplitAcc[2];
                else
                    return GetStrFixLen(arrSplitAcc[0] + arrSplitAcc[1] + arrSplitAcc[2], 
                        9, Constants.ZERO, true);
            }
        
            // With any other number of parts the dashes are removed and the rest is
            // right-justified to nine, so "123" gives "000000123".
            return GetStrFixLen(strAccount.Replace("-",""), 9, Constants.ZERO, true);
        }

        protected string GetClearingNum(string swift, string clearingNum)
        {
            swift = swift.Trim();
            clearingNum = clearingNum.Trim();

            //bury in code memo V_VKBESCH_01_122002 page 9
            if (swift != string.Empty)
                return swift;

            // "08" plus the clearing number right-justified to five. Then one check digit from
            // ESRCheckDigit is appended for the trimmed clearing number, and a second one for the
            // whole string built so far.
            string clearingStr = "08" + GetStrFixLen(clearingNum, 5, Constants.ZERO, true);
            //clearing number check digit
            int checkDigit = ESRCheckDigit.GetCheckDigit(clearingNum);
            clearingStr += checkDigit.ToString();
            checkDigit = ESRCheckDigit.GetCheckDigit(clearingStr);
            clearingStr += checkDigit.ToString();

            return clearingStr;
        }
    }
}
