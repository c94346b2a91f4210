/*
 * Reads fields out of one fixed-width ESR payment record string by their character positions: a
 * reference number, party and invoice numbers, an amount, a date and a total-record flag. The
 * reference number's bounds and the Def values are public static fields, so every record shares
 * them. The party and invoice positions are fixed for each instance by the constructor. Each
 * accessor slices the stored string on demand and caches nothing. Most accessors turn any slicing
 * or parsing failure into an ESRException carrying PAYMENT_INVALID_ESR_FILE.
 */
using System;
using IxtaVik;

namespace IxtaVik.ESR
{
    public class ESRRecord
    {
        

        private string m_RecordString;

        /// <summary>
        /// Inclusive bounds of the reference number: 12 through 38 gives 27 characters, and
        /// InvalidReferenceNum treats the last of them as the check digit. Because these are public
        /// static, changing them moves the span for every record at once.
        /// </summary>
        public static int MinReferenceNumIndex = 12;
        public static int MaxReferenceNumIndex = 38;

        /// <summary>
        /// The amount field starts at 39. It is 10 characters long in an ordinary record and 12 in
        /// a total record, and its last m_decPlase characters are the fractional part. The date's
        /// six digits start at 71.
        /// </summary>
        private readonly static int m_amountIndex = 39;
        private readonly static int m_amountLenght = 10;
        private readonly static int m_totalAmountLenght = 12;
        private readonly static int m_dateIndex = 71;        
        
        private static int m_decPlase = 2;


        /// <summary>
        /// With these defaults the party number covers characters 26 to 31 and the invoice number
        /// covers 32 to 37, both inside the reference number span of 12 to 38.
        /// </summary>
        public static int DefPartyNumIndex = 26;
        public static int DefPartyNumLength = 6;
        public static int DefInvoiceNumIndex = 32;
        public static int DefInvoiceNumLength = 6;

        public static bool DefUseReferenceNum = false;
        public static bool DefUseInvoiceFreeNum = false;
        public static bool DefUsePartyFreeNum = false;

        /// <summary>
        /// The constructor sets these without any range check, so a bad index or length only shows
        /// up as an ESRException when a property reads it.
        /// </summary>
        private int m_partyNumIndex = -1;
        private int m_partyNumLenght = -1;
        private int m_invoiceNumIndex = -1;
        private int m_invoiceNumLenght = -1;

        public ESRRecord(string recordString, int partyNumIndex, int partyNumLenght, int invoiceNumIndex, int invoiceNumLenght)
        {
            m_partyNumIndex = partyNumIndex;
            m_partyNumLenght = partyNumLenght;
            m_invoiceNumIndex = invoiceNumIndex;
            m_invoiceNumLenght = invoiceNumLenght;
            m_RecordString = recordString;
        }

        public string RecordString
        {
            get
            {
                return this.m_RecordString;
            }
        }

        public string ReferenceNum
        {
            get
            {
                try
                {
                    // Fails, and is rethrown as ESRException, when the record is shorter than 39
                    // characters.
                    return m_RecordString.Substring(MinReferenceNumIndex, (MaxReferenceNumIndex - MinReferenceNumIndex) + 1);
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
            }
        }

        public int PartyNum
        {
            get
            {
                try
                {
                    // The slice is parsed as an integer, so leading zeros vanish, and a non-digit
                    // or an overflowing slice ends as ESRException. FreePartyNum returns the same
                    // slice as text.
                    return Convert.ToInt32(m_RecordString.Substring(m_partyNumIndex, m_partyNumLenght));
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
            }
        }

        public int InvoiceNum
        {
            get
            {
                try
                {
                    return Convert.ToInt32(m_RecordString.Substring(m_invoiceNumIndex, m_invoiceNumLenght));
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
            }
        }

        public string FreePartyNum
        {
            get
            {
                try
                {
                    // Same slice as PartyNum, returned as text, so leading zeros and any non-digit
                    // characters are kept.
                    return m_RecordString.Substring(m_partyNumIndex, m_partyNumLenght);
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
            }
        }

        public string FreeInvoiceNum
        {
            get
            {
                try
                {
                    return m_RecordString.Substring(m_invoiceNumIndex, m_invoiceNumLenght);
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
            }
        }

        public decimal Amount 
        {
            get 
            {
                try
                {
                    string intAmount = string.Empty;
                    string fltAmount = string.Empty;

                    // IsTotal is read inside the try, so a record too short for that check also
                    // ends as ESRException here.
                    if (IsTotal)
                    {
                        // A total record uses 12 characters: the first 10 are the integer part and
                        // the last 2 the fraction.
                        intAmount = m_RecordString.Substring(m_amountIndex, m_totalAmountLenght - m_decPlase);
                        fltAmount = m_RecordString.Substring(m_amountIndex + m_totalAmountLenght - m_decPlase, m_decPlase);
                    }
                    else
                    {
                        // An ordinary record uses 10 characters, 8 for the integer part and 2 for
                        // the fraction. For example, the field 0000012345 splits into 00000123 and
                        // 45.
                        intAmount = m_RecordString.Substring(m_amountIndex, m_amountLenght - m_decPlase);
                        fltAmount = m_RecordString.Substring(m_amountIndex + m_amountLenght - m_decPlase, m_decPlase);
                    }

                    // The fraction goes through double and is divided by 10 to the power
                    // m_decPlase, then added to the integer part: 123 and 45 give 123 + 0.45 =
                    // 123.45.
                    return Convert.ToDecimal(intAmount) + Convert.ToDecimal(Convert.ToDouble(fltAmount) / Math.Pow(10, m_decPlase));
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                } 
            } 
        }

        public DateTime Date
        {
            get
            {
                try
                {
                    // Reads six digits as YYMMDD starting at index 71, and the two-digit year is
                    // always placed in 2000 to 2099. An impossible month or day makes the DateTime
                    // constructor throw, which becomes ESRException.
                    DateTime dt = new DateTime(2000 + Convert.ToInt32(m_RecordString.Substring(m_dateIndex, 2)),
                        Convert.ToInt32(m_RecordString.Substring(m_dateIndex + 2, 2)),
                        Convert.ToInt32(m_RecordString.Substring(m_dateIndex + 4, 2)));

                    return dt;
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }                
            }                        
        }

        public bool IsTotal
        {
            get
            {
                // There is no try here, so a record shorter than three characters throws the
                // Substring exception itself rather than ESRException.
                return (m_RecordString.Substring(0, 3) == "999");
            }
        }
        
        public bool InvalidReferenceNum
        {
            get
            {
                bool result;
                try
                {
                    // The first 26 characters of the reference number go to
                    // ESRCheckDigit.GetCheckDigit, and its result is compared with the 27th
                    // character read as a digit; true means they differ. A non-digit last
                    // character throws inside the try and is reported as ESRException.
                    result = (ESRCheckDigit.GetCheckDigit(this.ReferenceNum.Substring(0, this.ReferenceNum.Length - 1))
                            != Convert.ToInt32((this.ReferenceNum[this.ReferenceNum.Length - 1]).ToString()));                    
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
                return result;
            }
            
        }
    }    
}
