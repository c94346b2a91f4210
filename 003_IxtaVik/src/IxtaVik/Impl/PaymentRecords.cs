/*
 * Models a payment record as a set of properties. The abstract PaymentRecord holds the fields
 * shared by every record, and TA827PaymentRecord adds an end beneficiary, four reason-for-payment
 * lines and an internal payment type, fixing TransactionType to TA_827. Callers fill the Account
 * and date objects that the constructors create, and set the transaction number only through
 * SetTransactionNumber. TransactionType decides whether ShowHeaderClearing uses its stored flag.
 */
using System;

namespace IxtaVik.Impl
{
    public abstract class PaymentRecord
    {
        #region Variables
        //--------------------------

        private NullableDateTime processingDate;
        private NullableDateTime creationDate;
        private NullableDateTime valueDate;

        /// <summary>
        /// Both accounts are created in the constructor and have no setters, so a record starts
        /// with two Account objects that callers fill in place.
        /// </summary>
        private Account accountFrom;
        private Account accountTo;

        private int entrySequenceNumber;
 
        protected TRANSACTION_TYPE transactionType;
        private int paymentType;
 
        private string dataFileSenderID;

        private string dataFileCreatorID;

        private string transactionNumber;

        private string currency;
        private double amount;

        //--------------------------
        #endregion

        #region Constructors
        //--------------------------

        public PaymentRecord()
        {
            accountFrom = new Account();
            accountTo = new Account();
            // The three dates start as new NullableDateTime objects rather than null, so callers
            // can read them before assigning any.
            processingDate = new NullableDateTime();
            creationDate = new NullableDateTime();
            valueDate = new NullableDateTime();
        }
        //--------------------------
        #endregion

        #region Properties
        //--------------------------

        public abstract TRANSACTION_TYPE TransactionType
        {
            get;
        }

        public NullableDateTime ProcessingDate
        {
            get { return processingDate; }
            set { processingDate = value; }
        }

        /// <summary>
        /// The stored flag defaults to true. It matters only for TA_827 records, since every other
        /// type reports true whatever was set.
        /// </summary>
        private bool showHeaderClearing = true;
        public bool ShowHeaderClearing
        {
            get
            {
                if (TransactionType != TRANSACTION_TYPE.TA_827) return true;
                else return showHeaderClearing;
            }
            set { showHeaderClearing = value; }
        }

        public NullableDateTime CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        public Account AccountFrom
        {
            get { return accountFrom; }
        }

        public Account AccountTo
        {
            get { return accountTo; }
        }

        /// <summary>
        /// OutputSequenceNumber and ProcessingFlag are fixed at 0 for every record.
        /// </summary>
        public int OutputSequenceNumber
        {
            get { return 0; }
        }

        public int EntrySequenceNumber
        {
            get { return entrySequenceNumber; }
            set { entrySequenceNumber = value; }
        }

        /// <summary>
        /// PaymentType is a plain int; the TA_827-specific kind is kept separately in
        /// InternalPaymentType.
        /// </summary>
        public int PaymentType
        {
            get { return paymentType; }
            set { paymentType = value; }
        }

        public int ProcessingFlag
        {
            get { return 0; }
        }

        public string DataFileSenderID
        {
            get { return dataFileSenderID; }
            set { dataFileSenderID = value; }
        }

        public string DataFileCreatorID
        {
            get { return dataFileCreatorID; }
            set { dataFileCreatorID = value; }
        }

        public string TransactionNumber
        {
            get { return transactionNumber; }
        }

        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public NullableDateTime ValueDate
        {
            get { return valueDate; }
            set { valueDate = value; }
        }

        /// <summary>
        /// Builds the number from transactionNum formatted by GetStrFixLen to length 7 with fill
        /// "0", followed by recordNum formatted to length 4 the same way. This is the only place
        /// TransactionNumber gets a value, so it stays null until this is called.
        /// </summary>
        public void SetTransactionNumber(string transactionNum, string recordNum)
        {
            transactionNumber =
                EZAG.EZAGPaymentRecord.GetStrFixLen(transactionNum, 7, "0", true) +
                EZAG.EZAGPaymentRecord.GetStrFixLen(recordNum, 4, "0", true);
        }

        //--------------------------
        #endregion 
    }

    public class TA827PaymentRecord : PaymentRecord
    {
        #region Variables
        //--------------------------

        Account endBeneficiary;

        private string reasonForPaymentLine1;
        private string reasonForPaymentLine2;
        private string reasonForPaymentLine3;
        private string reasonForPaymentLine4;

        private TA_827_PAYMENT internalPaymentType;
        //--------------------------
        #endregion

        #region Constructors
        //--------------------------

        public TA827PaymentRecord()
        {
            // Created here and exposed without a setter, so callers fill the end beneficiary in
            // place, like the base accounts.
            endBeneficiary = new Account();
        }
        //--------------------------
        #endregion

        #region Properties
        //--------------------------

        public override TRANSACTION_TYPE TransactionType
        {
            get { return TRANSACTION_TYPE.TA_827; }
        }

        public Account EndBeneficiary
        {
            get { return endBeneficiary; }
        }

        public string ReasonForPaymentLine1
        {
            get { return reasonForPaymentLine1; }
            set { reasonForPaymentLine1 = value; }
        }

        public string ReasonForPaymentLine2
        {
            get { return reasonForPaymentLine2; }
            set { reasonForPaymentLine2 = value; }
        }

        public string ReasonForPaymentLine3
        {
            get { return reasonForPaymentLine3; }
            set { reasonForPaymentLine3 = value; }
        }

        public string ReasonForPaymentLine4
        {
            get { return reasonForPaymentLine4; }
            set { reasonForPaymentLine4 = value; }
        }

        public TA_827_PAYMENT InternalPaymentType
        {
            get { return internalPaymentType; }
            set { internalPaymentType = value; }
        }
        //--------------------------
        #endregion 

        #region Methods
        //--------------------------

        public virtual bool isReasonForPaymentEmpty()
        {
            // Joins the four lines, where a null line adds nothing, then trims, so lines that are
            // null, empty or whitespace count as empty. Example: null, " ", null, "" gives true.
            return
                (
                reasonForPaymentLine1 +
                reasonForPaymentLine2 +
                reasonForPaymentLine3 +
                reasonForPaymentLine4
                )
                .Trim()
                .Length == 0;
         }
        
        //--------------------------
        #endregion 
    }
}
