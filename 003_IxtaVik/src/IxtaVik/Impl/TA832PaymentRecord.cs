/*
 * Holds the fields specific to a TA 832 payment record on top of the shared PaymentRecord data: a
 * conversion rate and two four-line text blocks, one for the reason for payment and one for bank
 * payment instructions. The properties are plain get/set pairs with no validation. The two
 * is...Empty methods let callers tell whether a whole block carries any text.
 */
using System;
using System.Runtime.CompilerServices;
using IxtaVik;
using IxtaVik.Impl;

namespace IxtaVik.Impl
{
    public class TA832PaymentRecord : PaymentRecord
    {
        /// <summary>
        /// Fixed type tag that identifies this record kind to code working through the
        /// PaymentRecord base type.
        /// </summary>
        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.TA_832;
            }
        }


        /// <summary>
        /// Stored as a double. No range or precision rule is applied here.
        /// </summary>
        private double conversionRate;

        /// <summary>
        /// Each of the four lines is kept separately and may be null. No length limit is enforced
        /// in this class.
        /// </summary>
        private string reasonForPaymentLine1;

        private string reasonForPaymentLine2;

        private string reasonForPaymentLine3;

        private string reasonForPaymentLine4;

        /// <summary>
        /// Same storage rules as the reason lines: four separate lines, each possibly null, with no
        /// length check.
        /// </summary>
        private string bankPaymentInstructionLine1;

        private string bankPaymentInstructionLine2;

        private string bankPaymentInstructionLine3;

        private string bankPaymentInstructionLine4;


        public double ConversionRate
        {
            get { return conversionRate; }
            set { conversionRate = value; }
        }

        public string ReasonForPaymentLine1
        {
            get { return reasonForPaymentLine1; }
            set { reasonForPaymentLine1 = value; }
        }

        public string ReasonForPaymentLine2
        {
            get { return reasonForPaymentLine2; }
            set { reasonForPaymentLine2 = value; }
        }

        public string ReasonForPaymentLine3
        {
            get { return reasonForPaymentLine3; }
            set { reasonForPaymentLine3 = value; }
        }

        public string ReasonForPaymentLine4
        {
            get { return reasonForPaymentLine4; }
            set { reasonForPaymentLine4 = value; }
        }

        public string BankPaymentInstructionLine1
        {
            get { return bankPaymentInstructionLine1; }
            set { bankPaymentInstructionLine1 = value; }
        }

        public string BankPaymentInstructionLine2
        {
            get { return bankPaymentInstructionLine2; }
            set { bankPaymentInstructionLine2 = value; }
        }

        public string BankPaymentInstructionLine3
        {
            get { return bankPaymentInstructionLine3; }
            set { bankPaymentInstructionLine3 = value; }
        }

        public string BankPaymentInstructionLine4
        {
            get { return bankPaymentInstructionLine4; }
            set { bankPaymentInstructionLine4 = value; }
        }

        /// <summary>
        /// Check if ReasonForPayment is empty.
        /// </summary>
        /// <returns>true if all four lines contains empty string.</returns>
        public virtual bool isReasonForPaymentEmpty()
        {
            // Null lines join as empty strings, so four null lines also count as empty. Lines
            // holding only spaces count as empty after Trim.
            return ((reasonForPaymentLine1 + reasonForPaymentLine2 + reasonForPaymentLine3 + reasonForPaymentLine4).Trim().Length == 0);
        }

        /// <summary>
        /// Check if bankPaymentInstructions is empty.
        /// </summary>
        /// <returns>true if all four lines contains empty string.</returns>
        public virtual bool isBankPaymentInstructionEmpty()
        {
            // Same rule as the reason block, applied to the bank instruction lines.
            return ((bankPaymentInstructionLine1 + bankPaymentInstructionLine2 + bankPaymentInstructionLine3 + bankPaymentInstructionLine4).Trim().Length == 0);
        }
    }
}
