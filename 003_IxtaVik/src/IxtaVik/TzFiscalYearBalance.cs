/*
 * Rebuilds each account's debit and credit totals for every fiscal year from raw postings, so they
 * can be written to balance rows or checked against stored ones. CreateBalances builds one
 * TzFiscalYearBalance per fiscal-year row, each holding one TzBalanceItem per account. It then
 * chains the years in table row order and links each assets or liabilities item to the same
 * account in the following year. FillPostings adds postings to a year's items, and those links
 * carry the amounts into later years and into the next year's result account. Compare,
 * FillBalanceRow and GetCompareString read the totals, so they belong after all postings are
 * filled.
 */
using System.Collections;
using System;
using System.Data;

namespace IxtaVik
{
	internal class TzFiscalYearBalance
	{
		private int m_fiscalYearID;
		private Hashtable m_balanceItems;
		/// <summary>
		/// Item of this year's result account, or null when the fiscal-year row gives -1 as its
		/// result account; earlier years push carried-forward amounts into it.
		/// </summary>
		private TzBalanceItem m_resultBalanceItem;
		/// <summary>
		/// Following fiscal year in table row order, or null for the last year; set by
		/// BindNextFiscalYear.
		/// </summary>
		private TzFiscalYearBalance m_nextFiscalYearBalance;

		public TzFiscalYearBalance(TzDataRow drFiscalYear, TzDataTable dtAccount)
		{
			Init(drFiscalYear, dtAccount);
		}

		/// <summary>
		/// Hashtable returns null for a key it does not hold, so an unknown account ID yields null
		/// here.
		/// </summary>
		private TzBalanceItem this[int itemID]
		{
			get
			{
				return m_balanceItems[itemID] as TzBalanceItem;
			}
		}

		private void Init(TzDataRow drFiscalYear, TzDataTable dtAccount)
		{
			m_fiscalYearID = drFiscalYear.PKey.IntValue;
			m_balanceItems = new Hashtable();
			foreach(TzDataRow drAccount in dtAccount.Rows)
			{
				// Hashtable.Add throws on a duplicate key, so two account rows with the same
				// primary key stop construction.
				m_balanceItems.Add(drAccount.PKey.IntValue, new TzBalanceItem(drAccount, this));
			}
			// -1 marks a year without a result account; the lookup goes into the table just
			// filled, so an ID not among the account rows leaves the field null.
			if(drFiscalYear[TzFiscalYearFilter.resultAccountFID].IntValue != -1)
			{
				m_resultBalanceItem = this[drFiscalYear[TzFiscalYearFilter.resultAccountFID].IntValue];
			}
		}

		private int GetNextFiscalYearBalanceID(TzDataTable dtFiscalYear)
		{
			// Returns the key of the row right after this year's row. With keys 5, 7, 9 and this
			// year 7, the loop sees previous 7 while on row 9 and returns 9; for year 9, or a key
			// not in the table, it returns -1.
			int previousFiscalYearID = -1;
			foreach(TzDataRow dr in dtFiscalYear.Rows)
			{
				if(previousFiscalYearID == m_fiscalYearID)
				{
					return dr.PKey.IntValue;
				}
				previousFiscalYearID = dr.PKey.IntValue;
			}
			return -1;
		}

		private void BindFiscalYearBalances(Hashtable htBalances, TzDataTable dtFiscalYears)
		{
			// Years must be chained first, because BindSequence follows m_nextFiscalYearBalance to
			// reach the following year's items.
			BindNextFiscalYear(htBalances, dtFiscalYears);
			// Only the first year's items are bound here; BindSequence recurses down the chain to
			// link the later years' items.
			foreach(TzBalanceItem bi in m_balanceItems.Values)
			{
				bi.BindSequence();
			}
		}

		public void BindNextFiscalYear(Hashtable htBalances, TzDataTable dtFiscalYears)
		{
			int nextBalanceID = GetNextFiscalYearBalanceID(dtFiscalYears);
			if(nextBalanceID != -1)
			{
				// The table must hold a balance for every fiscal-year key, which CreateBalances
				// provides; the recursive call then moves on one year per step until the last row.
				m_nextFiscalYearBalance = htBalances[nextBalanceID] as TzFiscalYearBalance;
				m_nextFiscalYearBalance.BindNextFiscalYear(htBalances, dtFiscalYears);
			}
		}

