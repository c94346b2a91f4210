/*
 * Builds an EZAG payment order as a list of payment records placed between a header record
 * (PaymentRecord00) and a total record (PaymentRecord97), all sharing the order's due date and
 * order number. Add stamps each record with those values and a running transaction number, adds
 * its amount into the per-currency totals on the total record, and copies its account numbers onto
 * both frame records. ToString writes the header, then the records in the order they were added,
 * then the total record.
 */
using System;
using System.Collections;

namespace EZAG
{
    public class EZAGPaymentOrder : CollectionBase
    {
        private PaymentRecord00 m_headerRecord;
        private PaymentRecord97 m_totalRecord;
        private DateTime m_dueDate;
        private string m_orderNum;

        public EZAGPaymentOrder(DateTime dueDate, string orderNum)
        {
            m_dueDate = dueDate;
            m_orderNum = orderNum;

            m_headerRecord = new PaymentRecord00();
            m_headerRecord.DueDate = m_dueDate;
            m_headerRecord.OrderNum = orderNum;

            m_totalRecord = new PaymentRecord97();
            m_totalRecord.DueDate = m_dueDate;
            m_totalRecord.OrderNum = orderNum;
        }

        public DateTime DueDate 
        { 
				get { return m_dueDate; }
        }

        public void Add(PaymentRecord record)
        {
            record.DueDate = m_dueDate;
            record.OrderNum = m_orderNum;
            // Records are numbered from 1 in the order they are added, so the third record added
            // gets "3".
            record.TransactionNum = (List.Count + 1).ToString();

			CurrencyUnit currencyUnit = null;
			foreach (CurrencyUnit unit in m_totalRecord.CurrencyList)
			{
				if (unit.IsoCode == record.Currency)
				{
					currencyUnit = unit;
					break;
				}
			}
			if (currencyUnit == null)
			{
				currencyUnit = new CurrencyUnit();
				currencyUnit.IsoCode = record.Currency;
				m_totalRecord.CurrencyList.Add(currencyUnit);
			}

			// Per-currency totals are stored as strings, so each Add parses them, adds one
			// transaction and the amount, and formats them back.
			currencyUnit.NumberOfTransactions = (Convert.ToUInt64(currencyUnit.NumberOfTransactions) + 1).ToString();
			currencyUnit.Amount = (Convert.ToDecimal(currencyUnit.Amount) + record.Amount).ToString();

			// The total record takes the number after the last record, for example "4" after three
			// records.
			m_totalRecord.TransactionNum = (Convert.ToUInt64(record.TransactionNum) + 1).ToString();

			// Header and total end up with the accounts of the most recently added record, because
			// each Add overwrites the earlier values.
			m_headerRecord.ChargeAccountNum = record.ChargeAccountNum;
			m_headerRecord.DebitAccountNum = record.DebitAccountNum;
            m_totalRecord.ChargeAccountNum = record.ChargeAccountNum;
            m_totalRecord.DebitAccountNum = record.DebitAccountNum;

            List.Add(record); 
        }

		public override string ToString()
		{
			string str = m_headerRecord.ToString();
			foreach (PaymentRecord record in List)
				str += record.ToString();
			return str + m_totalRecord.ToString();
		}
	}
}
