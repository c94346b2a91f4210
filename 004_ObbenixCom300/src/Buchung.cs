/*
 * Carries one posting between COM clients and Mandant. Buchung_LesenRel fills it from a stored
 * posting, and Buchung_Neu reads it to build a new posting. Money and VAT values are doubles here
 * but decimals in the library, so every transfer casts, and a write rounds amounts to two places.
 * Valid is only set on read, and IBuchung is the contract COM clients see.
 */
using System;
using System.Runtime.InteropServices;

using DradaVel;

namespace ObbenixCom300
{
    [ComVisible(true)]
    public class Buchung : IBuchung
    {
        private bool _Valid;
        private int _AccountFID;
        /// <summary>
        /// On write this is converted to decimal and rounded half to even to two places, so 0.125
        /// is posted as 0.12 and 0.135 as 0.14.
        /// </summary>
        private double _Amount;
        /// <summary>
        /// Filled on read, but Buchung_Neu does not copy it into the new posting.
        /// </summary>
        private int _ContraAccountFID;
        private int _CostCenterFID;
        /// <summary>
        /// ExchangeRate, FreeCode, ID, InvoiceFID and IsInvisible are only filled on read;
        /// Buchung_Neu does not take them over.
        /// </summary>
        private double _ExchangeRate;
        private double _FcAmount;
        private string _FreeCode;
        private Guid _ID;
        private Guid _InvoiceFID;
        private bool _IsDebit;
        private bool _IsInclusive;
        private bool _IsInvisible;
        /// <summary>
        /// Copied in both directions unchanged.
        /// </summary>
        private int _PostingIndex;
        private int _PostingType;
        private int _PostingTypeFID;
        private string _Text;
        /// <summary>
        /// On read this is the posting's own value; on write Buchung_Neu ignores it and uses the
        /// current voucher's ID.
        /// </summary>
        private Guid _TransactionFID;
        private int _VatAccountFID;
        /// <summary>
        /// Rounded to two places on write, the same way as Amount.
        /// </summary>
        private double _VatAmount;
        /// <summary>
        /// On write, a value above 0 is the switch that copies all six VAT fields; 0 or below
        /// leaves them at the posting's defaults, even when VAT amounts are set.
        /// </summary>
        private int _VatFID;
        private double _VatFcAmount;
        private double _VatPercent;
        private double _VatQuote;

        /// <summary>
        /// Set only by Buchung_LesenRel; Buchung_Neu never reads it.
        /// </summary>
        public bool Valid
        {
            get { return _Valid; }
            set { _Valid = value; }
        }
        public int AccountFID
        {
            get { return _AccountFID; }
            set { _AccountFID = value; }
        }
        public double Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public int ContraAccountFID
        {
            get { return _ContraAccountFID; }
            set { _ContraAccountFID = value; }
        }
        public int CostCenterFID
        {
            get { return _CostCenterFID; }
            set { _CostCenterFID = value; }
        }
        public double ExchangeRate
        {
            get { return _ExchangeRate; }
            set { _ExchangeRate = value; }
        }
        public double FcAmount
        {
            get { return _FcAmount; }
            set { _FcAmount = value; }
        }
        public string FreeCode
        {
            get { return _FreeCode; }
            set { _FreeCode = value; }
        }
        public Guid ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public Guid InvoiceFID
        {
            get { return _InvoiceFID; }
            set { _InvoiceFID = value; }
        }
        public bool IsDebit
        {
            get { return _IsDebit; }
            set { _IsDebit = value; }
        }
        public bool IsInclusive
        {
            get { return _IsInclusive; }
            set { _IsInclusive = value; }
        }
        public bool IsInvisible
        {
            get { return _IsInvisible; }
            set { _IsInvisible = value; }
        }
        public int PostingIndex
        {
            get { return _PostingIndex; }
            set { _PostingIndex = value; }
        }
        public int PostingType
        {
            get { return _PostingType; }
            set { _PostingType = value; }
        }
        public int PostingTypeFID
        {
            get { return _PostingTypeFID; }
            set { _PostingTypeFID = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public Guid TransactionFID
        {
            get { return _TransactionFID; }
            set { _TransactionFID = value; }
        }
        public int VatAccountFID
        {
            get { return _VatAccountFID; }
            set { _VatAccountFID = value; }
        }
        public double VatAmount
        {
            get { return _VatAmount; }
            set { _VatAmount = value; }
        }
        public int VatFID
        {
            get { return _VatFID; }
            set { _VatFID = value; }
        }
        public double VatFcAmount
        {
            get { return _VatFcAmount; }
            set { _VatFcAmount = value; }
        }
        public double VatPercent
        {
            get { return _VatPercent; }
            set { _VatPercent = value; }
        }
        public double VatQuote
        {
            get { return _VatQuote; }
            set { _VatQuote = value; }
        }
    }

    /// <summary>
    /// COM contract for Buchung, identified to clients by its fixed Guid.
    /// </summary>
    [Guid("0F677917-9A60-45a8-881F-0CAF914E075A")]
    [ComVisible(true)]
    public interface IBuchung
    {
        bool Valid
        {
            get;
            set;
        }
        int AccountFID
        {
            get;
            set;
        }
        double Amount
        {
            get;
            set;
        }
        int ContraAccountFID
        {
            get;
            set;
        }
        int CostCenterFID
        {
            get;
            set;
        }
        double ExchangeRate
        {
            get;
            set;
        }
        double FcAmount
        {
            get;
            set;
        }
        string FreeCode
        {
            get;
            set;
        }
        Guid ID
        {
            get;
            set;
        }
        Guid InvoiceFID
        {
            get;
            set;
        }
        bool IsDebit
        {
            get;
            set;
        }
        bool IsInclusive
        {
            get;
            set;
        }
        bool IsInvisible
        {
            get;
            set;
        }
        int PostingIndex
        {
            get;
            set;
        }
        int PostingType
        {
            get;
            set;
        }
        int PostingTypeFID
        {
            get;
            set;
        }
        string Text
        {
            get;
            set;
        }
        Guid TransactionFID
        {
            get;
            set;
        }
        int VatAccountFID
        {
            get;
            set;
        }
        double VatAmount
        {
            get;
            set;
        }
        int VatFID
        {
            get;
            set;
        }
        double VatFcAmount
        {
            get;
            set;
        }
        double VatPercent
        {
            get;
            set;
        }
        double VatQuote
        {
            get;
            set;
        }
    }
}
