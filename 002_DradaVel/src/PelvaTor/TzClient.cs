using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using IxtaVik;

namespace PelvaTor
{
    #region ClientRow

    /// <summary>
    /// A client record. Field values live in the base `TzDataRow`, while its fiscal years and VAT
    /// periods are held as plain lists on the object.
    /// </summary>
    [ComVisible(false)]
    public class ClientRow : TzDataRow
    {
        #region Variables

        private List<FiscalYearRow> fiscalYears = new List<FiscalYearRow>();

        private List<VATPeriodRow> vatPeriods = new List<VATPeriodRow>();

        #endregion

        #region Constructor & Initializator
        public ClientRow() : base(TzTable.Client) { }

        /// <summary>
        /// The child lists are cleared along with the base fields, so a reused row does not carry
        /// the previous client's years or periods.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            fiscalYears.Clear();
            vatPeriods.Clear();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows only the name, so two clients with the same name look the same in lists.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzClientFilter.Code].StringValue; }
            set { this[TzClientFilter.Code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzClientFilter.Name].StringValue; }
            set { this[TzClientFilter.Name].Value = value; }
        }

        // Person
        public string Person
        {
            get { return this[TzClientFilter.Person].StringValue; }
            set { this[TzClientFilter.Person].Value = value; }
        }

        // City
        public string City
        {
            get { return this[TzClientFilter.City].StringValue; }
            set { this[TzClientFilter.City].Value = value; }
        }

        // Street
        public string Street
        {
            get { return this[TzClientFilter.Street].StringValue; }
            set { this[TzClientFilter.Street].Value = value; }
        }

        // Remarks
        public string Remarks
        {
            get { return this[TzClientFilter.Remarks].StringValue; }
            set { this[TzClientFilter.Remarks].Value = value; }
        }

        // Phone
        public string Telephone
        {
            get { return this[TzClientFilter.Telephone].StringValue; }
            set { this[TzClientFilter.Telephone].Value = value; }
        }

        // Zip
        public string Zip
        {
            get { return this[TzClientFilter.Zip].StringValue; }
            set { this[TzClientFilter.Zip].Value = value; }
        }

        // VatNumber
        public string VatNumber
        {
            get { return this[TzClientFilter.VatNumber].StringValue; }
            set { this[TzClientFilter.VatNumber].Value = value; }
        }

        // BackupTS
        public System.DateTime BackupTS
        {
            get { return this[TzClientFilter.BackupTS].DateTimeValue; }
            set { this[TzClientFilter.BackupTS].Value = value; }
        }

        // LastTimestamp
        public System.DateTime LastTimestamp
        {
            get { return this[TzClientFilter.LastTimestamp].DateTimeValue; }
            set { this[TzClientFilter.LastTimestamp].Value = value; }
        }

        // IsDiscountSwissRounded
        public bool IsDiscountSwissRounded
        {
            get { return this[TzClientFilter.IsDiscountSwissRounded].BooleanValue; }
            set { this[TzClientFilter.IsDiscountSwissRounded].Value = value; }
        }

        // IsKCSwissRounded
        public bool IsKCSwissRounded
        {
            get { return this[TzClientFilter.IsKCSwissRounded].BooleanValue; }
            set { this[TzClientFilter.IsKCSwissRounded].Value = value; }
        }

        // IsTemplate
        public bool IsTemplate
        {
            get { return this[TzClientFilter.IsTemplate].BooleanValue; }
            set { this[TzClientFilter.IsTemplate].Value = value; }
        }

        // IsVATSwissRounded
        public bool IsVATSwissRounded
        {
            get { return this[TzClientFilter.IsVATSwissRounded].BooleanValue; }
            set { this[TzClientFilter.IsVATSwissRounded].Value = value; }
        }

        // VatAgreed
        public bool VatAgreed
        {
            get { return this[TzClientFilter.VatAgreed].BooleanValue; }
            set { this[TzClientFilter.VatAgreed].Value = value; }
        }

        // VatPaymentBased
        public bool VatPaymentBased
        {
            get { return this[TzClientFilter.VatPaymentBased].BooleanValue; }
            set { this[TzClientFilter.VatPaymentBased].Value = value; }
        }

        // VatRequired
        public bool VatRequired
        {
            get { return this[TzClientFilter.VatRequired].BooleanValue; }
            set { this[TzClientFilter.VatRequired].Value = value; }
        }

        // VatSimplefied
        public bool VatSimplefied
        {
            get { return this[TzClientFilter.VatSimplefied].BooleanValue; }
            set { this[TzClientFilter.VatSimplefied].Value = value; }
        }

        // FiscalYears
        public List<FiscalYearRow> FiscalYears
        {
            get { return fiscalYears; }
        }

        // VatPeriods
        public List<VATPeriodRow> VatPeriods
        {
            get { return vatPeriods; }
        }

        // LanguageFID
        public int LanguageFID
        {
            get { return this[TzClientFrnFilter.LanguageFID].IntValue; }
        }

        // CountryFID
        public int CountryFID
        {
            get { return this[TzClientFrnFilter.CountryFID].IntValue; }
        }

        // CurrencyFID
        public int CurrencyFID
        {
            get { return this[TzClientFrnFilter.CurrencyFID].IntValue; }
        }
        #endregion
    }

    #endregion

    #region FiscalYearRow

    /// <summary>
    /// A fiscal year of a client. Posting dates and document dates each have their own range.
    /// </summary>
    [ComVisible(false)]
    public class FiscalYearRow : TzDataRow
    {
        #region Constructor & Initializator

        public FiscalYearRow() : base(TzTable.FiscalYear) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Properties

        // Name
        public string Name
        {
            get { return this[TzFiscalYearFilter.Name].StringValue; }
            set { this[TzFiscalYearFilter.Name].Value = value; }
        }

        // DateFrom
        public DateTime DateFrom
        {
            // The getters read through `DateValue`, whereas `ClientRow` timestamps use
            // `DateTimeValue`.
            get { return this[TzFiscalYearFilter.DateFrom].DateValue; }
            set { this[TzFiscalYearFilter.DateFrom].Value = value; }
        }

        // DateUntil
        public DateTime DateUntil
        {
            get { return this[TzFiscalYearFilter.DateUntil].DateValue; }
            set { this[TzFiscalYearFilter.DateUntil].Value = value; }
        }

        // DocDateFrom
        public DateTime DocDateFrom
        {
            get { return this[TzFiscalYearFilter.DocDateFrom].DateValue; }
            set { this[TzFiscalYearFilter.DocDateFrom].Value = value; }
        }

        // DocDateUntil
        public DateTime DocDateUntil
        {
            get { return this[TzFiscalYearFilter.DocDateUntil].DateValue; }
            set { this[TzFiscalYearFilter.DocDateUntil].Value = value; }
        }

        // IsClosed
        public bool Closed
        {
            get { return this[TzFiscalYearFilter.Closed].BooleanValue; }
            set { this[TzFiscalYearFilter.Closed].Value = value; }
        }

        #endregion
    }

    #endregion

    #region VatPeriodRow

    /// <summary>
    /// A VAT period, identified here only by its start date.
    /// </summary>
    [ComVisible(false)]
    public class VATPeriodRow : TzDataRow
    {
        #region Constructor & Initializator

        public VATPeriodRow() : base(TzTable.VATPeriod) { }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the start date in the current culture's short date format, so the text depends on
        /// the machine's settings.
        /// </summary>
        public override string ToString()
        {
            return DateFrom.ToShortDateString();
        }

        #endregion

        #region Properties

        // DateFrom
        public DateTime DateFrom
        {
            get { return this[TzVATPeriodFilter.DateFrom].DateValue; }
            set { this[TzVATPeriodFilter.DateFrom].Value = value; }
        }
        #endregion
    }

    #endregion
}
