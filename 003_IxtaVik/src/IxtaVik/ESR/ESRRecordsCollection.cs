/*
 * Parses a fixed-width ESR text into ESRRecord objects and exposes lists of their fields. The
 * constructor stores the field positions, then GenerateRecords splits the text into 128-character
 * chunks, builds a record from each chunk with those positions, and checks the running amount
 * against the first total record it meets. Any failure other than an ESRException is reported as
 * PAYMENT_INVALID_ESR_FILE. SaveFile writes the kept records back out, one per line.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;


namespace IxtaVik.ESR
{
    public class ESRRecordsCollection : CollectionBase
    {
        public const int recordLenght = 128;

        int m_partyNumIndex;
        int m_partyNumLenght;

        int m_invoiceNumIndex;
        int m_invoiceNumLenght;

        string m_RecordString;

        /// <summary>
        /// The four index and length values are passed unchanged to every ESRRecord, so they are
        /// assigned before GenerateRecords runs.
        /// </summary>
        public ESRRecordsCollection(
            string recordString,
            int partyNumIndex,
            int partyNumLenght,
            int invoiceNumIndex,
            int invoiceNumLenght)
        {
            m_partyNumIndex = partyNumIndex;
            m_partyNumLenght = partyNumLenght;
            m_invoiceNumIndex = invoiceNumIndex;
            m_invoiceNumLenght = invoiceNumLenght;
            m_RecordString = recordString;

            try
            {
                GenerateRecords();
            }
            catch (ESRException)
            {
                // ESRExceptions, such as a total mismatch, pass through with their own error
                // instead of being replaced by the generic file error.
                throw;
            }
            catch 
            {
                throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
            }
        }

        public ESRRecord this[int index]
        {
            get { return (ESRRecord)this.List[index]; }
        }

        void GenerateRecords()
        {
            List.Clear();

            string[] records = Split(m_RecordString);

            decimal tempTotalValue = 0;

            foreach (string recordString in records)
            {
                ESRRecord record = new ESRRecord(recordString, m_partyNumIndex, m_partyNumLenght, m_invoiceNumIndex, m_invoiceNumLenght);
                // Amounts of ordinary records are summed. A total record ends parsing, so neither
                // it nor any chunk after it is added to the list. Text with no total record keeps
                // all chunks and is never checked.
                if (!record.IsTotal)
                {
                    tempTotalValue += record.Amount;
                }
                else 
                {
                    // Example: records of 10.00 and 5.50 need a total of 15.50, otherwise parsing
                    // fails with PAYMENT_INVALID_ESR_TOTAL_AMOUNT.
                    if (tempTotalValue != record.Amount)
                        throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_TOTAL_AMOUNT);
                    else
                        break;
                }

                List.Add(record);
            }
        }

        /// <summary>
        /// Cuts the text into consecutive 128-character pieces and counts line breaks as ordinary
        /// characters, so the last piece may be shorter. Example: 300 characters give pieces of
        /// 128, 128 and 44. Empty input gives one empty piece.
        /// </summary>
        private string[] Split(string inputString)
        {
            List<string> records = new List<string>();
            records.Add(string.Empty);

            foreach (char ch in inputString)
            {
                if (records[records.Count - 1].Length == recordLenght)
                    records.Add(string.Empty);

                records[records.Count - 1] += ch;
            }

            return records.ToArray(); 
        }

        /// <summary>
        /// Like the other list getters, this returns a new ArrayList in list order and skips
        /// records marked IsTotal.
        /// </summary>
        public IList GetReferenceNumList()
        {
            IList list = new ArrayList();

            foreach (ESRRecord record in List)
            {
                if (!record.IsTotal)
                {
                    list.Add(record.ReferenceNum);
                }
            }


            return list;
        }

        public IList GetInvoceNumList()
        {
            IList list = new ArrayList();

            foreach (ESRRecord record in List)
            {
                if (!record.IsTotal)
                {
                    list.Add(record.InvoiceNum);
                }
            }


            return list;
        }

        public IList GetInvoceFreeNumList()
        {
            IList list = new ArrayList();

            foreach (ESRRecord record in List)
            {
                if (!record.IsTotal)
                {
                    list.Add(record.FreeInvoiceNum);
                }
            }


            return list;
        }

        public IList GetFreePartyNumList()
        {
            IList list = new ArrayList();

            foreach (ESRRecord record in List)
            {
                if (!record.IsTotal)
                {
                    list.Add(record.FreePartyNum);
                }
            }

            return list;
        }

        public IList GetPartyNumList()
        {
            IList list = new ArrayList();

            foreach (ESRRecord record in List)
            {
                if (!record.IsTotal)
                {
                    list.Add(record.PartyNum);
                }
            }

            return list;
        }

        public void SaveFile(string filePath)
        {
            string records = string.Empty;

            foreach (ESRRecord record in List)
            {
                // Each record ends with "\n", so a non-empty collection yields a trailing newline
                // and an empty one writes an empty file.
                records += record.RecordString + "\n";
            }

            try
            {
                File.WriteAllText(filePath, records);
            }
            catch 
            {
                throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
            }
        }
        

        
    }

}
