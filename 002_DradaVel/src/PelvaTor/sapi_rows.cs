namespace PelvaTor
{
    using System.Runtime.InteropServices;

    using IxtaVik;
    using ObbenixDB;


    #region PostingRow
	//---------------------------------------------
	// <summary>
	// Represents one row in a qtm_Posting table with row
	// specific columns using properties.
	// </summary>

    [ComVisible(false)]
    public class PostingRow : TzDataRow
    {

        /// <summary>
        /// Binds the row to the qtm_Posting table; every property below indexes columns through
        /// TzPostingFilter.
        /// </summary>
        public PostingRow()
            : base(TzTable.qtm_Posting)
        { }

        /// <summary>
        /// Used wherever a booking is shown as text, such as in lists, so it shows the booking text
        /// only.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }

        public System.Guid ID
        {
            get { return this.PKey.GuidValue; }
            set { this.PKey.Value = value; }
        }


		public System.Guid TransactionFID
		{
			get { return this[TzPostingFilter.TransactionFID].GuidValue; }
			set { this [TzPostingFilter.TransactionFID].Value = value; }
		}

		
		public System.Guid InvoiceFID
		{
			get { return this[TzPostingFilter.InvoiceFID].GuidValue; }
			set { this [TzPostingFilter.InvoiceFID].Value = value; }
		}

		
		public int AccountFID
		{
			get { return this[TzPostingFilter.AccountFID].IntValue; }
			set { this [TzPostingFilter.AccountFID].Value = value; }  
		}


		public int ContraAccountFID
		{
			get { return this[TzPostingFilter.ContraAccountFID].IntValue; }
			set { this [TzPostingFilter.ContraAccountFID].Value = value; }  
		}


		public int VatFID
		{
			get { return this[TzPostingFilter.VatFID].IntValue; }
			set { this [TzPostingFilter.VatFID].Value = value; }  
		}


		public int VatAccountFID
		{
			get { return this[TzPostingFilter.VatAccountFID].IntValue; }
			set { this [TzPostingFilter.VatAccountFID].Value = value; }  
		}


		public int CostCenterFID
		{
			get { return this[TzPostingFilter.CostCenterFID].IntValue; }
			set { this [TzPostingFilter.CostCenterFID].Value = value; }  
		}


		public int PostingTypeFID
		{
			get { return this[TzPostingFilter.PostingTypeFID].IntValue; }
			set { this [TzPostingFilter.PostingTypeFID].Value = value; }  
		}


		public decimal Amount
		{
			get { return this[TzPostingFilter.Amount].DecimalValue; }
			set { this [TzPostingFilter.Amount].Value = value; }  
		}

		
		public decimal FcAmount
		{
			get { return this[TzPostingFilter.FcAmount].DecimalValue; }
			set { this [TzPostingFilter.FcAmount].Value = value; }  
		}

		public decimal ExchangeRate
		{
			get { return this[TzPostingFilter.ExchangeRate].DecimalValue; }
			set { this [TzPostingFilter.ExchangeRate].Value = value; }  
		}

		public decimal VatAmount
		{
			get { return this[TzPostingFilter.VatAmount].DecimalValue; }
			set { this [TzPostingFilter.VatAmount].Value = value; }  
		}

		public decimal VatFcAmount
		{
			get { return this[TzPostingFilter.VatFcAmount].DecimalValue; }
			set { this [TzPostingFilter.VatFcAmount].Value = value; }  
		}

		public decimal VatPercent
		{
			get { return this[TzPostingFilter.VatPercent].DecimalValue; }
			set { this [TzPostingFilter.VatPercent].Value = value; }  
		}

		public decimal VatQuote
		{
			get { return this[TzPostingFilter.VatQuote].DecimalValue; }
			set { this [TzPostingFilter.VatQuote].Value = value; }  
		}

		public string Text
		{
			get { return this[TzPostingFilter.Text].StringValue; }
			set { this [TzPostingFilter.Text].Value = value; }  
		}


		public string FreeCode
		{
			get { return this[TzPostingFilter.FreeCode].StringValue; }
			set { this [TzPostingFilter.FreeCode].Value = value; }  
		}

		public bool IsDebit
		{
			get { return this[TzPostingFilter.IsDebit].BooleanValue; }
			set { this [TzPostingFilter.IsDebit].Value = value; }  
		}

		public bool IsInclusive
		{
			get { return this[TzPostingFilter.IsInclusive].BooleanValue; }
			set { this [TzPostingFilter.IsInclusive].Value = value; }  
		}

		public bool IsInvisible
		{
			get { return this[TzPostingFilter.IsInvisible].BooleanValue; }
			set { this [TzPostingFilter.IsInvisible].Value = value; }  
		}


		public int PostingIndex
		{
			get { return this[TzPostingFilter.PostingIndex].IntValue; }
			set { this [TzPostingFilter.PostingIndex].Value = value; }  
		}

        
		/// <summary>
		/// calculates the amounts changed
		/// </summary>
		public void CalcAmounts(decimal amount, bool isRounding)
		{
            // A VatFID of -1 marks a booking without a tax code, so the whole amount is taken as
            // net and the tax part is forced to zero. Any other value, including 0, goes through
            // the tax split.
            if (VatFID != -1)
            {
                decimal amnt = 0, vatAmnt = 0;
                // The split reads VatPercent, VatQuote and IsInclusive from this row, so those
                // must be set before calling; the caller's amount is passed in and Amount is
                // overwritten with the net part.
                TzFormat.CalcVATAmount(amount, this.VatPercent, this.VatQuote, this.IsInclusive, isRounding, ref amnt, ref vatAmnt);
                this.Amount = amnt;
                this.VatAmount = vatAmnt;
            }
            else
            {
                this.Amount = amount;
                this.VatAmount = 0;
            }
			// Foreign amounts are derived from the already split Amount and VatAmount, so this
			// must run after the branch above; converting the raw input would put tax into the net
			// foreign amount.
			this.FcAmount = TzFormat.CalcFCAmount(this.Amount, this.ExchangeRate, 1);
			// Both conversions use the same ExchangeRate, so net and tax foreign amounts stay
			// consistent with each other. The rate must be set before CalcAmounts is called.
			this.VatFcAmount = TzFormat.CalcFCAmount(this.VatAmount, this.ExchangeRate, 1);
		}

    }
    #endregion PostingRow

    #region InvoiceRow
	//---------------------------------------------
	// <summary>
	// Represents one row in a qtm_Invoice table with row
	// specific columns using properties.
	// </summary>
    [ComVisible(false)]
    public class InvoiceRow : TzDataRow
    {
        /// <summary>
        /// Each invoice owns one transaction row, created with it and never replaced, because the
        /// property exposes no setter.
        /// </summary>
        private TransactionRow transaction = new TransactionRow();

        public InvoiceRow()
            : base (TzTable.qtm_Invoice)
        {
			// The owned transaction is typed as an invoice transaction at construction, so callers
			// need not set it.
			transaction.TransactionType = TzTransactionType.Invoice;
		}

        /// <summary>
        /// Resets the owned transaction together with the invoice so the pair is never left half
        /// cleared.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Uses the property rather than the field; both refer to the same owned object.
            this.Transaction.Reset();
        }

        public override string ToString()
        {
            // Shows the invoice number and text joined by " - ".
            return this.InvoiceNum + " - " + this.Text;
        }

        public System.Guid ID
        {
            get { return this.PKey.GuidValue; }
            set { this.PKey.Value = value; }
        }


        public int AuthorizerFID
        {
            get { return this[TzInvoiceFilter.AuthorizerFID].IntValue; }
            set { this [TzInvoiceFilter.AuthorizerFID].Value = value; }  
        }
        

        public int PartyFID
        {
            get { return this[TzInvoiceFilter.PartyFID].IntValue; }
            set { this [TzInvoiceFilter.PartyFID].Value = value; }  
        }


        public int PayMethodFID
        {
            get { return this[TzInvoiceFilter.PayMethodFID].IntValue; }
            set { this [TzInvoiceFilter.PayMethodFID].Value = value; }  
        }


        public int PayTermFID
        {
            get { return this[TzInvoiceFilter.PayTermFID].IntValue; }
            set { this [TzInvoiceFilter.PayTermFID].Value = value; }  
        }


        public int VatFID
        {
            get { return this[TzInvoiceFilter.VatFID].IntValue; }
            set { this [TzInvoiceFilter.VatFID].Value = value; }  
        }
        

        public int PersonRoleFID
        {
            get { return this[TzInvoiceFilter.PersonRoleFID].IntValue; }
            set { this [TzInvoiceFilter.PersonRoleFID].Value = value; }  
        }

        
        public System.DateTime InvoiceDate
        {
            get { return this[TzInvoiceFilter.InvoiceDate].DateValue; }
            set { this [TzInvoiceFilter.InvoiceDate].Value = value; }  
        }


        public System.DateTime DueDate
        {
            get { return this[TzInvoiceFilter.DueDate].DateValue; }
            set { this [TzInvoiceFilter.DueDate].Value = value; }  
        }
        
        
		/// <summary>
		/// Reads DateTimeValue, unlike InvoiceDate and DueDate which read DateValue, so the time of
		/// day is kept here.
		/// </summary>
		public System.DateTime ModifyDate
		{
			get { return this[TzInvoiceFilter.ModifyDate].DateTimeValue;}
			set{ this [TzInvoiceFilter.ModifyDate].Value = value;}
		}

        public int InvoiceNum
        {
            get { return this[TzInvoiceFilter.InvoiceNum].IntValue; }
            set { this [TzInvoiceFilter.InvoiceNum].Value = value; }  
        }
        
        
        public int ReminderLevel
        {
            get { return this[TzInvoiceFilter.ReminderLevel].IntValue; }
            set { this [TzInvoiceFilter.ReminderLevel].Value = value; }  
        }


        public string FreeInvoiceNum
        {
            get { return this[TzInvoiceFilter.FreeInvoiceNum].StringValue; }
            set { this [TzInvoiceFilter.FreeInvoiceNum].Value = value; }  
        }


        public string Text
        {
            get { return this[TzInvoiceFilter.Text].StringValue; }
            set { this [TzInvoiceFilter.Text].Value = value; }  
        }


        public string PayslipCode
        {
            get { return this[TzInvoiceFilter.PayslipCode].StringValue; }
            set { this [TzInvoiceFilter.PayslipCode].Value = value; }  
        }
        
        
        public decimal TotalAmount
        {
            get { return this[TzInvoiceFilter.TotalAmount].DecimalValue; }
            set { this [TzInvoiceFilter.TotalAmount].Value = value; }  
        }

        
        public decimal TotalAmountFC
        {
            get { return this[TzInvoiceFilter.TotalAmountFC].DecimalValue; }
            set { this [TzInvoiceFilter.TotalAmountFC].Value = value; }  
        }

        
        public decimal ExchangeRate
        {
            get { return this[TzInvoiceFilter.ExchangeRate].DecimalValue; }
            set { this [TzInvoiceFilter.ExchangeRate].Value = value; }  
        }


        public bool IsAuthorized
        {
            get { return this[TzInvoiceFilter.IsAuthorized].BooleanValue; }
            set { this [TzInvoiceFilter.IsAuthorized].Value = value; }  
        }


        public bool NoReminders
        {
            get { return this[TzInvoiceFilter.NoReminders].BooleanValue; }
            set { this [TzInvoiceFilter.NoReminders].Value = value; }  
        }

        public TransactionRow Transaction
        {
            get { return transaction; }
        }

        /// <summary>
        /// This and the following read-only values come from TzInvoiceFrnFilter columns, which are
        /// read here but never written by this class.
        /// </summary>
        public int PartyNum
        {
            get { return this[TzInvoiceFrnFilter.PartyNum].IntValue; }
        }

        public string PayTermCode
        {
            get { return this[TzInvoiceFrnFilter.PayTermCode].StringValue; }
        }

        public string AccountCode
        {
            get { return this[TzInvoiceFrnFilter.AccountCode].StringValue; }
        }

        public string CurrencyCode
        {
            get { return this[TzInvoiceFrnFilter.CurrencyCode].StringValue; }
        }

        /// <summary>
        /// Balance and BalanceFC are read only here; this class gives no way to write them.
        /// </summary>
        public decimal Balance
        {
            get { return this[TzInvoiceFrnFilter.Balance].DecimalValue; }
        }

        public decimal BalanceFC
        {
            get { return this[TzInvoiceFrnFilter.BalanceFC].DecimalValue; }
        }
        /// <summary>
        /// Unlike the properties just above, BarCode is a writable column of the invoice itself
        /// through TzInvoiceFilter.
        /// </summary>
        public string BarCode
        {
            get { return this[TzInvoiceFilter.BarCode].StringValue; }
            set { this[TzInvoiceFilter.BarCode].Value = value; }
        }
    }

    #endregion InvoiceRow
}
