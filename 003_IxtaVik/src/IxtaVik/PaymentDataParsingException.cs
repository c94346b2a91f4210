/*
 * Exception for payment data parsing failures that carries an ERROR_CODE and builds its message
 * from a fixed text table indexed by that code. Each constructor stores the code and passes the
 * table text to Exception, optionally followed by "; " and a caller description, and optionally
 * with an inner cause.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// exception hierarchy depends directly on the possible cases of file form invalidity
    /// </summary>
    public class PaymentDataParsingException : Exception
    {
        /// <summary>
        /// Values run from 0 to 15 in declaration order and double as indexes into ERROR_MESSAGES,
        /// so a new code needs its text at the same position in that array.
        /// </summary>
        public enum ERROR_CODE
        {
            EOF = 0,
            IO,
            INVALID_DATA_FILE,
            TOO_MUCH_RECORDS,
            INVALID_RECORD_FORMAT,
            INVALID_DATE_FORMAT,
            INVALID_SEQUENCE_NUMBER_FORMAT,
            INVALID_RECORDS_ORDER,
            INVALID_TRANSACTION_TYPE,
            INVALID_PAYMENT_TYPE,
            INVALID_PROCESSING_FLAG,
            INVALID_TRANSACTION_NUMBER,
            INVALID_ACCOUNT_NUMBER,
            INVALID_AMOUNT,
            INVALID_ESR,
            INVALID_FIELD_FORMAT
        };

        /// <summary>
        /// Sixteen texts, one per ERROR_CODE in the same order; for example INVALID_AMOUNT (13)
        /// maps to "Invalid amount".
        /// </summary>
        private static string[] ERROR_MESSAGES = 
            { "Unexpected end-of-file reached", "Error reading data file",
                "Invalid data file", "Too much records in a data file",
                "Invalid record format", "Invalid date format",
                "Invalid entry sequence number format", "Invalid records order", "Invalid transaction type",
                "Invalid payment type", "Invalid processing flag", "Invalid transaction number",
                "Invalid account number", "Invalid amount", "Invalid ESR", "Invalid field format" };

        private ERROR_CODE errorCode;
        public ERROR_CODE ErrorCode
        {
            get { return errorCode; }
        }

        public static string getErrorMessageByCode(ERROR_CODE errorCode)
        {
            // A value cast outside 0..15 has no entry, so the array index throws
            // IndexOutOfRangeException.
            return ERROR_MESSAGES[(int)errorCode];
        }

        public PaymentDataParsingException(ERROR_CODE errorCode) 
            : base(getErrorMessageByCode(errorCode))
        {
            this.errorCode = errorCode;
        }

        public PaymentDataParsingException(ERROR_CODE errorCode, Exception cause)
            : base(getErrorMessageByCode(errorCode), cause)
        {
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Message example: code INVALID_ESR with description "x" gives "Invalid ESR; x".
        /// </summary>
        public PaymentDataParsingException(ERROR_CODE errorCode, string description)
            : base(getErrorMessageByCode(errorCode) + "; " + description)
        {
            this.errorCode = errorCode;
        }

        public PaymentDataParsingException(ERROR_CODE errorCode, string description, Exception cause)
            : base(getErrorMessageByCode(errorCode) + "; " + description, cause)
        {
            this.errorCode = errorCode;
        }
    }
}
