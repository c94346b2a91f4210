/*
 * Parses a payment-slip code line into three digit strings (Amount, ReferenceNum and PartyNum) and
 * derives an amount, a currency code and a combined party key from them. The constructor drops
 * every character except digits and the markers "<", ">" and "+". It then walks the rest from
 * right to left, using the markers as field separators, and checks the check digits through
 * CheckDigits. Any failure throws ESRException. The read-only properties only slice the parsed
 * strings, so they rely on the layout the constructor found. CheckForRefrence wraps construction
 * and turns any exception into an error code.
 */
using System;

namespace IxtaVik.ESR
{
    public class ESRNumber
    {
        /// <summary>
        /// Filled right to left by the constructor; each stays empty when its segment is absent.
        /// </summary>
        public readonly string Amount = string.Empty;
        public readonly string ReferenceNum = string.Empty;
        public readonly string PartyNum = string.Empty;

        /// <summary>
        /// Layout of a "01"/"21" prefixed Amount: value digits start after the 2-character prefix
        /// and span 10 characters, the last 2 of which are decimal places.
        /// </summary>
        readonly int m_amountIndex = 2;
        readonly int m_amountLenght = 10;
        readonly int m_decPlase = 2;
        readonly string m_correctSymbols = "0123456789<>+";
        /// <summary>
        /// Cleared when fewer than 15 accepted characters remain. A short code is then read as a
        /// party number only and must not contain "+".
        /// </summary>
        bool m_isESR = true;

        readonly string m_CHFcode = "CHF";
        readonly string m_EUROcode = "EUR";


        /// <summary>
        /// Construct an ESR object from its numeric string representation.
        /// </summary>
        /// <param name="esrString">The numeric string representation.</param>
        public ESRNumber(string esrString)
        {
            string inString = string.Empty;
            if (esrString.Length == 0)
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }

            // Spaces, "-" and any other character are dropped here, so the markers are the only
            // non-digits left for the parse.
            foreach (char ch in esrString)
            {
                if (m_correctSymbols.IndexOf(ch.ToString()) != -1)
                    inString += ch.ToString();
            }

            if (inString.Length < 1)
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }

            if (inString.Length < 15)
            {
                m_isESR = false;
            }

