/*
 * Wraps one account record as typed properties over TzDataRow columns and shows it as "Code -
 * Name". Getters read a column converted by IntValue, StringValue, BooleanValue or DecimalValue,
 * and setters write Value back. The TzAccountFrnFilter properties without setters are read-only.
 * FillBalances and FillBalancesByDate ask a TzClientManager for the account's balances and copy
 * them into Balance and BalanceFC only on OK. The explicit IAccount versions do the same through
 * IManager, and there FillBalances asks for the balance at the fiscal year's DateUntil.
 */
using System;
using System.Runtime.InteropServices;
using IxtaVik;
using DradaVel;

namespace PelvaTor
{
    #region AccountRow

    /// <summary>
    /// ComVisible(false) keeps this class out of COM's view; the explicit IAccount members further
    /// down are the interface-typed entry points.
    /// </summary>
    [ComVisible(false)]
    public class AccountRow : TzDataRow, IAccount
    {
        #region Constructor & Initializator

        /// <summary>
        /// Binds the row to the Account table; every property below reads and writes one column by
        /// its TzAccountFilter or TzAccountFrnFilter key.
        /// </summary>
        public AccountRow() : base(TzTable.Account) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // For example Code "1000" and Name "Cash" give "1000 - Cash".
            return Code + " - " + Name;
        }

        #endregion

        #region Properties

        // AccTypeFID
        public int AccTypeFID
        {
            get { return this[TzAccountFilter.accTypeFID].IntValue; }
            set { this[TzAccountFilter.accTypeFID].Value = value; }
        }

        // VatFID
        public int VatFID
        {
            get { return this[TzAccountFilter.vatFID].IntValue; }
            set { this[TzAccountFilter.vatFID].Value = value; }
        }

        // CostCenterFID
        public int CostCenterFID
        {
            get { return this[TzAccountFilter.costCenterFID].IntValue; }
            set { this[TzAccountFilter.costCenterFID].Value = value; }
        }

        // CurrencyFID
        public int CurrencyFID
        {
            get { return this[TzAccountFilter.currencyFID].IntValue; }
            set { this[TzAccountFilter.currencyFID].Value = value; }
        }

        // Code
        public string Code
        {
            get { return this[TzAccountFrnFilter.code].StringValue; }
            set { this[TzAccountFrnFilter.code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzAccountFrnFilter.name].StringValue; }
            set { this[TzAccountFrnFilter.name].Value = value; }
        }

        // IsMoneyAcc
        public bool IsMoneyAcc
        {
            get { return this[TzAccountFilter.isMoneyAcc].BooleanValue; }
            set { this[TzAccountFilter.isMoneyAcc].Value = value; }
        }

        // NoAccDetails
        public bool NoAccDetails
        {
            get { return this[TzAccountFilter.noAccDetails].BooleanValue; }
            set { this[TzAccountFilter.noAccDetails].Value = value; }
        }

        // IsCcRequired
        public bool IsCcRequired
        {
            get { return this[TzAccountFilter.isCcRequired].BooleanValue; }
            set { this[TzAccountFilter.isCcRequired].Value = value; }
        }

        // NoZeroPrint
        public bool NoZeroPrint
        {
            get { return this[TzAccountFilter.noZeroPrint].BooleanValue; }
            set { this[TzAccountFilter.noZeroPrint].Value = value; }
        }

        // NoDirectPosting
        public bool NoDirectPosting
        {
            get { return this[TzAccountFilter.noDirectPosting].BooleanValue; }
            set { this[TzAccountFilter.noDirectPosting].Value = value; }
        }

        // IsInactiv
        public bool IsInactiv
        {
            get { return this[TzAccountFilter.isInactiv].BooleanValue; }
            set { this[TzAccountFilter.isInactiv].Value = value; }
        }

        // StartingBalance
        public decimal StartingBalance
        {
            get { return this[TzAccountFilter.startingBalance].DecimalValue; }
            set { this[TzAccountFilter.startingBalance].Value = value; }
        }

