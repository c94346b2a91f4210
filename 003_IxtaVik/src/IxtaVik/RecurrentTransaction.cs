/*
 * Builds balanced posting rows for one execution date from a recurrent transaction and its
 * postings. Either constructor turns the begin, end and value date strings into dates through a
 * date-joker manager bounded by dateFrom and dateUntil. It then rejects a begin date after the end
 * date by throwing TzCommandErrorException. GetPostings walks the postings in order and prorates
 * each amount with GetAmount over the days or months between begin and end. It puts the last
 * posting at the balance of the earlier ones and fills any posting whose account is -1 with the
 * accrual or deferral account.
 */
using System;
using System.Collections.Generic;
using IxtaVik;


namespace IxtaVik
{
    //==========================================================
    [TzTableName(TzTable.RecurrentTransaction)]
    public class TzRecurrentTransactionDataRow : TzDataRow
    {
        public TzRecurrentTransactionDataRow()
        {
        }
    }
}

namespace IxtaVik
{
    //==========================================================
    public class TzRecurrentTransaction : TzRecurrentTransactionDataRow
    {
        //======================================================
        private List<TzRecurrentPosting> m_postings;
        /// <summary>
        /// Resolves the stored date strings; it is created with the caller's dateFrom/dateUntil
        /// range before any GetDate call.
        /// </summary>
        private TzDateTimeJockerManager m_jokerManager;
        private DateTime m_beginDate;
        private DateTime m_endDate;
        private DateTime m_valueDate;


        //======================================================
        public TzRecurrentTransaction(string beginDate, string endDate, string valueDate, 
            DateTime dateFrom, DateTime dateUntil, int deferralAccountFID, int accrualAccountFID)
            : base()
        {
            // The manager must exist before GetDate is called below, because it resolves the
            // strings against this range.
            m_jokerManager = new TzDateTimeJockerManager(dateFrom, dateUntil);

            // The raw strings, not the resolved dates, are stored in the row, so a saved
            // transaction keeps its date expressions and the second constructor re-resolves them.
            this[TzRecurrentTransactionFilter.beginDate].Value = beginDate;
            this[TzRecurrentTransactionFilter.endDate].Value = endDate;
            this[TzRecurrentTransactionFilter.valueDate].Value = valueDate;
            this[TzRecurrentTransactionFilter.deferralAccountFID].Value = deferralAccountFID;
            this[TzRecurrentTransactionFilter.accrualAccountFID].Value = accrualAccountFID;

            m_jokerManager.GetDate(beginDate, out m_beginDate);
            m_jokerManager.GetDate(endDate, out m_endDate);
            m_jokerManager.GetDate(valueDate, out m_valueDate);

            // CheckDates guarantees BeginDate <= EndDate, which keeps the divisor in GetAmount at
            // 1 or more.
            TzCommandError error = CheckDates(BeginDate, EndDate);
            if (error != TzCommandError.OK)
                throw new TzCommandErrorException(error);

            m_postings = new List<TzRecurrentPosting>();
        }


        //======================================================
        public TzRecurrentTransaction(TzDataRow drTransaction, TzDataTable dtPosting,
            DateTime dateFrom, DateTime dateUntil)
            : base()
        {
            // The row's values come from drTransaction, and the date strings are read back from it
            // after trimming.
            this.Import(drTransaction);

            m_jokerManager = new TzDateTimeJockerManager(dateFrom, dateUntil);

            m_jokerManager.GetDate(this[TzRecurrentTransactionFilter.beginDate].StringTrimValue, out m_beginDate);
            m_jokerManager.GetDate(this[TzRecurrentTransactionFilter.endDate].StringTrimValue, out m_endDate);
            m_jokerManager.GetDate(this[TzRecurrentTransactionFilter.valueDate].StringTrimValue, out m_valueDate);

            TzCommandError error = CheckDates(BeginDate, EndDate);
            if (error != TzCommandError.OK)
                throw new TzCommandErrorException(error);

            m_postings = new List<TzRecurrentPosting>();
            // One TzRecurrentPosting per row, kept in table order; GetPostings treats the last one
            // as the balancing posting.
            foreach (TzDataRow row in dtPosting.Rows)
            {
                this.m_postings.Add(new TzRecurrentPosting(row));
            }
        }


        //======================================================
        public DateTime BeginDate
        {
            // All three dates drop their time part so day and month arithmetic works on calendar
            // dates only.
            get { return m_beginDate.Date; }
        }
        public DateTime EndDate
        {
            get { return m_endDate.Date; }
        }
        public DateTime ValueDate
        {
            get { return m_valueDate.Date; }
        }
        public int AccrualAccountFID
        {
            get { return this[TzRecurrentTransactionFilter.accrualAccountFID].IntValue; }
        }
        public int DeferralAccountFID
        {
            get { return this[TzRecurrentTransactionFilter.deferralAccountFID].IntValue; }
        }


