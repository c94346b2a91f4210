using System.Runtime.InteropServices;
using IxtaVik;

namespace PelvaTor
{
    #region CountryRow

    /// <summary>
    /// A country, shown in lists as "code - name".
    /// </summary>
    [ComVisible(false)]
    public class CountryRow : TzDataRow
    {
        #region Constructor & Initializator

        public CountryRow() : base(TzTable.Country) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzCountryFilter.Code].StringValue; }
            set { this[TzCountryFilter.Code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzCountryFilter.Name].StringValue; }
            set { this[TzCountryFilter.Name].Value = value; }
        }

        #endregion
    }

    #endregion

    #region LanguageRow

    /// <summary>
    /// A language, shown in lists as "code - name".
    /// </summary>
    [ComVisible(false)]
    public class LanguageRow : TzDataRow
    {
        #region Constructor & Initializator

        public LanguageRow() : base(TzTable.Language) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzLanguageFilter.Code].StringValue; }
            set { this[TzLanguageFilter.Code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzLanguageFilter.Name].StringValue; }
            set { this[TzLanguageFilter.Name].Value = value; }
        }

        #endregion
    }

    #endregion

    #region CurrencyRow

    /// <summary>
    /// A currency with its exchange data and the account it is linked to.
    /// </summary>
    [ComVisible(false)]
    public class CurrencyRow : TzDataRow
    {
        #region Constructor & Initializator

        public CurrencyRow() : base(TzTable.Currency) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Shown with the ISO code rather than the symbol.
            return IsoCode + " - " + Name;
        }

        #endregion

        #region Properties

        // AccountFID
        public int AccountFID
        {
            get { return this[TzCurrencyFilter.AccountFID].IntValue; }
            set { this[TzCurrencyFilter.AccountFID].Value = value; }
        }

        // ISOCode
        public string IsoCode
        {
            get { return this[TzCurrencyFilter.IsoCode].StringValue; }
            set { this[TzCurrencyFilter.IsoCode].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzCurrencyFilter.Name].StringValue; }
            set { this[TzCurrencyFilter.Name].Value = value; }
        }

        // Symbol
        public string Symbol
        {
            get { return this[TzCurrencyFilter.Symbol].StringValue; }
            set { this[TzCurrencyFilter.Symbol].Value = value; }
        }

        // Rate
        public decimal Rate
        {
            get { return this[TzCurrencyFilter.Rate].DecimalValue; }
            set { this[TzCurrencyFilter.Rate].Value = value; }
        }

        // Unit
        public decimal Unit
        {
            get { return this[TzCurrencyFilter.Unit].DecimalValue; }
            set { this[TzCurrencyFilter.Unit].Value = value; }
        }

        // AccountCode
        public string AccountCode
        {
            get { return this[TzCurrencyFrnFilter.AccountCode].StringValue; }
        }

        #endregion
    }

    #endregion

    #region BankRow

    /// <summary>
    /// A bank with its address and SWIFT data, shown as "code - name".
    /// </summary>
    [ComVisible(false)]
    public class BankRow : TzDataRow
    {
        #region Constructor & Initializator

        public BankRow() : base(TzTable.Bank) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzBankFilter.Code].StringValue; }
            set { this[TzBankFilter.Code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzBankFilter.Name].StringValue; }
            set { this[TzBankFilter.Name].Value = value; }
        }

        // Address
        public string Address
        {
            get { return this[TzBankFilter.Address].StringValue; }
            set { this[TzBankFilter.Address].Value = value; }
        }

        // BankPC
        public string BankPC
        {
            get { return this[TzBankFilter.BankPC].StringValue; }
            set { this[TzBankFilter.BankPC].Value = value; }
        }

        // City
        public string City
        {
            get { return this[TzBankFilter.City].StringValue; }
            set { this[TzBankFilter.City].Value = value; }
        }

        // PostAddress
        public string PostAddress
        {
            get { return this[TzBankFilter.PostAddress].StringValue; }
            set { this[TzBankFilter.PostAddress].Value = value; }
        }

        // Swift
        public string Swift
        {
            get { return this[TzBankFilter.Swift].StringValue; }
            set { this[TzBankFilter.Swift].Value = value; }
        }

        // ZipCode
        public string ZipCode
        {
            get { return this[TzBankFilter.ZipCode].StringValue; }
            set { this[TzBankFilter.ZipCode].Value = value; }
        }

        #endregion
    }

    #endregion
}