        // StartingBalanceFC
        public decimal StartingBalanceFC
        {
            get { return this[TzAccountFilter.startingBalanceFC].DecimalValue; }
            set { this[TzAccountFilter.startingBalanceFC].Value = value; }
        }

        // Balance
        public decimal Balance
        {
            // Balance and BalanceFC come from TzAccountFrnFilter columns but still have setters,
            // because the FillBalances methods write the server's figures into them.
            get { return this[TzAccountFrnFilter.balance].DecimalValue; }
            set { this[TzAccountFrnFilter.balance].Value = value; }
        }

        // BalanceFC
        public decimal BalanceFC
        {
            get { return this[TzAccountFrnFilter.balanceFC].DecimalValue; }
            set { this[TzAccountFrnFilter.balanceFC].Value = value; }
        }

        // AccountTypeName
        public string AccountTypeName
        {
            // AccountTypeName and the currency, VAT and cost-center values below have no setter,
            // so code can only read them.
            get { return this[TzAccountFrnFilter.accTypeName].StringValue; }
        }

        // CurrencyRate
        public decimal CurrencyRate
        {
            get { return this[TzAccountFrnFilter.currencyRate].DecimalValue; }
        }

        // CurrencyUnit
        public decimal CurrencyUnit
        {
            get { return this[TzAccountFrnFilter.currencyUnit].DecimalValue; }
        }

        // CurrencyCode
        public string CurrencyCode
        {
            get { return this[TzAccountFrnFilter.currencyCode].StringValue; }
        }

        // VATCode
        public string VATCode
        {
            get { return this[TzAccountFrnFilter.vatCode].StringValue; }
        }

        // CostCenterCode
        public string CostCenterCode
        {
            get { return this[TzAccountFrnFilter.costCenterCode].StringValue; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Asks the server for this account's current balances. The row is changed only on
        /// `OK`. Any exception becomes `INTERNAL_API_EXCEPTION` and leaves both balances as they were.
        /// </summary>
        public TzCommandError FillBalances(TzClientManager manager)
        {
            TzCommandError result;
            decimal balance;
            decimal balanceFC;

            try
            {
                balance = new decimal();
                balanceFC = new decimal();
                // A non-OK code from the manager is handed back to the caller unchanged.
                result = manager.GetAccountBalance(this, out balance, out balanceFC);
                if (result == TzCommandError.OK)
                {
                    Balance = balance;
                    BalanceFC = balanceFC;
                }

                return result;
            }

            catch (Exception e)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Same flow as FillBalances, except the manager is asked for the balances as of date; a
        /// non-OK result leaves Balance and BalanceFC untouched, and any exception becomes
        /// INTERNAL_API_EXCEPTION.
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
                if (result == TzCommandError.OK)
                {
                    Balance = balance;
                    BalanceFC = balanceFC;
                }

                return result;
            }

            catch (Exception e)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// `FillBalances` for COM callers, through the Manager's interface.
        /// </summary>
        int IAccount.FillBalances(IManager manager)
        {
            // The cast is needed to reach the explicit IAccount.FillBalancesByDate. Unlike the
            // class method FillBalances, this asks for the balance as of the DateUntil of
            // manager.FiscalYear.
            return ((IAccount)this).FillBalancesByDate(manager, manager.FiscalYear.DateUntil);
        }

        /// <summary>
        /// Interface twin of FillBalancesByDate that returns the code as an int and has no
        /// try/catch, so an exception from GetAccountBalanceByDate propagates to the caller instead
        /// of becoming INTERNAL_API_EXCEPTION.
        /// </summary>
        int IAccount.FillBalancesByDate(IManager manager, DateTime date)
        {
            decimal balance;
            decimal balanceFC;
            int result = manager.GetAccountBalanceByDate(this, date, out balance, out balanceFC);
            // The int result is compared against OK cast to int; only that value copies the
            // balances into the row.
            if (result == (int)TzCommandError.OK)
            {
                Balance = balance;
                BalanceFC = balanceFC;
            }
            return result;
        }

        #endregion
    }

    #endregion
}
