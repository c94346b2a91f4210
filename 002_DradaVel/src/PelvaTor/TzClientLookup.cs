/*
 * Typed rows for lookup tables of countries, languages, currencies and banks. Each class binds to
 * its table in the constructor and maps columns to properties through the TzDataRow indexer,
 * strings via StringValue and numbers via IntValue or DecimalValue. ToString joins a key and the
 * name with " - ", using IsoCode for currencies and Code for the others. CurrencyRow is the only
 * one that refers to another record, an account, through AccountFID and the read-only AccountCode.
 */
using System.Runtime.InteropServices;
using IxtaVik;
using DradaVel;

namespace PelvaTor
{
    #region CountryRow

    /// <summary>
    /// Country and language rows have the same shape: Code and Name only.
    /// </summary>
    [ComVisible(false)]
    public class CountryRow : TzDataRow, ICountry
    {
        #region Constructor & Initializator

        public CountryRow() : base(TzTable.Country) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Code "CH" and Name "Switzerland" give "CH - Switzerland".
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzCountryFilter.code].StringValue; }
            set { this[TzCountryFilter.code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzCountryFilter.name].StringValue; }
            set { this[TzCountryFilter.name].Value = value; }
        }

        #endregion
    }

    #endregion

    #region LanguageRow

    [ComVisible(false)]
    public class LanguageRow : TzDataRow, ILanguage
    {
        #region Constructor & Initializator

        public LanguageRow() : base(TzTable.Language) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Same "Code - Name" form as CountryRow.
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzLanguageFilter.code].StringValue; }
            set { this[TzLanguageFilter.code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzLanguageFilter.name].StringValue; }
            set { this[TzLanguageFilter.name].Value = value; }
        }

        #endregion
    }

    #endregion

    #region CurrencyRow

    [ComVisible(false)]
    public class CurrencyRow : TzDataRow, ICurrency
    {
        #region Constructor & Initializator

        public CurrencyRow() : base(TzTable.Currency) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // IsoCode leads the text, e.g. "EUR - Euro", so two currencies with the same Name
            // still read differently.
            return IsoCode + " - " + Name;
        }

        #endregion

        #region Properties

        // AccountFID
        public int AccountFID
        {
            // AccountFID can be set; AccountCode, read from the TzCurrencyFrnFilter columns, has
            // no setter.
            get { return this[TzCurrencyFilter.accountFID].IntValue; }
            set { this[TzCurrencyFilter.accountFID].Value = value; }
        }

        // ISOCode
        public string IsoCode
        {
            get { return this[TzCurrencyFilter.isoCode].StringValue; }
            set { this[TzCurrencyFilter.isoCode].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzCurrencyFilter.name].StringValue; }
            set { this[TzCurrencyFilter.name].Value = value; }
        }

        // Symbol
        public string Symbol
        {
            get { return this[TzCurrencyFilter.symbol].StringValue; }
            set { this[TzCurrencyFilter.symbol].Value = value; }
        }

        // Rate
        public decimal Rate
        {
            // Rate and Unit are decimals; AccountRow reads its CurrencyRate and CurrencyUnit from
            // columns of similar names in TzAccountFrnFilter.
            get { return this[TzCurrencyFilter.rate].DecimalValue; }
            set { this[TzCurrencyFilter.rate].Value = value; }
        }

        // Unit
        public decimal Unit
        {
            get { return this[TzCurrencyFilter.unit].DecimalValue; }
            set { this[TzCurrencyFilter.unit].Value = value; }
        }

        // AccountCode
        public string AccountCode
        {
            get { return this[TzCurrencyFrnFilter.accountCode].StringValue; }
        }

        #endregion
    }

    #endregion

    #region BankRow

    [ComVisible(false)]
    public class BankRow : TzDataRow, IBank
    {
        #region Constructor & Initializator

        /// <summary>
        /// Binds to the Bank table; every bank property is a string column from TzBankFilter.
        /// </summary>
        public BankRow() : base(TzTable.Bank) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Code "B1" and Name "Main Bank" give "B1 - Main Bank".
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzBankFilter.code].StringValue; }
            set { this[TzBankFilter.code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzBankFilter.name].StringValue; }
            set { this[TzBankFilter.name].Value = value; }
        }

        // Address
        public string Address
        {
            get { return this[TzBankFilter.address].StringValue; }
            set { this[TzBankFilter.address].Value = value; }
        }

        // BankPC
        public string BankPC
        {
            get { return this[TzBankFilter.bankPC].StringValue; }
            set { this[TzBankFilter.bankPC].Value = value; }
        }

        // City
        public string City
        {
            get { return this[TzBankFilter.city].StringValue; }
            set { this[TzBankFilter.city].Value = value; }
        }

        // PostAddress
        public string PostAddress
        {
            get { return this[TzBankFilter.postAddress].StringValue; }
            set { this[TzBankFilter.postAddress].Value = value; }
        }

        // Swift
        public string Swift
        {
            // Swift, BankPC, ZipCode and the address fields are plain text, and no format is
            // checked here.
            get { return this[TzBankFilter.swift].StringValue; }
            set { this[TzBankFilter.swift].Value = value; }
        }

        // ZipCode
        public string ZipCode
        {
            get { return this[TzBankFilter.zipCode].StringValue; }
            set { this[TzBankFilter.zipCode].Value = value; }
        }

        #endregion
    }

    #endregion
}
