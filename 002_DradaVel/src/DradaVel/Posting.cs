/*
 * Maps a posting row onto the COM IPosting contract, with each property reading or writing one
 * TzPostingFilter column. CalcAmounts holds the only logic. When a VAT code is set, it splits an
 * amount into net and VAT parts through TzFormat and stores them. It then derives the
 * foreign-currency pair from the stored values and ExchangeRate.
 */
using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
    [Guid("6DBC6B31-7E6F-433f-BE53-B7BD6C023B4C"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class Posting : TzDataRow, IPosting
	{
		/// <summary>
		/// Binds the row to the posting table; unlike Transaction and Invoice, this constructor
		/// sets no column.
		/// </summary>
		public Posting() : base(TzTable.Posting){}

		public override string ToString() { return this.Text; }

		#region IPosting Members
		
		/// <summary>
		/// The posting key and the links to its transaction and invoice are Guids, while the other
		/// FIDs are integers.
		/// </summary>
		public Guid		ID			{get{return PKey.GuidValue;}		set{PKey.Value = value;}}
		public Guid		TransactionFID			{get{return this[TzPostingFilter.transactionFID].GuidValue;}		set{this[TzPostingFilter.transactionFID].Value			= value;}}
		public Guid		InvoiceFID			{get{return this[TzPostingFilter.invoiceFID].GuidValue;}			set{this[TzPostingFilter.invoiceFID].Value				= value;}}
		public Int32	AccountFID	{get{return this[TzPostingFilter.accountFID].IntValue;}			set{this[TzPostingFilter.accountFID].Value			= value;}}
		public Int32	ContraAccountFID	{get{return this[TzPostingFilter.contraAccountFID].IntValue;}		set{this[TzPostingFilter.contraAccountFID].Value			= value;}}
		public Int32	VatFID			{get{return this[TzPostingFilter.vatFID].IntValue;}				set{this[TzPostingFilter.vatFID].Value				= value;}}
		public Int32    VatAccountFID    {get{return this[TzPostingFilter.vatAccountFID].IntValue;}		set{this[TzPostingFilter.vatAccountFID].Value			= value;}}
		public Int32	CostCenterFID	{get{return this[TzPostingFilter.costCenterFID].IntValue;}		set{this[TzPostingFilter.costCenterFID].Value			= value;}}
		public Int32	PostingTypeFID	{get{return this[TzPostingFilter.postingTypeFID].IntValue;}		set{this[TzPostingFilter.postingTypeFID].Value		= value;}}
		public Decimal	Amount			{get{return this[TzPostingFilter.amount].DecimalValue;}		set{this[TzPostingFilter.amount].Value				= value;}}
		public Decimal	FcAmount		{get{return this[TzPostingFilter.fcAmount].DecimalValue;}		set{this[TzPostingFilter.fcAmount].Value			= value;}}
		public Decimal	ExchangeRate	{get{return this[TzPostingFilter.exchangeRate].DecimalValue;}	set{this[TzPostingFilter.exchangeRate].Value		= value;}}
		public Decimal	VatAmount		{get{return this[TzPostingFilter.vatAmount].DecimalValue;}		set{this[TzPostingFilter.vatAmount].Value			= value;}}
		public Decimal	VatFcAmount		{get{return this[TzPostingFilter.vatFcAmount].DecimalValue;}	set{this[TzPostingFilter.vatFcAmount].Value		= value;}}
		public Decimal	VatPercent		{get{return this[TzPostingFilter.vatPercent].DecimalValue;}	set{this[TzPostingFilter.vatPercent].Value			= value;}}
		public Decimal	VatQuote		{get{return this[TzPostingFilter.vatQuote].DecimalValue;}		set{this[TzPostingFilter.vatQuote].Value			= value;}}
		public String	Text			{get{return this[TzPostingFilter.text].StringValue;}			set{this[TzPostingFilter.text].Value				= value;}}
		public String	FreeCode		{get{return this[TzPostingFilter.freeCode].StringValue;}		set{this[TzPostingFilter.freeCode].Value			= value;}}
		public Boolean	IsDebit			{get{return this[TzPostingFilter.isDebit].BooleanValue;}		set{this[TzPostingFilter.isDebit].Value			= value;}}
		public Boolean	IsInclusive		{get{return this[TzPostingFilter.isInclusive].BooleanValue;}	set{this[TzPostingFilter.isInclusive].Value		= value;}}
		public Boolean	IsInvisible		{get{return this[TzPostingFilter.isInvisible].BooleanValue;}	set{this[TzPostingFilter.isInvisible].Value		= value;}}
		public Int32	PostingIndex	{get{return this[TzPostingFilter.postingIndex].IntValue;}		set{this[TzPostingFilter.postingIndex].Value		= value;}}

		#endregion IPosting

		/// <summary>
		/// VatFID, VatPercent, VatQuote, IsInclusive and ExchangeRate are read here, so they must
		/// be set before the call. The method overwrites Amount, VatAmount, FcAmount and
		/// VatFcAmount. isRounding is passed through to TzFormat unchanged.
		/// </summary>
		public void CalcAmounts(decimal amount, bool isRounding)
		{
			// Only postings with a VAT code are split; a VatFID of -1 (no code) books the whole
			// amount as net with zero VAT.
			if (VatFID != -1)
			{
				// Both start at 0 and are filled through the ref arguments of CalcVATAmount.
				decimal net = 0;
				decimal vat = 0;
				TzFormat.CalcVATAmount(amount, VatPercent, VatQuote, IsInclusive, isRounding, ref net, ref vat);
				this.Amount = net;
				this.VatAmount = vat;
			}
			else
			{
				this.Amount = amount;
				this.VatAmount = 0;
			}
			// Runs after both branches, so the foreign amounts always follow the local values just
			// stored. For example, with VatFID -1 and amount 100, Amount becomes 100 and VatAmount
			// 0. FcAmount is then CalcFCAmount(100, ExchangeRate, 1) and VatFcAmount is
			// CalcFCAmount(0, ExchangeRate, 1).
			this.FcAmount = TzFormat.CalcFCAmount(this.Amount, this.ExchangeRate, 1);
			this.VatFcAmount = TzFormat.CalcFCAmount(this.VatAmount, this.ExchangeRate, 1);
		}
	}
}