            // Checks the unfiltered input, because a "+" would otherwise split a short code into
            // party and reference segments.
            if (!m_isESR && esrString.IndexOf("+") != -1)
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }

            esrString = inString;

            // prevSymbol is the parse state: "+" collects PartyNum, ">" collects ReferenceNum, "<"
            // collects Amount, and "EOS" means the amount's opening "<" has been passed. A
            // trailing ">" marks a line that ends with the party number. A long code without it
            // starts directly in the reference segment, and a short one stays in the party
            // segment.
            string prevSymbol = "+";
            if (esrString[esrString.Length - 1].ToString() == ">")
            {
                esrString = esrString.Substring(0, esrString.Length - 1);
            }
            else if (m_isESR)
            {
                prevSymbol = ">";
            }

            // Trace for "123>4567890123+456>": the trailing ">" is removed, "456" becomes
            // PartyNum, "+" switches state, "4567890123" becomes ReferenceNum, ">" switches, and
            // "123" becomes Amount. A "<" ends the amount, and any character left of it reaches
            // default and throws.
            for (int index = esrString.Length - 1; index >= 0; index--)
            {
                
                switch (prevSymbol)
                {
                    case "+":
                        if (esrString[index].ToString() != "+")
                        {
                            PartyNum = PartyNum.Insert(0, esrString[index].ToString());
                        }
                        else
                        {
                            prevSymbol = ">";
                        }
                        break;
                    case ">":
                        if (esrString[index].ToString() != ">")
                        {
                            ReferenceNum = ReferenceNum.Insert(0, esrString[index].ToString());
                        }
                        else
                        {
                            prevSymbol = "<";
                        }

                        break;
                    case "-":
                    case "<":
                        if (esrString[index].ToString() != "<"
                            && esrString[index].ToString() != "-")
                        {
                            Amount = Amount.Insert(0, esrString[index].ToString());
                        }
                        else
                        {
                            prevSymbol = "EOS";
                        }

                        break;


                    default:
                        throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                }
            }

            // Runs only after all three fields are filled, because the checks chosen depend on the
            // reference length.
            if (!CheckDigits())
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }
        }

        /// <summary>
        /// Get a amount.
        /// </summary>
        public decimal DecimalAmount
        {
            get
            {
                if (Amount != string.Empty)
                {
                    // Example: Amount "0100000123456" gives integer digits "00000123" (positions 2
                    // to 9) and cents "45" (positions 10 and 11), so 123.45; the final "6" is not
                    // read.
                    if (Amount.Substring(0, 2) == "01" || Amount.Substring(0, 2) == "21")
                    {
                        string convert1 = Amount.Substring(m_amountIndex, m_amountLenght - m_decPlase);
                        string convert2 = Amount.Substring(m_amountIndex + m_amountLenght - m_decPlase, m_decPlase);

                        // The cents are divided as a double by 10^2 before conversion, so "45"
                        // adds 0.45.
                        return Convert.ToDecimal(convert1) + Convert.ToDecimal(Convert.ToDouble(convert2) / Math.Pow(10, m_decPlase));
                    }
                    else if (ReferenceNum.Length == (int)ESRNumberType.ESR15)
                    {
                        string convert1 = Amount.Substring(Amount.Length - 9, 9 - m_decPlase);
                        string convert2 = Amount.Substring(Amount.Length - m_decPlase, m_decPlase);

                        return Convert.ToDecimal(convert1) + Convert.ToDecimal(Convert.ToDouble(convert2) / Math.Pow(10, m_decPlase));
                    }
                }

                // An empty Amount or any other layout yields 0.
                return 0;
            }
        }

        /// <summary>
        /// Get a currency code.
        /// </summary>
        public string CurrencyCode
        {
            get
            {
                if (Amount != string.Empty)
                {
                    // EUR is tested before CHF. Prefixes "21" and "319" give EUR, "01" gives CHF,
                    // and anything else gives an empty code.
                    if (Amount.Substring(0, 2) == "21" || Amount.Substring(0, 3) == "319")
                    {
                        return m_EUROcode;
                    }
                }

                if (Amount != string.Empty && Amount.Substring(0, 2) == "01")
                {
                    return m_CHFcode;
                }


                return string.Empty;
            }
        }

        /// <summary>
        /// Construct a new party num from first 6 digit of a refernce number.
        /// </summary>
        public string UniquePartyNum
        {
            get
            {
                if (ReferenceNum == string.Empty || PartyNum == string.Empty)
                    return string.Empty;

                // Needs a ReferenceNum of at least 6 characters.
                return PartyNum + ReferenceNum.Substring(0, 6);
            }
        }

        /// <summary>
        /// Picks the checks by reading the length of ReferenceNum as an ESRNumberType. ESR15
        /// references pass with no check. ESR16 and ESR27 require the last digit of every non-empty
        /// field to equal ESRCheckDigit.GetCheckDigit of the digits before it. Any other length
        /// passes only for a short code whose party number carries a valid check digit.
        /// </summary>
        bool CheckDigits()
        {
            switch ((ESRNumberType)ReferenceNum.Length)
            {
                case ESRNumberType.ESR15:
                    break;
                case ESRNumberType.ESR16:
                case ESRNumberType.ESR27:
                    if (ReferenceNum != string.Empty)
                    {
                        char checkDigit = ReferenceNum[ReferenceNum.Length - 1];
                        if (Convert.ToInt32(checkDigit.ToString()) !=
                            ESRCheckDigit.GetCheckDigit(
                            ReferenceNum.Substring(0, ReferenceNum.Length - 1)))
                            return false;

                    }

                    if (Amount != string.Empty)
                    {
                        char checkDigit = Amount[Amount.Length - 1];
                        if (Convert.ToInt32(checkDigit.ToString()) !=
                            ESRCheckDigit.GetCheckDigit(
                            Amount.Substring(0, Amount.Length - 1)))
                            return false;
                    }

                    if (PartyNum != string.Empty)
                    {
                        char checkDigit = PartyNum[PartyNum.Length - 1];
                        if (Convert.ToInt32(checkDigit.ToString()) !=
                             ESRCheckDigit.GetCheckDigit(
                             PartyNum.Substring(0, PartyNum.Length - 1)))
                            return false;
                    }

                    break;
                default:
                    {
                        // A full-length code with an unrecognised reference length is rejected.
                        if (m_isESR) return false;

                        if (PartyNum == string.Empty)
                            return false;

                        if (Convert.ToInt32(PartyNum[PartyNum.Length - 1].ToString()) !=
                             ESRCheckDigit.GetCheckDigit(
                             PartyNum.Substring(0, PartyNum.Length - 1)))
                            return false;
 
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Checks a string on a reference num.
        /// </summary>
        /// <param name="strPayslipCode">Input string.</param>
        /// <param name="isReferenceNum">If it contains the reference num.</param>
        /// <param name="strReference">Output reference num.</param>
        /// <returns>Checker results.</returns>
        public static TzCommandError CheckForRefrence(
            string strPayslipCode,
            out bool isReferenceNum,
            out string strReference)
        {
            // Both outputs are set first so every return path leaves them defined.
            isReferenceNum = false;
            strReference = string.Empty;
            strPayslipCode = strPayslipCode.Trim();

            if (strPayslipCode.Length == 0)
            {
                return TzCommandError.ESR_INVALID_REFERENCE_NUM;
            }

            // A leading "-" leaves isReferenceNum false. The constructor filters "-" out, so the
            // rest is still parsed.
            if (strPayslipCode[0].ToString() != "-")
            {
                isReferenceNum = true;
            }

            // Any exception from parsing, including a failed check digit, becomes
            // ESR_INVALID_REFERENCE_NUM, and strReference stays empty.
            try
            {
                ESRNumber num = new ESRNumber(strPayslipCode);
                strReference = num.ReferenceNum;
            }
            catch
            {
                return TzCommandError.ESR_INVALID_REFERENCE_NUM;
            }

            return TzCommandError.OK;
        }
    }
}
