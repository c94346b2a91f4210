/*
 * Typed row wrappers over TzDataRow for posting and invoice rows. Each constructor binds the base
 * row to a TzTable value, and each property reads or writes one column through the base indexer:
 * it is keyed by a constant from TzPostingFilter, TzInvoiceFilter or TzInvoiceFrnFilter and
 * converted with a typed accessor such as GuidValue, IntValue, DecimalValue or StringValue.
 * PostingRow adds CalcAmounts, which derives net, VAT and foreign-currency amounts from one input
 * amount plus VAT and rate columns already set on the row. InvoiceRow owns one TransactionRow,
 * typed as an invoice transaction, and resets it together with its own columns.
 */
namespace PelvaTor
{
    using System.Runtime.InteropServices;

    using IxtaVik;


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
        /// Binds the base row to TzTable.Posting; the TzPostingFilter keys used by the properties
        /// below index into this row.
        /// </summary>
        public PostingRow()
            : base(TzTable.Posting)
        { }

        public override string ToString()
        {
            // Shows the posting by its Text column alone, so an empty or null Text gives an empty
            // or null display string.
            return this.Text;
        }

        /// <summary>
        /// The identifier lives in the base PKey rather than in an indexed column; the getter
        /// converts it with GuidValue and the setter assigns the Guid as given.
        /// </summary>
        public System.Guid ID
        {
            get { return this.PKey.GuidValue; }
            set { this.PKey.Value = value; }
        }


		/// <summary>
		/// Every column property follows this pattern: the getter converts the stored value with a
		/// typed accessor, and the setter assigns Value directly with no checks here.
		/// </summary>
		public System.Guid TransactionFID
		{
			get { return this[TzPostingFilter.transactionFID].GuidValue; }
			set { this [TzPostingFilter.transactionFID].Value = value; }
		}

		
		public System.Guid InvoiceFID
		{
			get { return this[TzPostingFilter.invoiceFID].GuidValue; }
			set { this [TzPostingFilter.invoiceFID].Value = value; }
		}

		
		public int AccountFID
		{
			get { return this[TzPostingFilter.accountFID].IntValue; }
			set { this [TzPostingFilter.accountFID].Value = value; }  
		}


		public int ContraAccountFID
		{
			get { return this[TzPostingFilter.contraAccountFID].IntValue; }
			set { this [TzPostingFilter.contraAccountFID].Value = value; }  
		}


		public int VatFID
		{
			get { return this[TzPostingFilter.vatFID].IntValue; }
			set { this [TzPostingFilter.vatFID].Value = value; }  
		}


		public int VatAccountFID
		{
			get { return this[TzPostingFilter.vatAccountFID].IntValue; }
			set { this [TzPostingFilter.vatAccountFID].Value = value; }  
		}


		public int CostCenterFID
		{
			get { return this[TzPostingFilter.costCenterFID].IntValue; }
			set { this [TzPostingFilter.costCenterFID].Value = value; }  
		}


		public int PostingTypeFID
		{
			get { return this[TzPostingFilter.postingTypeFID].IntValue; }
			set { this [TzPostingFilter.postingTypeFID].Value = value; }  
		}


		public decimal Amount
		{
			get { return this[TzPostingFilter.amount].DecimalValue; }
			set { this [TzPostingFilter.amount].Value = value; }  
		}

		
		/// <summary>
		/// Written by CalcAmounts from Amount and ExchangeRate, so it goes stale if either changes
		/// without calling CalcAmounts again.
		/// </summary>
		public decimal FcAmount
		{
			get { return this[TzPostingFilter.fcAmount].DecimalValue; }
			set { this [TzPostingFilter.fcAmount].Value = value; }  
		}

		/// <summary>
		/// Must be set before CalcAmounts runs, because both foreign-currency amounts are computed
		/// from it.
		/// </summary>
		public decimal ExchangeRate
		{
			get { return this[TzPostingFilter.exchangeRate].DecimalValue; }
			set { this [TzPostingFilter.exchangeRate].Value = value; }  
		}

		public decimal VatAmount
		{
			get { return this[TzPostingFilter.vatAmount].DecimalValue; }
			set { this [TzPostingFilter.vatAmount].Value = value; }  
		}

		public decimal VatFcAmount
		{
			get { return this[TzPostingFilter.vatFcAmount].DecimalValue; }
			set { this [TzPostingFilter.vatFcAmount].Value = value; }  
		}

