/*
 * Rebuilds a client's per-fiscal-year balances from its confirmed postings and checks them against
 * the stored Balance rows. RecalculateClientBalance loads the client's fiscal years and accounts
 * and builds one TzFiscalYearBalance per fiscal year into m_fiscalYearBalances. It then fills each
 * balance with that year's postings. Compare and UpdateClientBalance both run it first, then read
 * the stored balances of those same fiscal years: Compare only reports differences in a message
 * box, while UpdateClientBalance writes the recalculated figures back and also copies starting
 * balances into the foreign-currency field of flagged accounts. Every query and update goes
 * through the one shared TzDBManager.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IxtaVik
{
	public class TzBalanceRecalculator
	{
		private IDBInfo m_dbInfo;
		/// <summary>
		/// Keyed by boxed fiscal year ID with one TzFiscalYearBalance each; replaced on every
		/// RecalculateClientBalance call and read afterwards by Compare and UpdateClientBalance.
		/// </summary>
		private Hashtable m_fiscalYearBalances;
		/// <summary>
		/// Shared by every query and update in this class, so each method sets Table, filters and
		/// criteria immediately before its dbSelect or dbUpdate call.
		/// </summary>
		TzDBManager dbm;

		public TzBalanceRecalculator(IDBInfo dbInfo)
		{
			m_dbInfo = dbInfo;
			dbm = new TzDBManager(m_dbInfo);
		}

		/// <summary>
		/// Looks up the balance for a fiscal year; the as cast yields null when the ID is not a key
		/// of m_fiscalYearBalances.
		/// </summary>
		private TzFiscalYearBalance this[int fiscalYearID]
		{
			get
			{
				return m_fiscalYearBalances[fiscalYearID] as TzFiscalYearBalance;
			}
		}

		/// <summary>
		/// The first non-OK error from either select or from any fiscal year recalculation is
		/// returned at once, and the remaining fiscal years are left unfilled.
		/// </summary>
		public TzCommandError RecalculateClientBalance(int clientID)
		{
			TzCommandError err = TzCommandError.OK;
			TzDataTable fiscalYears = null;
			dbm.Table = TzTable.FiscalYear;
			dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.fiscalYearID | TzFiscalYearFilter.resultAccountFID;
			dbm.Criteria.Add(TzFiscalYearFilter.clientFID, TzSQLOperator.EQUAL, clientID);
			// Ordering by dateFrom makes the loop below recalculate the fiscal years from earliest
			// to latest.
			dbm.Order.Add(TzFiscalYearFilter.dateFrom);
			err = dbm.dbSelect(ref fiscalYears);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			// A client with no fiscal years gets an empty m_fiscalYearBalances.
			if (fiscalYears.Rows.Count == 0)
			{
				m_fiscalYearBalances = new Hashtable();
				return TzCommandError.OK;
			}
			TzDataTable accounts = null;
			dbm.Table = TzTable.Account;
			// The accounts, with starting balances and account type, go to CreateBalances together
			// with the fiscal years, so the balance objects exist before any posting is read.
			dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.accountID | TzAccountFilter.startingBalance | TzAccountFilter.startingBalanceFC | TzAccountFilter.accTypeFID;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.accAreaFID;
			dbm.Criteria.Add(TzAccountFrnFilter.clientFID, TzSQLOperator.EQUAL, clientID);
			err = dbm.dbSelect(ref accounts);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			m_fiscalYearBalances = TzFiscalYearBalance.CreateBalances(fiscalYears, accounts);
			foreach (TzDataRow fy in fiscalYears.Rows)
			{
				err = RecalculateFiscalYearBalance(fy.PKey.IntValue);
				if (err != TzCommandError.OK)
				{
					return err;
				}
			}
			return TzCommandError.OK;
		}

		/// <summary>
		/// selects the confirmed postings of the fiscal year and fills them into its balance,
		/// so only the confirmed postings are summarized in the balance.
		/// </summary>
		private TzCommandError RecalculateFiscalYearBalance(int fiscalYearID)
		{
			TzCommandError err = TzCommandError.OK;
			System.Data.DataTable selectData = null;
			dbm.Table = (TzTable.Posting);
			dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.accountFID | TzPostingFilter.vatAccountFID | TzPostingFilter.amount | TzPostingFilter.fcAmount | TzPostingFilter.vatAmount | TzPostingFilter.vatFcAmount | TzPostingFilter.isDebit;
			dbm.Criteria.Add(TzPostingFrnFilter.fiscalYearFID, TzSQLOperator.EQUAL, fiscalYearID);
			dbm.Criteria.Add(TzPostingFrnFilter.isConfirmed, TzSQLOperator.EQUAL, true);
			err = dbm.dbSelect(ref selectData);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			// Depends on RecalculateClientBalance having created an entry for this fiscal year;
			// this method is only called from that loop.
			this[fiscalYearID].FillPostings(selectData);
			return TzCommandError.OK;
		}

		public TzCommandError Compare(int clientFID)
		{
			TzCommandError err = TzCommandError.OK;
			err = RecalculateClientBalance(clientFID);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			// Copies the hashtable keys into a list for the IN criterion, so stored balances are
			// fetched for exactly the fiscal years just recalculated.
			IList fiscalYearFIDs = new ArrayList();
			foreach (int fyfid in m_fiscalYearBalances.Keys)
			{
				fiscalYearFIDs.Add(fyfid);
			}
			TzDataTable balances = null;
			dbm.Table = TzTable.Balance;
			dbm.SelFlt = dbm.SelFlt.Empty | TzBalanceFilter.accountFID | TzBalanceFilter.fiscalYearFID | TzBalanceFilter.amountCredit | TzBalanceFilter.amountCreditFC | TzBalanceFilter.amountDebit | TzBalanceFilter.amountDebitFC | TzBalanceFilter.numCredit | TzBalanceFilter.numDebit | TzBalanceFilter.resultCFCreditAmount | TzBalanceFilter.resultCFDebitAmount;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzBalanceFrnFilter.accCode;
			dbm.Criteria.Add(TzBalanceFilter.fiscalYearFID, TzSQLOperator.IN, fiscalYearFIDs);
			err = dbm.dbSelect(ref balances);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			// Each balance row appends its own difference text; an empty result means nothing was
			// reported and no message box is shown.
			string errorStr = string.Empty;
			foreach (TzDataRow balanceRow in balances)
			{
				errorStr += this[balanceRow[TzBalanceFilter.fiscalYearFID].IntValue].GetCompareString(balanceRow);
			}
			if (errorStr != string.Empty)
			{
				MessageBox.Show(errorStr);
			}
			return TzCommandError.OK;
		}

		/// <summary>
		/// changed is set to true just before each write attempt, so it can be true even when a
		/// later error is returned; it stays false when nothing differed.
		/// </summary>
		public TzCommandError UpdateClientBalance(int clientFID, out bool changed)
		{
			changed = false;
			TzCommandError err = TzCommandError.OK;
			err = RecalculateClientBalance(clientFID);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			IList fiscalYearFIDs = new ArrayList();
			foreach (int fyfid in m_fiscalYearBalances.Keys)
			{
				fiscalYearFIDs.Add(fyfid);
			}
			TzDataTable balances = null;
			dbm.Table = TzTable.Balance;
			// Unlike Compare, balanceID is selected as well, because it is the key of each update
			// below.
			dbm.SelFlt = dbm.SelFlt.Empty | TzBalanceFilter.balanceID | TzBalanceFilter.accountFID | TzBalanceFilter.fiscalYearFID | TzBalanceFilter.amountCredit | TzBalanceFilter.amountCreditFC | TzBalanceFilter.amountDebit | TzBalanceFilter.amountDebitFC | TzBalanceFilter.numCredit | TzBalanceFilter.numDebit | TzBalanceFilter.resultCFCreditAmount | TzBalanceFilter.resultCFDebitAmount;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzBalanceFrnFilter.accCode;
			dbm.Criteria.Add(TzBalanceFilter.fiscalYearFID, TzSQLOperator.IN, fiscalYearFIDs);
			err = dbm.dbSelect(ref balances);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			foreach (TzDataRow balanceRow in balances)
			{
				if (!this[balanceRow[TzBalanceFilter.fiscalYearFID].IntValue].Compare(balanceRow))
				{
					changed = true;
					// The fetched row itself becomes the update row: FillBalanceRow overwrites its
					// amounts with the recalculated ones, and UpdFlt limits the written columns to
					// those eight.
					dbm.DataRow = balanceRow;
					this[balanceRow[TzBalanceFilter.fiscalYearFID].IntValue].FillBalanceRow(dbm.DataRow);
					dbm.UpdFlt = dbm.UpdFlt.Empty | TzBalanceFilter.amountCredit | TzBalanceFilter.amountCreditFC | TzBalanceFilter.amountDebit | TzBalanceFilter.amountDebitFC | TzBalanceFilter.numCredit | TzBalanceFilter.numDebit | TzBalanceFilter.resultCFCreditAmount | TzBalanceFilter.resultCFDebitAmount;
					dbm.Criteria.Add(TzBalanceFilter.balanceID, TzSQLOperator.EQUAL, balanceRow.PKey.Value);
					err = dbm.dbUpdate();
					if (err != TzCommandError.OK)
					{
						return err;
					}
				}
			}
			TzDataTable accounts = null;
			dbm.Table = TzTable.Account;
			dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.accountID | TzAccountFilter.startingBalance | TzAccountFilter.startingBalanceFC;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.code | TzAccountFrnFilter.currencyCode;
			dbm.Criteria.Add(TzAccountFrnFilter.clientFID, TzSQLOperator.EQUAL, clientFID);
			// Only accounts flagged isKCAccount are checked; where startingBalanceFC differs from
			// startingBalance, startingBalance is copied over, e.g. 100 and 80 leaves
			// startingBalanceFC at 100.
			dbm.Criteria.Add(TzAccountFrnFilter.isKCAccount, TzSQLOperator.EQUAL, true);
			err = dbm.dbSelect(ref accounts);
			if (err != TzCommandError.OK)
			{
				return err;
			}
			foreach (TzDataRow acc in accounts.Rows)
			{
				if (acc[TzAccountFilter.startingBalanceFC].DecimalValue != acc[TzAccountFilter.startingBalance].DecimalValue)
				{
					changed = true;
					dbm.Table = TzTable.Account;
					dbm.UpdFlt = dbm.UpdFlt.Empty | TzAccountFilter.startingBalanceFC;
					// Writes through the fresh Account row that dbm.Table made; the update targets
					// acc by its accountID.
					dbm.DataRow[TzAccountFilter.startingBalanceFC].Value = acc[TzAccountFilter.startingBalance].Value;
					dbm.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.EQUAL, acc.PKey.IntValue);
					err = dbm.dbUpdate();
					if (err != TzCommandError.OK)
					{
						return err;
					}
				}
			}
			return TzCommandError.OK;
		}
	}
}