		public void FillPostings(DataTable dtPosting)
		{
			TzDataRow drPosting;
			int accountFID;
			int vatAccountFID;
			decimal amount;
			decimal fcAmount;
			bool isDebit;
			decimal vatAmount;
			decimal vatFcAmount;

			foreach(DataRow dr in dtPosting.Rows)
			{
				drPosting = new TzDataRow(dr);
				accountFID = drPosting[TzPostingFilter.accountFID].IntValue;
				vatAccountFID = drPosting[TzPostingFilter.vatAccountFID].IntValue;
				amount = drPosting[TzPostingFilter.amount].DecimalValue;
				fcAmount = drPosting[TzPostingFilter.fcAmount].DecimalValue;
				isDebit = drPosting[TzPostingFilter.isDebit].BooleanValue;
				// The posting's account must be among the account rows. AddAmount also repeats the
				// amount in later years and in the next year's result account.
				this[accountFID].AddAmount(amount, fcAmount, isDebit);
				// VAT goes on the same side as the main amount; it is skipped when there is no VAT
				// account (-1) or the VAT account is the posting account itself.
				if(vatAccountFID != -1 && accountFID != vatAccountFID)
				{
					vatAmount = drPosting[TzPostingFilter.vatAmount].DecimalValue;
					vatFcAmount = drPosting[TzPostingFilter.vatFcAmount].DecimalValue;
					this[vatAccountFID].AddAmount(vatAmount, vatFcAmount, isDebit);
				}
			}
		}

		/// <summary>
		/// These three methods pick the item by the row's account ID and return or write that
		/// item's values.
		/// </summary>
		public bool Compare(TzDataRow drBalance)
		{
			return this[drBalance[TzBalanceFilter.accountFID].IntValue].Compare(drBalance);
		}

		public void FillBalanceRow(TzDataRow drBalance)
		{
			this[drBalance[TzBalanceFilter.accountFID].IntValue].FillBalanceRow(drBalance);
		}

		public string GetCompareString(TzDataRow drBalance)
		{
			return this[drBalance[TzBalanceFilter.accountFID].IntValue].GetCompareString(drBalance);
		}

		public static Hashtable CreateBalances(TzDataTable dtFiscalYear, TzDataTable dtAccount)
		{
			// Expects at least one fiscal-year row; the first row's balance starts the chain
			// binding and so acts as the earliest year.
			Hashtable result = new Hashtable();
			foreach(TzDataRow dr in dtFiscalYear.Rows)
			{
				result.Add(dr.PKey.IntValue, new TzFiscalYearBalance(dr, dtAccount));
			}
			(result[dtFiscalYear.Rows[0].PKey.IntValue] as TzFiscalYearBalance).BindFiscalYearBalances(result, dtFiscalYear);
			return result;
		}

		/// <summary>
		/// Running totals for one account in one fiscal year: counts and sums per side in amount
		/// and FC amount, plus carried-forward sums used when it is a year's result account.
		/// </summary>
		private class TzBalanceItem
		{
			private int m_accountID;
			private TzAccountTypeEnum m_accountType;
			/// <summary>
			/// Same account in the following year, set only for assets and liabilities; amounts
			/// added here are repeated along this link, so later years hold cumulative totals.
			/// </summary>
			private TzBalanceItem m_sequenceBalanceItem;
			private int m_accAreaID;
			private decimal m_startingBalance;

			private int m_numDebit;
			private int m_numCredit;
			private decimal m_debitAmount;
			private decimal m_creditAmount; 
			private decimal m_debitFCAmount;
			private decimal m_creditFCAmount;
			private decimal m_resultCFCreditAmount;
			private decimal m_resultCFDebitAmount;

			private TzFiscalYearBalance m_parentBalance; 

			public TzBalanceItem(TzDataRow drAccount, TzFiscalYearBalance parentBalance)
			{
				m_accountID = drAccount[TzAccountFilter.accountID].IntValue;
				m_accAreaID = drAccount[TzAccountFrnFilter.accAreaFID].IntValue;
				m_accountType = (TzAccountTypeEnum)drAccount[TzAccountFilter.accTypeFID].IntValue;
				m_startingBalance = drAccount[TzAccountFilter.startingBalance].DecimalValue;
				m_parentBalance = parentBalance;
			}