		/// <summary>
		/// VatPercent, VatQuote and IsInclusive are read by CalcAmounts only when VatFID is not -1.
		/// </summary>
		public decimal VatPercent
		{
			get { return this[TzPostingFilter.vatPercent].DecimalValue; }
			set { this [TzPostingFilter.vatPercent].Value = value; }  
		}

		public decimal VatQuote
		{
			get { return this[TzPostingFilter.vatQuote].DecimalValue; }
			set { this [TzPostingFilter.vatQuote].Value = value; }  
		}

		public string Text
		{
			get { return this[TzPostingFilter.text].StringValue; }
			set { this [TzPostingFilter.text].Value = value; }  
		}


		public string FreeCode
		{
			get { return this[TzPostingFilter.freeCode].StringValue; }
			set { this [TzPostingFilter.freeCode].Value = value; }  
		}

		public bool IsDebit
		{
			get { return this[TzPostingFilter.isDebit].BooleanValue; }
			set { this [TzPostingFilter.isDebit].Value = value; }  
		}

		public bool IsInclusive
		{
			get { return this[TzPostingFilter.isInclusive].BooleanValue; }
			set { this [TzPostingFilter.isInclusive].Value = value; }  
		}

		public bool IsInvisible
		{
			get { return this[TzPostingFilter.isInvisible].BooleanValue; }
			set { this [TzPostingFilter.isInvisible].Value = value; }  
		}


		public int PostingIndex
		{
			get { return this[TzPostingFilter.postingIndex].IntValue; }
			set { this [TzPostingFilter.postingIndex].Value = value; }  
		}

        
		/// <summary>
		/// calculates the amounts changed
		/// </summary>
		public void CalcAmounts(decimal amount, bool isRounding)
		{
            // A VatFID of -1 skips the VAT split. With amount 100 and VatFID -1, Amount becomes
            // 100 and VatAmount 0, whatever VatPercent, VatQuote and IsInclusive hold.
            if (VatFID != -1)
            {
                // Both locals are initialised because C# requires ref arguments to be assigned
                // before the call; CalcVATAmount writes the split results back through them.
                decimal amnt = 0, vatAmnt = 0;
                // The rounding flag is passed straight through, so this method itself never
                // rounds; any rounding of the net and VAT parts happens inside CalcVATAmount.
                TzFormat.CalcVATAmount(amount, this.VatPercent, this.VatQuote, this.IsInclusive, isRounding, ref amnt, ref vatAmnt);
                this.Amount = amnt;
                this.VatAmount = vatAmnt;
            }
            else
            {
                this.Amount = amount;
                this.VatAmount = 0;
            }
			// The foreign-currency amounts run after Amount and VatAmount are assigned, so they
			// use the new values and not the ones the row held before; moving these lines up would
			// convert stale amounts. The third argument is always 1 here.
			this.FcAmount = TzFormat.CalcFCAmount(this.Amount, this.ExchangeRate, 1);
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
        /// Created with the row and never replaced, so the Transaction property always returns this
        /// same instance, which callers change in place.
        /// </summary>
        private TransactionRow transaction = new TransactionRow();

        public InvoiceRow()
            : base (TzTable.Invoice)
        {
			// Marks the owned transaction as an invoice transaction once, at construction time.
			transaction.TransactionType = TzTransactionType.Invoice;
		}

        /// <summary>
        /// Resets the invoice columns first, then the owned transaction, so reusing the row clears
        /// both together.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.Transaction.Reset();
        }

        public override string ToString()
        {
            // Joins InvoiceNum and Text with " - ". For example, InvoiceNum 1042 and Text "Rent"
            // display as "1042 - Rent".
            return this.InvoiceNum + " - " + this.Text;
        }

        public System.Guid ID
        {
            get { return this.PKey.GuidValue; }
            set { this.PKey.Value = value; }
        }


        public int AuthorizerFID
        {
            get { return this[TzInvoiceFilter.authorizerFID].IntValue; }
            set { this [TzInvoiceFilter.authorizerFID].Value = value; }  
        }
        

        public int PartyFID
        {
            get { return this[TzInvoiceFilter.partyFID].IntValue; }
            set { this [TzInvoiceFilter.partyFID].Value = value; }  
        }


        public int PayMethodFID
        {
            get { return this[TzInvoiceFilter.payMethodFID].IntValue; }
            set { this [TzInvoiceFilter.payMethodFID].Value = value; }  
        }


        public int PayTermFID
        {
            get { return this[TzInvoiceFilter.payTermFID].IntValue; }
            set { this [TzInvoiceFilter.payTermFID].Value = value; }  
        }


        public int VatFID
        {
            get { return this[TzInvoiceFilter.vatFID].IntValue; }
            set { this [TzInvoiceFilter.vatFID].Value = value; }  
        }
        

