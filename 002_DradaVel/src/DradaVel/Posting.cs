using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
    /// <summary>
    /// COM class for one posting line of a transaction, with base and foreign-currency amounts for
    /// both net and VAT.
    /// </summary>
    [Guid("6DBC6B31-7E6F-433f-BE53-B7BD6C023B4C"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class Posting : TzDataRow, IPosting
	{
		public Posting() : base(TzTable.Posting){}

		public override string ToString() { return this.Text; }

		#region IPosting Members
		
		public Guid		ID			{get{return PKey.GuidValue;}		set{PKey.Value = value;}}
		public Guid		TransactionFID			{get{return this[TzPostingFilter.Transaction].GuidValue;}		set{this[TzPostingFilter.Transaction].Value			= value;}}
		public Guid		InvoiceFID			{get{return this[TzPostingFilter.Invoice].GuidValue;}			set{this[TzPostingFilter.Invoice].Value				= value;}}
		public Int32	AccountFID	{get{return this[TzPostingFilter.Account].IntValue;}			set{this[TzPostingFilter.Account].Value			= value;}}
		public Int32	ContraAccountFID	{get{return this[TzPostingFilter.ContraAccount].IntValue;}		set{this[TzPostingFilter.ContraAccount].Value			= value;}}
		public Int32	VatFID			{get{return this[TzPostingFilter.VAT].IntValue;}				set{this[TzPostingFilter.VAT].Value				= value;}}
		public Int32    VatAccountFID    {get{return this[TzPostingFilter.VatAccount].IntValue;}		set{this[TzPostingFilter.VatAccount].Value			= value;}}
		public Int32	CostCenterFID	{get{return this[TzPostingFilter.CostCenter].IntValue;}		set{this[TzPostingFilter.CostCenter].Value			= value;}}
		public Int32	PostingTypeFID	{get{return this[TzPostingFilter.PostingType].IntValue;}		set{this[TzPostingFilter.PostingType].Value		= value;}}
		public Decimal	Amount			{get{return this[TzPostingFilter.Amount].DecimalValue;}		set{this[TzPostingFilter.Amount].Value				= value;}}
		public Decimal	FcAmount		{get{return this[TzPostingFilter.FcAmount].DecimalValue;}		set{this[TzPostingFilter.FcAmount].Value			= value;}}
		public Decimal	ExchangeRate	{get{return this[TzPostingFilter.ExchangeRate].DecimalValue;}	set{this[TzPostingFilter.ExchangeRate].Value		= value;}}
		public Decimal	VatAmount		{get{return this[TzPostingFilter.VatAmount].DecimalValue;}		set{this[TzPostingFilter.VatAmount].Value			= value;}}
		public Decimal	VatFcAmount		{get{return this[TzPostingFilter.VatFcAmount].DecimalValue;}	set{this[TzPostingFilter.VatFcAmount].Value		= value;}}
		public Decimal	VatPercent		{get{return this[TzPostingFilter.VatPercent].DecimalValue;}	set{this[TzPostingFilter.VatPercent].Value			= value;}}
		public Decimal	VatQuote		{get{return this[TzPostingFilter.VatQuote].DecimalValue;}		set{this[TzPostingFilter.VatQuote].Value			= value;}}
		public String	Text			{get{return this[TzPostingFilter.Text].StringValue;}			set{this[TzPostingFilter.Text].Value				= value;}}
		public String	FreeCode		{get{return this[TzPostingFilter.FreeCode].StringValue;}		set{this[TzPostingFilter.FreeCode].Value			= value;}}
		public Boolean	IsDebit			{get{return this[TzPostingFilter.IsDebit].BooleanValue;}		set{this[TzPostingFilter.IsDebit].Value			= value;}}
		public Boolean	IsInclusive		{get{return this[TzPostingFilter.IsInclusive].BooleanValue;}	set{this[TzPostingFilter.IsInclusive].Value		= value;}}
		public Boolean	IsInvisible		{get{return this[TzPostingFilter.IsInvisible].BooleanValue;}	set{this[TzPostingFilter.IsInvisible].Value		= value;}}
		public Int32	PostingIndex	{get{return this[TzPostingFilter.PostingIndex].IntValue;}		set{this[TzPostingFilter.PostingIndex].Value		= value;}}

		#endregion IPosting

		/// <summary>
		/// Splits a gross or net entry amount into net and VAT, then derives both foreign-currency
		/// amounts from the stored exchange rate.
		/// </summary>
		public void CalcAmounts(decimal amount, bool isRounding)
		{
			// Only postings with a VAT type are split; without one the whole amount is booked as
			// net with zero VAT.
			if (VatFID != (int)TzVatType.NotDefined)
			{
				decimal net = 0;
				decimal vat = 0;
				// VatPercent, VatQuote, IsInclusive and ExchangeRate must be set before this call,
				// because they are read from the row here.
				TzFormat.CalcVATAmount(amount, VatPercent, VatQuote, IsInclusive, isRounding, ref net, ref vat);
				this.Amount = net;
				this.VatAmount = vat;
			}
			else
			{
				this.Amount = amount;
				this.VatAmount = 0;
			}
			// Foreign-currency amounts are computed from the already split base amounts, so net
			// and VAT each convert separately.
			this.FcAmount = TzFormat.CalcFCAmount(this.Amount, this.ExchangeRate, 1);
			this.VatFcAmount = TzFormat.CalcFCAmount(this.VatAmount, this.ExchangeRate, 1);
		}
	}
}