			private TzBalanceItem ResultBalanceItem
			{
				get
				{
					return m_parentBalance.m_resultBalanceItem;
				}
			}

			private TzFiscalYearBalance NextFiscalYearBalance
			{
				get
				{
					return m_parentBalance.m_nextFiscalYearBalance;
				}
			}

			/// <summary>
			/// Assets count a positive starting balance as debit; every other type counts a
			/// negative one as debit. Example: -500 is debit for liabilities but credit for assets.
			/// </summary>
			private bool IsStartingBalanceDebit()
			{
				if(m_accountType == TzAccountTypeEnum.Assets)
				{
					return m_startingBalance > 0;
				}
				return m_startingBalance < 0;
			}

			public void BindSequence()
			{
				BindSequence(false);
			}

			/// <summary>
			/// isSequence is false only on the first year's items; the calls made along the chain
			/// pass true.
			/// </summary>
			private void BindSequence(bool isSequence)
			{
				if(m_accountType != TzAccountTypeEnum.Assets && m_accountType != TzAccountTypeEnum.Liabilities)
				{
					return;
				}
				if(NextFiscalYearBalance == null)
				{
					return;
				}
				m_sequenceBalanceItem = NextFiscalYearBalance[m_accountID];
				// The recursion links the next year's item to the year after it, and so on to the
				// last year.
				m_sequenceBalanceItem.BindSequence(true);
				// Only a first-year starting balance is carried into the next year's result
				// account, as its absolute value. Example: a liabilities balance of -500 counts as
				// debit and adds 500 to that result item's credit CF total.
				if(!isSequence && m_startingBalance != decimal.Zero 
					&& NextFiscalYearBalance != null 
					&& NextFiscalYearBalance.m_resultBalanceItem != null)
				{
					NextFiscalYearBalance.m_resultBalanceItem.AddResultCFAmount(Math.Abs(m_startingBalance), IsStartingBalanceDebit());
				}
			}

			/// <summary>
			/// True for a debit posting on a liabilities account or a credit posting on an assets
			/// account.
			/// </summary>
			private bool IsResultDebit(bool postingIsDebit)
			{
				return ( postingIsDebit && m_accountType == TzAccountTypeEnum.Liabilities ) || 
					( !postingIsDebit && m_accountType == TzAccountTypeEnum.Assets );
			}

			public void AddAmount(decimal amount, decimal fcAmount, bool isDebit)
			{
				AddAmount(amount, fcAmount, isDebit, false);
			}


			/// <summary>
			/// isSequenceAdding marks a call that arrived over a sequence link, so the result
			/// carry-forward below is done only by the year where the posting was booked.
			/// </summary>
			private void AddAmount(decimal amount, decimal fcAmount, bool isDebit, bool isSequenceAdding)
			{
				if(isDebit)
				{
					m_numDebit++;
					m_debitAmount += amount;
					m_debitFCAmount += fcAmount;
				}
				else
				{
					m_numCredit++;
					m_creditAmount += amount;
					m_creditFCAmount += fcAmount;
				}
				// Passes the posting to the same account in the next year, which passes it on
				// again. Example: 100 debit in year 1 raises the debit totals of years 1, 2 and 3
				// by 100 when all three are linked.
				if(m_sequenceBalanceItem != null)
				{
					m_sequenceBalanceItem.AddAmount(amount, fcAmount, isDebit, true);
				}
				// Any account type whose accounting area matches that of next year's result
				// account feeds that result item.
				if(!isSequenceAdding && NextFiscalYearBalance != null 
					&& NextFiscalYearBalance.m_resultBalanceItem != null 
					&& NextFiscalYearBalance.m_resultBalanceItem.m_accAreaID == m_accAreaID)
				{
					NextFiscalYearBalance.m_resultBalanceItem.AddResultCFAmount(amount, isDebit);
				}
			}

			/// <summary>
			/// Sides are swapped: a debit amount goes into the credit CF total and a credit amount
			/// into the debit CF total, and each linked later year gets the same.
			/// </summary>
			private void AddResultCFAmount(decimal CFAmount, bool isDebit)
			{
				if(isDebit)
				{
					m_resultCFCreditAmount += CFAmount;
				}
				else
				{
					m_resultCFDebitAmount += CFAmount;
				}
				if(m_sequenceBalanceItem != null)
				{
					m_sequenceBalanceItem.AddResultCFAmount(CFAmount, isDebit);
				}
			}

