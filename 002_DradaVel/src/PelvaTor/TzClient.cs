/*
 * Typed rows for a client and its calendar. ClientRow maps client columns to properties and owns
 * two child lists, one of FiscalYearRow and one of VATPeriodRow; those two classes each wrap a
 * single row of their own table. Every getter reads one column through the TzDataRow indexer and a
 * conversion such as StringValue, BooleanValue, DateValue or DateTimeValue, and setters write
 * Value back. The child lists are exposed as List for .NET code and as IData for the COM
 * interfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using IxtaVik;
using DradaVel;

namespace PelvaTor
{
    #region ClientRow

    [ComVisible(false)]
    public class ClientRow : TzDataRow, IClient
    {
        #region Variables

        /// <summary>
        /// Internal, so it can be reached from anywhere in the assembly; FiscalYears and
        /// IClient.FiscalYears both hand out this same list.
        /// </summary>
        internal DataList<FiscalYearRow> fiscalYears = new DataList<FiscalYearRow>();

        /// <summary>
        /// Same arrangement as fiscalYears, holding VATPeriodRow items.
        /// </summary>
        internal DataList<VATPeriodRow> vatPeriods = new DataList<VATPeriodRow>();

        #endregion

        #region Constructor & Initializator
        public ClientRow() : base(TzTable.Client) { }

        /// <summary>
        /// base.Reset runs first, then both child lists are emptied. Without the Clear calls, a
        /// reused row would keep the years and periods of the client it held before.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            fiscalYears.Clear();
            vatPeriods.Clear();
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Shows only Name, unlike the account, country, bank and cost-center rows, which show
            // "Code - Name".
            return Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzClientFilter.code].StringValue; }
            set { this[TzClientFilter.code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzClientFilter.name].StringValue; }
            set { this[TzClientFilter.name].Value = value; }
        }

        // Person
        public string Person
        {
            get { return this[TzClientFilter.person].StringValue; }
            set { this[TzClientFilter.person].Value = value; }
        }

        // City
        public string City
        {
            get { return this[TzClientFilter.city].StringValue; }
            set { this[TzClientFilter.city].Value = value; }
        }

        // Street
        public string Street
        {
            get { return this[TzClientFilter.street].StringValue; }
            set { this[TzClientFilter.street].Value = value; }
        }

        // Remarks
        public string Remarks
        {
            get { return this[TzClientFilter.remarks].StringValue; }
            set { this[TzClientFilter.remarks].Value = value; }
        }

        // Phone
        public string Telephone
        {
            get { return this[TzClientFilter.telephone].StringValue; }
            set { this[TzClientFilter.telephone].Value = value; }
        }

        // Zip
        public string Zip
        {
            get { return this[TzClientFilter.zip].StringValue; }
            set { this[TzClientFilter.zip].Value = value; }
        }

        // VatNumber
        public string VatNumber
        {
            get { return this[TzClientFilter.vatNumber].StringValue; }
            set { this[TzClientFilter.vatNumber].Value = value; }
        }

        // BackupTS
        public System.DateTime BackupTS
        {
            // BackupTS and LastTimestamp are read with DateTimeValue, while the FiscalYearRow and
            // VATPeriodRow dates use DateValue.
            get { return this[TzClientFilter.backupTS].DateTimeValue; }
            set { this[TzClientFilter.backupTS].Value = value; }
        }

        // LastTimestamp
        public System.DateTime LastTimestamp
        {
            get { return this[TzClientFilter.lastTimestamp].DateTimeValue; }
            set { this[TzClientFilter.lastTimestamp].Value = value; }
        }

        // IsDiscountSwissRounded
        public bool IsDiscountSwissRounded
        {
            get { return this[TzClientFilter.isDiscountSwissRounded].BooleanValue; }
            set { this[TzClientFilter.isDiscountSwissRounded].Value = value; }
        }

        // IsKCSwissRounded
        public bool IsKCSwissRounded
        {
            get { return this[TzClientFilter.isKCSwissRounded].BooleanValue; }
            set { this[TzClientFilter.isKCSwissRounded].Value = value; }
        }

        // IsTemplate
        public bool IsTemplate
        {
            get { return this[TzClientFilter.isTemplate].BooleanValue; }
            set { this[TzClientFilter.isTemplate].Value = value; }
        }

        // IsVATSwissRounded
        public bool IsVATSwissRounded
        {
            get { return this[TzClientFilter.isVATSwissRounded].BooleanValue; }
            set { this[TzClientFilter.isVATSwissRounded].Value = value; }
        }

        // VatAgreed
        public bool VatAgreed
        {
            get { return this[TzClientFilter.vatAgreed].BooleanValue; }
            set { this[TzClientFilter.vatAgreed].Value = value; }
        }

        // VatPaymentBased
        public bool VatPaymentBased
        {
            get { return this[TzClientFilter.vatPaymentBased].BooleanValue; }
            set { this[TzClientFilter.vatPaymentBased].Value = value; }
        }

        // VatRequired
        public bool VatRequired
        {
            get { return this[TzClientFilter.vatRequired].BooleanValue; }
            set { this[TzClientFilter.vatRequired].Value = value; }
        }

        // VatSimplefied
        public bool VatSimplefied
        {
            get { return this[TzClientFilter.vatSimplefied].BooleanValue; }
            set { this[TzClientFilter.vatSimplefied].Value = value; }
        }

        // FiscalYears
        public List<FiscalYearRow> FiscalYears
        {
            // Returns the field's list itself, not a copy: adding or removing items here changes
            // what the client holds and what Reset will clear.
            get { return fiscalYears; }
        }

        // VatPeriods
        public List<VATPeriodRow> VatPeriods
        {
            get { return vatPeriods; }
        }

        /// <summary>
        /// Explicit IClient member: COM callers get the same fiscalYears object typed as IData, so
        /// both views show the same items.
        /// </summary>
        IData IClient.FiscalYears
        {
            get { return fiscalYears; }
        }

        IData IClient.VatPeriods
        {
            get { return vatPeriods; }
        }

        // LanguageFID
        public int LanguageFID
        {
            // LanguageFID, CountryFID and CurrencyFID have no setter; they read the
            // defLanguageFID, defCountryFID and defCurrencyFID columns of TzClientFrnFilter.
            get { return this[TzClientFrnFilter.defLanguageFID].IntValue; }
        }

        // CountryFID
        public int CountryFID
        {
            get { return this[TzClientFrnFilter.defCountryFID].IntValue; }
        }

        // CurrencyFID
        public int CurrencyFID
        {
            get { return this[TzClientFrnFilter.defCurrencyFID].IntValue; }
        }
        #endregion
    }

    #endregion

    #region FiscalYearRow

    [ComVisible(false)]
    public class FiscalYearRow : TzDataRow, IFiscalYear
    {
        #region Constructor & Initializator

        /// <summary>
        /// Binds the row to the FiscalYear table.
        /// </summary>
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
            get { return this[TzFiscalYearFilter.name].StringValue; }
            set { this[TzFiscalYearFilter.name].Value = value; }
        }

        // DateFrom
        public DateTime DateFrom
        {
            get { return this[TzFiscalYearFilter.dateFrom].DateValue; }
            set { this[TzFiscalYearFilter.dateFrom].Value = value; }
        }

        // DateUntil
        public DateTime DateUntil
        {
            // An IFiscalYear's DateUntil is the date that IAccount.FillBalances in AccountRow
            // passes as its balance date.
            get { return this[TzFiscalYearFilter.dateUntil].DateValue; }
            set { this[TzFiscalYearFilter.dateUntil].Value = value; }
        }

        // DocDateFrom
        public DateTime DocDateFrom
        {
            // DocDateFrom and DocDateUntil are a second date pair, stored in the docdateFrom and
            // docdateUntil columns and kept apart from DateFrom and DateUntil.
            get { return this[TzFiscalYearFilter.docdateFrom].DateValue; }
            set { this[TzFiscalYearFilter.docdateFrom].Value = value; }
        }

        // DocDateUntil
        public DateTime DocDateUntil
        {
            get { return this[TzFiscalYearFilter.docdateUntil].DateValue; }
            set { this[TzFiscalYearFilter.docdateUntil].Value = value; }
        }

        // IsClosed
        public bool Closed
        {
            get { return this[TzFiscalYearFilter.closedFlag].BooleanValue; }
            set { this[TzFiscalYearFilter.closedFlag].Value = value; }
        }

        #endregion
    }

    #endregion

    #region VatPeriodRow

    [ComVisible(false)]
    public class VATPeriodRow : TzDataRow, IVATPeriod
    {
        #region Constructor & Initializator

        /// <summary>
        /// Binds to the VATPeriod table; only DateFrom is mapped, so a period is shown and
        /// identified here by its start date.
        /// </summary>
        public VATPeriodRow() : base(TzTable.VATPeriod) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // ToShortDateString follows the current culture, so the same period can display as
            // different text on machines with different regional settings.
            return DateFrom.ToShortDateString();
        }

        #endregion

        #region Properties

        // DateFrom
        public DateTime DateFrom
        {
            get { return this[TzVATPeriodFilter.dateFrom].DateValue; }
            set { this[TzVATPeriodFilter.dateFrom].Value = value; }
        }
        #endregion
    }

    #endregion
}
