/*
 * Maps an invoice database row onto the COM IInvoice contract. Each property reads or writes one
 * column of the row through a TzInvoiceFilter index, while the TzInvoiceFrnFilter members are
 * read-only. Each invoice owns one Transaction, created along with the object. The constructor
 * tags that transaction as an invoice transaction, and Reset resets it right after the invoice's
 * own row.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using System.Windows.Forms;
using IxtaVik;

namespace DradaVel
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("07E6C922-E49A-434c-A129-BA95C6AE8079")]
	public class Invoice : TzDataRow, IInvoice
	{
		/// <summary>
		/// Field initializers run before the constructor body, so the transaction is built first
		/// and its own constructor sets its type to Compound. This body then overwrites that column
		/// with the Invoice type.
		/// </summary>
		public Invoice() : base(TzTable.Invoice){transaction[TzTransactionFilter.transactionTypeFID].Value = (int)TzTransactionType.Invoice;}
		/// <summary>
		/// Resets the invoice row first and then the owned transaction, whose Reset also empties
		/// its posting list.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			this.TransactionRow.Reset();
		}
		/// <summary>
		/// TransactionRow and the Transaction property below return the same object: this one as
		/// the concrete class, the other as ITransaction.
		/// </summary>
		public Transaction			TransactionRow		{get{return transaction;}}
		/// <summary>
		/// Internal, so other classes in this assembly can reach the transaction directly; this
		/// class never reassigns it after the initializer.
		/// </summary>
		internal Transaction transaction = new Transaction();

		public override string ToString()
		{
			// Joins the number and the text with " - ". For example, InvoiceNum 1042 and Text
			// "Rent" give "1042 - Rent", and a null Text gives "1042 - ".
			return this.InvoiceNum + " - " + this.Text;
		}

		#region IInvoice Members

		/// <summary>
		/// The key is a Guid held in PKey, not an integer column.
		/// </summary>
		public Guid		ID				{get{return PKey.GuidValue;}		set{PKey.Value = value;}}
		public Int32	AuthorizerFID	{get{return this[TzInvoiceFilter.authorizerFID].IntValue;}		set{this[TzInvoiceFilter.authorizerFID].Value		= value;}}
		public Int32	PartyFID		{get{return this[TzInvoiceFilter.partyFID].IntValue;}				set{this[TzInvoiceFilter.partyFID].Value			= value;}}
		public Int32	PayMethodFID	{get{return this[TzInvoiceFilter.payMethodFID].IntValue;}			set{this[TzInvoiceFilter.payMethodFID].Value		= value;}}
		public Int32	PayTermFID		{get{return this[TzInvoiceFilter.payTermFID].IntValue;}			set{this[TzInvoiceFilter.payTermFID].Value			= value;}}
		public Int32	VatFID			{get{return this[TzInvoiceFilter.vatFID].IntValue;}				set{this[TzInvoiceFilter.vatFID].Value				= value;}}
		public Int32	PersonRoleFID	{get{return this[TzInvoiceFilter.personRoleFID].IntValue;}		set{this[TzInvoiceFilter.personRoleFID].Value		= value;}}
		public DateTime	InvoiceDate		{get{return this[TzInvoiceFilter.invoiceDate].DateValue;}		set{this[TzInvoiceFilter.invoiceDate].Value		= value;}}
		public DateTime	DueDate			{get{return this[TzInvoiceFilter.dueDate].DateValue;}			set{this[TzInvoiceFilter.dueDate].Value			= value;}}
		/// <summary>
		/// ModifyDate reads DateTimeValue, while InvoiceDate and DueDate read DateValue.
		/// </summary>
		public DateTime	ModifyDate		{get{return this[TzInvoiceFilter.modifyDate].DateTimeValue;}	set{this[TzInvoiceFilter.modifyDate].Value		= value;}}
		public Int32	InvoiceNum		{get{return this[TzInvoiceFilter.invoiceNum].IntValue;}		set{this[TzInvoiceFilter.invoiceNum].Value		= value;}}
		public Int32	ReminderLevel	{get{return this[TzInvoiceFilter.reminderLevel].IntValue;}		set{this[TzInvoiceFilter.reminderLevel].Value	= value;}}
		public String	FreeInvoiceNum	{get{return this[TzInvoiceFilter.freeInvoiceNum].StringValue;}	set{this[TzInvoiceFilter.freeInvoiceNum].Value	= value;}}
		public String	Text			{get{return this[TzInvoiceFilter.text].StringValue;}			set{this[TzInvoiceFilter.text].Value			= value;}}
		public String	PayslipCode		{get{return this[TzInvoiceFilter.payslipCode].StringValue;}	set{this[TzInvoiceFilter.payslipCode].Value		= value;}}
		public Decimal	TotalAmount		{get{return this[TzInvoiceFilter.totalAmount].DecimalValue;}	set{this[TzInvoiceFilter.totalAmount].Value		= value;}}
		public Decimal	TotalAmountFC	{get{return this[TzInvoiceFilter.totalAmountFC].DecimalValue;}	set{this[TzInvoiceFilter.totalAmountFC].Value	= value;}}
		public Decimal	ExchangeRate	{get{return this[TzInvoiceFilter.exchangeRate].DecimalValue;}	set{this[TzInvoiceFilter.exchangeRate].Value	= value;}}
		public Boolean	IsAuthorized	{get{return this[TzInvoiceFilter.isAuthorized].BooleanValue;}	set{this[TzInvoiceFilter.isAuthorized].Value	= value;}}
		public Boolean	NoReminders		{get{return this[TzInvoiceFilter.noReminders].BooleanValue;}	set{this[TzInvoiceFilter.noReminders].Value		= value;}}

		public ITransaction	Transaction	{get{return transaction;}}

		/// <summary>
		/// These six members read TzInvoiceFrnFilter columns and have no setters.
		/// </summary>
		public Int32	PartyNum		{get{return this[TzInvoiceFrnFilter.partyNum].IntValue;}}
		public String	PayTermCode		{get{return this[TzInvoiceFrnFilter.payTermCode].StringValue;}}
		public String	AccountCode		{get{return this[TzInvoiceFrnFilter.accountCode].StringValue;}}
		public String	CurrencyCode	{get{return this[TzInvoiceFrnFilter.currencyCode].StringValue;}}
		public Decimal	Balance			{get{return this[TzInvoiceFrnFilter.balance].DecimalValue;}}
		public Decimal	BalanceFC		{get{return this[TzInvoiceFrnFilter.balanceFC].DecimalValue;}}

		/// <summary>
		/// BarCode is settable and uses TzInvoiceFilter, like the members at the top of the region.
		/// </summary>
		public String	BarCode			{get{return this[TzInvoiceFilter.barCode].StringValue;}		set{this[TzInvoiceFilter.barCode].Value			= value;}}

		#endregion
	}
}