			/// <summary>
			/// Exact equality on all eight totals; any single difference makes the row unmatched.
			/// </summary>
			public bool Compare(TzDataRow drBalance)
			{
				return m_numCredit == drBalance[TzBalanceFilter.numCredit].IntValue
					&& m_numDebit == drBalance[TzBalanceFilter.numDebit].IntValue
					&& m_creditAmount == drBalance[TzBalanceFilter.amountCredit].DecimalValue
					&& m_creditFCAmount == drBalance[TzBalanceFilter.amountCreditFC].DecimalValue
					&& m_debitAmount == drBalance[TzBalanceFilter.amountDebit].DecimalValue
					&& m_debitFCAmount == drBalance[TzBalanceFilter.amountDebitFC].DecimalValue
					&& m_resultCFCreditAmount == drBalance[TzBalanceFilter.resultCFCreditAmount].DecimalValue
					&& m_resultCFDebitAmount == drBalance[TzBalanceFilter.resultCFDebitAmount].DecimalValue;
			}

			/// <summary>
			/// Overwrites the row with the same eight totals that Compare checks.
			/// </summary>
			public void FillBalanceRow(TzDataRow drBalance)
			{
				drBalance[TzBalanceFilter.numCredit].Value = m_numCredit;
				drBalance[TzBalanceFilter.numDebit].Value = m_numDebit;
				drBalance[TzBalanceFilter.amountCredit].Value = m_creditAmount;
				drBalance[TzBalanceFilter.amountCreditFC].Value = m_creditFCAmount;
				drBalance[TzBalanceFilter.amountDebit].Value = m_debitAmount;
				drBalance[TzBalanceFilter.amountDebitFC].Value = m_debitFCAmount;
				drBalance[TzBalanceFilter.resultCFCreditAmount].Value = m_resultCFCreditAmount;
				drBalance[TzBalanceFilter.resultCFDebitAmount].Value = m_resultCFDebitAmount;
			}

			public string GetCompareString(TzDataRow drBalance)
			{
				// Returns an empty string on a match. Otherwise it lists stored (DB) and computed
				// (Calc) values side by side and ends with the CF balance as credit minus debit;
				// for example, 300 credit and 100 debit give 200.
				if(Compare(drBalance))
				{
					return string.Empty;
				}
				return "\n\n\n Account code = " + drBalance[TzBalanceFrnFilter.accCode].StringTrimValue
					 + ", ID = " + drBalance[TzBalanceFilter.accountFID].StringTrimValue
					 + "\n Fiscal Year ID = " + drBalance[TzBalanceFilter.fiscalYearFID].StringTrimValue
					 + "\n debit amounts  DB/Calc = " + drBalance[TzBalanceFilter.amountDebit].StringTrimValue + "/" + m_debitAmount
					 + "\n credit amounts  DB/Calc = " + drBalance[TzBalanceFilter.amountCredit].StringTrimValue + "/" + m_creditAmount
					 + "\n debit FC amounts  DB/Calc = " + drBalance[TzBalanceFilter.amountDebitFC].StringTrimValue + "/" + m_debitFCAmount
					 + "\n credit FC amounts  DB/Calc = " + drBalance[TzBalanceFilter.amountCreditFC].StringTrimValue + "/" + m_creditFCAmount
					 + "\n number in debit DB/Calc = " + drBalance[TzBalanceFilter.numDebit].StringTrimValue + "/" + m_numDebit
					 + "\n number in credit DB/Calc = " + drBalance[TzBalanceFilter.numCredit].StringTrimValue + "/" + m_numCredit
					 + "\n result CF in debit DB/Calc = " + drBalance[TzBalanceFilter.resultCFDebitAmount].StringTrimValue + "/" + m_resultCFDebitAmount
					 + "\n result CF in credit DB/Calc = " + drBalance[TzBalanceFilter.resultCFCreditAmount].StringTrimValue + "/" + m_resultCFCreditAmount
					 + "\n result CF balance DB/Calc = " + (drBalance[TzBalanceFilter.resultCFCreditAmount].DecimalValue - drBalance[TzBalanceFilter.resultCFDebitAmount].DecimalValue).ToString() + "/" + (m_resultCFCreditAmount - m_resultCFDebitAmount).ToString();
			}
		}
	}
}
