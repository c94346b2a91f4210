/*
 * Parses a printed payslip code line and classifies it as ESR, RoterESPost or RoterESBank, filling
 * the account number, bank number and payslip code that the read-only properties expose. All the
 * work happens in Parse, called from the constructor, so a reader exists only for an accepted
 * code. Rejected input throws ESRException with ESR_INVALID_PAYSLIP_CODE.
 */
using System;
using System.Collections.Generic;


namespace IxtaVik.ESR
{
    public class PayslipReader
    {
        readonly string m_correctSymbols = "0123456789<>+";

        private string payslip = string.Empty;

        private TzPaymentType paymentType;
        private string payslipCode = string.Empty;
        private string bankAccountNum = string.Empty;
        private string bankNum = string.Empty;    
        
        public TzPaymentType PaymentType
        {
            get { return paymentType; }
        }

        public string BankNum
        {
            get { return bankNum; }
        }

        public string BankAccountNum
        {
            get { return bankAccountNum; }
        }

        public string PayslipCode
        {
            get { return payslipCode; }
        }

        /// <summary>
        /// Reads the payslip code and determines its type.
        /// </summary>
        /// <exception cref="ESRException">If the payslip code is invalid.</exception>
        /// <param name="payslip">The payslip to read.</param>
        public PayslipReader(string payslip)
        {
            this.payslip = payslip.Trim();
            Parse();
        }

        void Parse()
        {
            // The trimmed text, with its inner spaces and any leading '-', is kept for ESRNumber,
            // while the copy in payslip is stripped and then consumed.
            string originalPayslip = payslip;
            payslip = payslip.Replace(" ", "");
            
            if (payslip == string.Empty)
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }

            if (payslip[0] == '-')
            {
                payslip = payslip.Remove(0, 1);
            }

            // Requiring a final '>' ensures the split loop below consumes every character and
            // leaves no unterminated segment.
            if (payslip[payslip.Length - 1] != '>')
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }

            foreach (char ch in payslip)
            {
                if (m_correctSymbols.IndexOf(ch.ToString()) == -1)
                {
                    throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                }
            }


            // Splits at each '>' or '+' and records which one ended each segment; '<' is allowed
            // but does not split. Example: "01>12345+0123>" gives "01", "12345" and "0123" with
            // flags false, true, false.
            List<string> strings = new List<string>();
            List<bool> isPlus = new List<bool>();
            while (payslip.IndexOf('>') != -1 || payslip.IndexOf('+') != -1)
            {
                int posPlus = payslip.IndexOf('+');
                int posMinus = payslip.IndexOf('>');

                // Math.Min gives -1 when only one delimiter remains, so Math.Max then picks the
                // one present; otherwise the earlier delimiter wins.
                int pos = Math.Min(posPlus, posMinus) == -1 ?
                    Math.Max(posPlus, posMinus) : Math.Min(posPlus, posMinus);
 
                string temp = payslip.Substring(0, pos);
                strings.Add(temp);
                isPlus.Add(pos == posPlus);
                payslip = payslip.Remove(0, pos + 1);

            }

            // Three segments ending '>', '+', '>' mean ESR, and the middle segment needs at least
            // six characters.
            if (strings.Count == 3
                && isPlus[0] == false
                && isPlus[1] == true
                && isPlus[2] == false)
            {
                if (strings[1].Length < 6)
                {
                    throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                }

                bankAccountNum = strings[2];
                payslipCode = strings[2] + strings[1].Substring(0, 6);

                ESRNumber esr = new ESRNumber(originalPayslip);
                // The code comes from ESRNumber, which prefers UniquePartyNum, then PartyNum, and
                // falls back to ReferenceNum when both are empty.
                payslipCode = esr.UniquePartyNum != string.Empty ? esr.UniquePartyNum : esr.PartyNum;

                if (payslipCode == string.Empty)
                {
                    payslipCode = esr.ReferenceNum;
                }

                paymentType = TzPaymentType.ESR;
                return; 
            }
            else if (strings.Count == 1
                && isPlus[0] == false)
            {
                // A single segment ending '>' is a RoterESPost code, used whole as both account
                // number and code.
                bankAccountNum = strings[0];
                payslipCode = strings[0];
                paymentType = TzPaymentType.RoterESPost;
                return; 
            }
            else if (strings.Count == 2
                && isPlus[0] == true
                && isPlus[1] == false)
            {
                // Two segments ending '+', '>' mean RoterESBank. At least seven characters are
                // needed so that Substring(2, 5) stays in range.
                if (strings[1].Length < 7)
                {
                    throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                }

                payslipCode = strings[1];
                paymentType = TzPaymentType.RoterESBank;

                // The bank number is characters 2 to 6 with leading zeros removed. Example:
                // "0100123" gives "00123", then "123"; all zeros give an empty string.
                bankNum = payslipCode.Substring(2, 5);
                while (bankNum.Length > 0)
                {
                    if (bankNum[0] == '0')
                    {
                        bankNum = bankNum.Remove(0, 1);
                    }
                    else
                    {
                        return;
                    }
                }

                return;
            }

            // Any other segment pattern, such as "12+34+56>", is rejected.
            throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
        }
    }
}