        public int PersonRoleFID
        {
            get { return this[TzInvoiceFilter.personRoleFID].IntValue; }
            set { this [TzInvoiceFilter.personRoleFID].Value = value; }  
        }

        
        public System.DateTime InvoiceDate
        {
            get { return this[TzInvoiceFilter.invoiceDate].DateValue; }
            set { this [TzInvoiceFilter.invoiceDate].Value = value; }  
        }


        public System.DateTime DueDate
        {
            get { return this[TzInvoiceFilter.dueDate].DateValue; }
            set { this [TzInvoiceFilter.dueDate].Value = value; }  
        }
        
        
		/// <summary>
		/// Reads through DateTimeValue, whereas InvoiceDate and DueDate use DateValue.
		/// </summary>
		public System.DateTime ModifyDate
		{
			get { return this[TzInvoiceFilter.modifyDate].DateTimeValue;}
			set{ this [TzInvoiceFilter.modifyDate].Value = value;}
		}

        public int InvoiceNum
        {
            get { return this[TzInvoiceFilter.invoiceNum].IntValue; }
            set { this [TzInvoiceFilter.invoiceNum].Value = value; }  
        }
        
        
        public int ReminderLevel
        {
            get { return this[TzInvoiceFilter.reminderLevel].IntValue; }
            set { this [TzInvoiceFilter.reminderLevel].Value = value; }  
        }


        public string FreeInvoiceNum
        {
            get { return this[TzInvoiceFilter.freeInvoiceNum].StringValue; }
            set { this [TzInvoiceFilter.freeInvoiceNum].Value = value; }  
        }


        public string Text
        {
            get { return this[TzInvoiceFilter.text].StringValue; }
            set { this [TzInvoiceFilter.text].Value = value; }  
        }


        public string PayslipCode
        {
            get { return this[TzInvoiceFilter.payslipCode].StringValue; }
            set { this [TzInvoiceFilter.payslipCode].Value = value; }  
        }
        
        
        public decimal TotalAmount
        {
            get { return this[TzInvoiceFilter.totalAmount].DecimalValue; }
            set { this [TzInvoiceFilter.totalAmount].Value = value; }  
        }

        
        public decimal TotalAmountFC
        {
            get { return this[TzInvoiceFilter.totalAmountFC].DecimalValue; }
            set { this [TzInvoiceFilter.totalAmountFC].Value = value; }  
        }

        
        public decimal ExchangeRate
        {
            get { return this[TzInvoiceFilter.exchangeRate].DecimalValue; }
            set { this [TzInvoiceFilter.exchangeRate].Value = value; }  
        }


        public bool IsAuthorized
        {
            get { return this[TzInvoiceFilter.isAuthorized].BooleanValue; }
            set { this [TzInvoiceFilter.isAuthorized].Value = value; }  
        }


        public bool NoReminders
        {
            get { return this[TzInvoiceFilter.noReminders].BooleanValue; }
            set { this [TzInvoiceFilter.noReminders].Value = value; }  
        }

        /// <summary>
        /// Read-only: callers change the TransactionRow's contents but cannot swap in another
        /// instance.
        /// </summary>
        public TransactionRow Transaction
        {
            get { return transaction; }
        }

        /// <summary>
        /// This and the following read-only properties are keyed by TzInvoiceFrnFilter instead of
        /// TzInvoiceFilter and have no setters, so this class only reads them.
        /// </summary>
        public int PartyNum
        {
            get { return this[TzInvoiceFrnFilter.partyNum].IntValue; }
        }

        public string PayTermCode
        {
            get { return this[TzInvoiceFrnFilter.payTermCode].StringValue; }
        }

        public string AccountCode
        {
            get { return this[TzInvoiceFrnFilter.accountCode].StringValue; }
        }

        public string CurrencyCode
        {
            get { return this[TzInvoiceFrnFilter.currencyCode].StringValue; }
        }

        public decimal Balance
        {
            get { return this[TzInvoiceFrnFilter.balance].DecimalValue; }
        }

        public decimal BalanceFC
        {
            get { return this[TzInvoiceFrnFilter.balanceFC].DecimalValue; }
        }
        /// <summary>
        /// Although it sits after the read-only group, BarCode uses a TzInvoiceFilter key and can
        /// be both read and written.
        /// </summary>
        public string BarCode
        {
            get { return this[TzInvoiceFilter.barCode].StringValue; }
            set { this[TzInvoiceFilter.barCode].Value = value; }
        }
    }

    #endregion InvoiceRow
}