        //======================================================
        public decimal GetAmount(decimal amount, DateTime executionDate, TzPeriodType periodType, ref bool isDebit)
        {
            // initial counts the periods from begin to end, inclusive, and current counts them
            // from begin to the execution date, inclusive. For Monthes with begin January, end
            // December, execution March and amount 1200: initial = 1 + 11 = 12, current = 1 + 2 =
            // 3, curAmount = 300.
            int initial = 1;
            int current = 1;
            int periodsSinceValueDate = 0;
            switch (periodType)
            {
                case TzPeriodType.Days:
                    initial += EndDate.Date.Subtract(BeginDate.Date).Days;
                    current += executionDate.Date.Subtract(BeginDate.Date).Days;
                    periodsSinceValueDate += executionDate.Date.Subtract(ValueDate.Date).Days;
                    break;
                case TzPeriodType.Monthes:
                    initial += ((EndDate.Year - BeginDate.Year) * 12) + (EndDate.Month - BeginDate.Month);
                    current += ((executionDate.Year - BeginDate.Year) * 12) + (executionDate.Month - BeginDate.Month);
                    // Months count by calendar month only, so 31 January to 1 February counts as
                    // one month.
                    periodsSinceValueDate += ((executionDate.Year - ValueDate.Year) * 12) + (executionDate.Month - ValueDate.Month);
                    break;
                // Any other period type leaves initial = current = 1 and periodsSinceValueDate = 0, so the result
                // is always 0 with the debit side flipped.
                default:
                    break;
            }

            // initial is at least 1 because CheckDates forbids begin after end, so this division
            // cannot be by zero.
            decimal curAmount = (((decimal)current * amount) / ((decimal)initial));

            // From the value date on (periodsSinceValueDate >= 0) the remainder is amount - curAmount on the
            // opposite side; before it the result is -curAmount.
            decimal bufAmount = periodsSinceValueDate >= 0
                ? amount
                : 0;
            // With the numbers above and value date June, March gives periodsSinceValueDate = -3,
            // so the result is 0 - (-1 * 300) = 300 on the original side. August gives current =
            // 8, curAmount = 800, and 1200 - 800 = 400 with the side flipped.
            int mul = periodsSinceValueDate >= 0 ? 1 : -1;
            isDebit = periodsSinceValueDate >= 0 
                ? !isDebit 
                : isDebit;

            return (bufAmount - ((mul) * curAmount));
        }


        //======================================================
        public TzDataTable GetPostings(DateTime executionDate, TzPeriodType periodType)
        {
            // sumAmount holds the running balance of all postings before the last, with credits
            // counted positive and debits negative.
            decimal sumAmount = 0;
            TzDataTable dtPostings = new TzDataTable(TzTable.Posting);

            int count = 0;
            TzDataRow drPosting;
            bool isDebit;
            foreach (TzRecurrentPosting posting in m_postings)
            {
                // count tells the loop when it has reached the last posting; with no postings an
                // empty table is returned.
                count++;
                drPosting = posting.GetPostingDataRow();

                isDebit = posting.IsDebit;
                // isDebit is passed by ref and may come back flipped; the flipped value is what
                // gets written to the row.
                drPosting[TzPostingFilter.amount].Value = GetAmount(posting.Amount, executionDate, periodType, ref isDebit);
                drPosting[TzPostingFilter.isDebit].Value = isDebit;

                // Every posting but the last keeps the amount it computed; the last one gets the
                // balance of the postings before it (credits minus debits), so the transaction
                // balances whatever side each posting is on.
                if (count < m_postings.Count)
                    sumAmount += isDebit ? -drPosting[TzPostingFilter.amount].DecimalValue : drPosting[TzPostingFilter.amount].DecimalValue;
                else
                    drPosting[TzPostingFilter.amount].Value = isDebit ? sumAmount : -sumAmount;

                // isDebit is reset to the stored side before the foreign-currency call, because
                // the previous call may have flipped it. The account choice below uses the side
                // left by this call, which flips the same way for the same date.
                isDebit = posting.IsDebit;
                drPosting[TzPostingFilter.fcAmount].Value = GetAmount(posting.FCAmount, executionDate, periodType, ref isDebit);

                // -1 marks a posting with no fixed account; a debit then goes to the accrual
                // account and a credit to the deferral account.
                if (posting.AccountFID == -1)
                    drPosting[TzPostingFilter.accountFID].Value = isDebit
                        ? AccrualAccountFID
                        : DeferralAccountFID;
                
                dtPostings.Rows.Add(drPosting);
            }

            return dtPostings;
        }


        //======================================================
        public static TzCommandError CheckDates(DateTime beginDate, DateTime endDate)
        {
            // Only the date parts are compared, so equal dates with different times pass.
            if (beginDate.Date > endDate.Date)
                return TzCommandError.RECURRENT_TRANSACTION_END_DATE;
            return TzCommandError.OK;
        }
    }
}
