using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using System.Windows.Forms;
using Obbenix.Utilities;
using ObbenixApi.Utility;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// COM class for a supplier invoice; it owns one transaction that carries its postings.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("07E6C922-E49A-434c-A129-BA95C6AE8079")]
	public class Invoice : TzDataRow, IInvoice
	{
		/// <summary>
		/// The embedded transaction is marked as a payable as soon as the invoice exists, replacing
		/// the journal type set by the transaction constructor.
		/// </summary>
		public Invoice() : base(TzTable.Invoice){transaction[TzTransactionFilter.TransactionType].Value = (int)TzTransactionType.Payable;}
		public override void Reset()
		{
			base.Reset ();
			// The owned transaction is reset too, so a reused invoice does not keep the previous
			// invoice's postings.
			this.TransactionRow.Reset();
		}
		public Transaction			TransactionRow		{get{return transaction;}}
		/// <summary>
		/// Created with the invoice and never replaced in the code shown, so TransactionRow and
		/// Transaction always return the same object.
		/// </summary>
		internal Transaction transaction = new Transaction();

		public override string ToString()
		{
			// With an empty text the result still ends with the separator.
			return this.InvoiceNum + " - " + this.Text;
		}

		#region IInvoice Members

		public Guid		ID				{get{return PKey.GuidValue;}		set{PKey.Value = value;}}
		public Int32	AuthorizerFID	{get{return this[TzInvoiceFilter.Authorizer].IntValue;}		set{this[TzInvoiceFilter.Authorizer].Value		= value;}}
		public Int32	PartyFID		{get{return this[TzInvoiceFilter.Party].IntValue;}				set{this[TzInvoiceFilter.Party].Value			= value;}}
		public Int32	PayMethodFID	{get{return this[TzInvoiceFilter.PayMethod].IntValue;}			set{this[TzInvoiceFilter.PayMethod].Value		= value;}}
		public Int32	PayTermFID		{get{return this[TzInvoiceFilter.PayTerm].IntValue;}			set{this[TzInvoiceFilter.PayTerm].Value			= value;}}
		public Int32	VatFID			{get{return this[TzInvoiceFilter.VAT].IntValue;}				set{this[TzInvoiceFilter.VAT].Value				= value;}}
		public Int32	PersonRoleFID	{get{return this[TzInvoiceFilter.PersonRole].IntValue;}		set{this[TzInvoiceFilter.PersonRole].Value		= value;}}
		public DateTime	InvoiceDate		{get{return this[TzInvoiceFilter.InvoiceDate].DateValue;}		set{this[TzInvoiceFilter.InvoiceDate].Value		= value;}}
		public DateTime	DueDate			{get{return this[TzInvoiceFilter.DueDate].DateValue;}			set{this[TzInvoiceFilter.DueDate].Value			= value;}}
		public DateTime	ModifyDate		{get{return this[TzInvoiceFilter.ModifyDate].DateTimeValue;}	set{this[TzInvoiceFilter.ModifyDate].Value		= value;}}
		public Int32	InvoiceNum		{get{return this[TzInvoiceFilter.InvoiceNum].IntValue;}		set{this[TzInvoiceFilter.InvoiceNum].Value		= value;}}
		public Int32	ReminderLevel	{get{return this[TzInvoiceFilter.ReminderLevel].IntValue;}		set{this[TzInvoiceFilter.ReminderLevel].Value	= value;}}
		public String	FreeInvoiceNum	{get{return this[TzInvoiceFilter.FreeInvoiceNum].StringValue;}	set{this[TzInvoiceFilter.FreeInvoiceNum].Value	= value;}}
		public String	Text			{get{return this[TzInvoiceFilter.Text].StringValue;}			set{this[TzInvoiceFilter.Text].Value			= value;}}
		public String	PayslipCode		{get{return this[TzInvoiceFilter.PayslipCode].StringValue;}	set{this[TzInvoiceFilter.PayslipCode].Value		= value;}}
		public Decimal	TotalAmount		{get{return this[TzInvoiceFilter.TotalAmount].DecimalValue;}	set{this[TzInvoiceFilter.TotalAmount].Value		= value;}}
		public Decimal	TotalAmountFC	{get{return this[TzInvoiceFilter.TotalAmountFC].DecimalValue;}	set{this[TzInvoiceFilter.TotalAmountFC].Value	= value;}}
		public Decimal	ExchangeRate	{get{return this[TzInvoiceFilter.ExchangeRate].DecimalValue;}	set{this[TzInvoiceFilter.ExchangeRate].Value	= value;}}
		public Boolean	IsAuthorized	{get{return this[TzInvoiceFilter.IsAuthorized].BooleanValue;}	set{this[TzInvoiceFilter.IsAuthorized].Value	= value;}}
		public Boolean	NoReminders		{get{return this[TzInvoiceFilter.NoReminders].BooleanValue;}	set{this[TzInvoiceFilter.NoReminders].Value		= value;}}

		/// <summary>
		/// Exposed to COM as the interface only; managed code inside the assembly uses
		/// TransactionRow for the concrete type.
		/// </summary>
		public ITransaction	Transaction	{get{return transaction;}}

		/// <summary>
		/// These values come from the foreign-key filter set and have no setters, so they are
		/// read-only for callers.
		/// </summary>
		public Int32	PartyNum		{get{return this[TzInvoiceFrnFilter.PartyNum].IntValue;}}
		public String	PayTermCode		{get{return this[TzInvoiceFrnFilter.PayTermCode].StringValue;}}
		public String	AccountCode		{get{return this[TzInvoiceFrnFilter.AccountCode].StringValue;}}
		public String	CurrencyCode	{get{return this[TzInvoiceFrnFilter.CurrencyCode].StringValue;}}
		public Decimal	Balance			{get{return this[TzInvoiceFrnFilter.Balance].DecimalValue;}}
		public Decimal	BalanceFC		{get{return this[TzInvoiceFrnFilter.BalanceFC].DecimalValue;}}

		public String	BarCode			{get{return this[TzInvoiceFilter.BarCode].StringValue;}		set{this[TzInvoiceFilter.BarCode].Value			= value;}}

		#endregion
	}
}
