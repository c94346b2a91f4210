using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace PelvaTor
{
    #region AccountRow

    /// <summary>
    /// An account. Flags and starting balances come from its own fields, while code, name, balances
    /// and the currency and VAT details come from the foreign fields.
    /// </summary>
    [ComVisible(false)]
    public class AccountRow : TzDataRow
    {
        #region Constructor & Initializator

        public AccountRow() : base(TzTable.Account) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // The display text depends on `Code` and `Name` being filled. An unfilled row shows
            // only the separator.
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // AccTypeFID
        public int AccTypeFID
        {
            get { return this[TzAccountFilter.AccTypeFID].IntValue; }
            set { this[TzAccountFilter.AccTypeFID].Value = value; }
        }

        // VatFID
        public int VatFID
        {
            get { return this[TzAccountFilter.VatFID].IntValue; }
            set { this[TzAccountFilter.VatFID].Value = value; }
        }

        // CostCenterFID
        public int CostCenterFID
        {
            get { return this[TzAccountFilter.CostCenterFID].IntValue; }
            set { this[TzAccountFilter.CostCenterFID].Value = value; }
        }

        // CurrencyFID
        public int CurrencyFID
        {
            get { return this[TzAccountFilter.CurrencyFID].IntValue; }
            set { this[TzAccountFilter.CurrencyFID].Value = value; }
        }

        // Code
        public string Code
        {
            get { return this[TzAccountFrnFilter.Code].StringValue; }
            set { this[TzAccountFrnFilter.Code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzAccountFrnFilter.Name].StringValue; }
            set { this[TzAccountFrnFilter.Name].Value = value; }
        }

        // IsMoneyAcc
        public bool IsMoneyAcc
        {
            get { return this[TzAccountFilter.IsMoneyAcc].BooleanValue; }
            set { this[TzAccountFilter.IsMoneyAcc].Value = value; }
        }

        // NoAccDetails
        public bool NoAccDetails
        {
            get { return this[TzAccountFilter.NoAccDetails].BooleanValue; }
            set { this[TzAccountFilter.NoAccDetails].Value = value; }
        }

        // IsCcRequired
        public bool IsCcRequired
        {
            get { return this[TzAccountFilter.IsCcRequired].BooleanValue; }
            set { this[TzAccountFilter.IsCcRequired].Value = value; }
        }

        // NoZeroPrint
        public bool NoZeroPrint
        {
            get { return this[TzAccountFilter.NoZeroPrint].BooleanValue; }
            set { this[TzAccountFilter.NoZeroPrint].Value = value; }
        }

        // NoDirectPosting
        public bool NoDirectPosting
        {
            get { return this[TzAccountFilter.NoDirectPosting].BooleanValue; }
            set { this[TzAccountFilter.NoDirectPosting].Value = value; }
        }

        // IsInactiv
        public bool IsInactiv
        {
            get { return this[TzAccountFilter.IsInactiv].BooleanValue; }
            set { this[TzAccountFilter.IsInactiv].Value = value; }
        }

        // StartingBalance
        public decimal StartingBalance
        {
            get { return this[TzAccountFilter.StartingBalance].DecimalValue; }
            set { this[TzAccountFilter.StartingBalance].Value = value; }
        }

        // StartingBalanceFC
        public decimal StartingBalanceFC
        {
            get { return this[TzAccountFilter.StartingBalanceFC].DecimalValue; }
            set { this[TzAccountFilter.StartingBalanceFC].Value = value; }
        }

        // Balance
        public decimal Balance
        {
            get { return this[TzAccountFrnFilter.Balance].DecimalValue; }
            set { this[TzAccountFrnFilter.Balance].Value = value; }
        }

        // BalanceFC
        public decimal BalanceFC
        {
            get { return this[TzAccountFrnFilter.BalanceFC].DecimalValue; }
            set { this[TzAccountFrnFilter.BalanceFC].Value = value; }
        }

        // AccountTypeName
        public string AccountTypeName
        {
            get { return this[TzAccountFrnFilter.AccountTypeName].StringValue; }
        }

        // CurrencyRate
        public decimal CurrencyRate
        {
            get { return this[TzAccountFrnFilter.Rate].DecimalValue; }
        }

        // CurrencyUnit
        public decimal CurrencyUnit
        {
            get { return this[TzAccountFrnFilter.Unit].DecimalValue; }
        }

        // CurrencyCode
        public string CurrencyCode
        {
            get { return this[TzAccountFrnFilter.CurrencyCode].StringValue; }
        }

        // VATCode
        public string VATCode
        {
            get { return this[TzAccountFrnFilter.VATCode].StringValue; }
        }

        // CostCenterCode
        public string CostCenterCode
        {
            get { return this[TzAccountFrnFilter.CostCenterCode].StringValue; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Asks the server for this account's current balances. The row is changed only on
        /// `NoError`. Any exception becomes `Send` and leaves both balances as they were.
        /// </summary>
        public TzCommandError FillBalances(TzClientManager manager)
        {
            TzCommandError result;
            decimal balance;
            decimal balanceFC;

            try
            {
                // The locals are initialised to zero before the call, although the out parameters
                // are assigned by the callee.
                balance = new decimal();
                balanceFC = new decimal();
                result = manager.GetAccountBalance(this, out balance, out balanceFC);
                if (result == TzCommandError.NoError)
                {
                    // Both values are written together, so `Balance` and `BalanceFC` always come
                    // from the same reply.
                    Balance = balance;
                    BalanceFC = balanceFC;
                }

                return result;
            }

            catch (Exception e)
            {
                return TzCommandError.Send;
            }
        }

        /// <summary>
        /// Same as `FillBalances`, but asks for the balances as of `date`. Calling it replaces any
        /// balances set earlier by either method.
        /// </summary>
        public TzCommandError FillBalancesByDate(TzClientManager manager, DateTime date)
        {
            TzCommandError result;
            decimal balance;
            decimal balanceFC;

            try
            {
                balance = new decimal();
                balanceFC = new decimal();
                result = manager.GetAccountBalanceByDate(this, date, out balance, out balanceFC);
                if (result == TzCommandError.NoError)
                {
                    Balance = balance;
                    BalanceFC = balanceFC;
                }

                return result;
            }

            catch (Exception e)
            {
                return TzCommandError.Send;
            }
        }

        #endregion
    }

    #endregion
}
