/*
 * Reads fixed-width fields one after another from a single record string. A cursor moves forward
 * by each field's length, so callers must ask for fields in the exact order of the record layout.
 * next rejects control and out-of-range characters, maps each character through CONVERSION_TABLE
 * and trims the result. The typed getters build on next to require digits, blanks or a non-empty
 * value, or to parse numbers and yyMMdd dates. They report bad fields as
 * PaymentDataParsingException with the field's start position.
 */
using System;
using System.Runtime.CompilerServices;

namespace IxtaVik.Impl
{
    /// <summary>
    /// A helper class to parse payment data.
    /// </summary>
    public class StringWorker : Constants 
    {
        private string sourceString;
        /// <summary>
        /// Offset of the next unread character. It starts at 0 and is moved only by next.
        /// </summary>
        private int currentPosition;
        
        public StringWorker(string sourceString)
        {
            this.sourceString = sourceString;
        }
        
        private string next(int length)
        {
            // Takes exactly length characters from the cursor. A field that runs past the end of
            // the string makes Substring throw ArgumentOutOfRangeException.
            string src = sourceString.Substring(currentPosition, (currentPosition + length) - currentPosition);
            currentPosition += length;
            
            // check for control characters
            string result = "";
            char[] srcAsCharArray = src.ToCharArray();

            for (int i = 0; i < srcAsCharArray.Length; i++)
            {
                // Only character codes 32 to 255 are accepted, so code minus 32 indexes the table
                // from 0 to 223.
                if ((srcAsCharArray[i] < 32) || (srcAsCharArray[i] > 255))
                {
                    throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "control characters are not permitted");
                }
                result += CONVERSION_TABLE[(srcAsCharArray[i] - 32)];
            }
            
            // Trimming turns an all-space field into an empty string, which the getters treat as a
            // field with no value.
            return result.Trim();
        }
        
        public virtual string getN(int length, bool mustHaveValue)
        {
            string retValue = next(length);

            if (mustHaveValue == true && retValue.Length == 0)
            {
                // currentPosition minus length is the field's start offset, because next has
                // already moved the cursor.
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field at position " + (currentPosition - length) + " must have value specified.");
            }
            
            char[] retValueAsChars = retValue.ToCharArray();
            // The check runs on the trimmed value, so a padded field such as " 42" passes as "42".
            // An empty value passes when mustHaveValue is false.
            for (int i = 0; i < retValueAsChars.Length; i++)
            {
                if (!char.IsDigit(retValueAsChars[i]))
                {
                    throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field [" + retValue + "] at position " + (currentPosition - length) + " must contain digits only");
                }
            }
            
            return retValue;
        }
        
        public virtual string getX(int length, bool mustHaveValue)
        {
            string retValue = next(length);
            if (mustHaveValue == true && retValue.Length == 0)
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field at position " + (currentPosition - length) + " must have value specified.");
            }
            return retValue;
        }
        
        public virtual void getBlanks(int length)
        {
            string retValue = next(length);
            if (retValue.Length != 0)
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "field [" + retValue + "] at position " + (currentPosition - length) + " must contain blank characters.");
            }
        }
        
        public virtual double getDouble(int length)
        {
            string retValue = getX(length, false);
            // This empty check sits outside the try, so an empty field raises a plain
            // FormatException instead of a PaymentDataParsingException.
            if (retValue.Length == 0)
            {
                throw new System.FormatException("Double string is empty");
            }
            try
            {
                return Util.parseDouble(retValue);
            }
            catch (System.FormatException pe)
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "cannot parse double [" + retValue + "] at position " + (currentPosition - length), pe);
            }
        }
        
        public virtual int getInt(int length)
        {
            string retValue = getN(length, false);

            // As in getDouble, an empty field escapes as a plain FormatException. Digits were
            // already checked by getN.
            if (retValue.Length == 0)
            {
                throw new System.FormatException("Int string is empty");
            }
            try
            {
                return System.Int32.Parse(retValue);
            }
            catch (System.FormatException pe)
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "cannot parse int [" + retValue + "] at position " + (currentPosition - length), pe);
            }
        }
        
        public virtual char getChar()
        {
            // PadRight(1) turns an empty (blank) field into a single space, so index 0 always
            // exists.
            return getX(1, false).PadRight(1).ToCharArray()[0];
        }
        
        public virtual DateTime getDate()
        {
            // Reads a six-digit field. Because the empty check is inside the try, an empty date is
            // reported as INVALID_DATE_FORMAT like any parse failure.
            string retValue = getN("yyMMdd".Length, false);
            try
            {
                if (retValue.Length == 0)
                {
                    throw new System.FormatException("Date string is empty");
                }
                return Util.parseDate(retValue);
            }
            catch (System.FormatException pe)
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATE_FORMAT, "cannot parse date at position " + (currentPosition - "yyMMdd".Length), pe);
            }
        }
        
        public virtual string tail()
        {
            // Consumes everything left, so hasNext returns false afterwards.
            return next(sourceString.Length - currentPosition);
        }
        
        public virtual bool hasNext()
        {
            return !(sourceString.Length - currentPosition == 0);
        }
    }
    
}
