using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IInvoice

	/// <summary>
	/// Invoice interface; Transaction is a read-only reference whose postings callers edit.
	/// </summary>
	[Guid("2738E30C-F264-52E5-8BE7-D9E790DFA687"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IInvoice
	{
		/// <summary>
		/// ID is a Guid here, unlike the int IDs of the other API rows.
		/// </summary>
		[DispId(0)]	Guid	ID	{get; set;}
		[DispId(1)]	Int32	AuthorizerFID	{get; set;}
		[DispId(2)]	Int32	PartyFID	{get; set;}
		[DispId(3)]	Int32	PayMethodFID	{get; set;}
		[DispId(4)]	Int32	PayTermFID	{get; set;}
		[DispId(5)]	Int32	VatFID	{get; set;}
		[DispId(6)]	Int32	PersonRoleFID	{get; set;}
		[DispId(7)]	DateTime	InvoiceDate	{get; set;}
		[DispId(8)]	DateTime	DueDate	{get; set;}
		[DispId(9)]	DateTime	ModifyDate	{get; set;}
		[DispId(10)]	Int32	InvoiceNum	{get; set;}
		[DispId(11)]	Int32	ReminderLevel	{get; set;}
		[DispId(12)]	String	FreeInvoiceNum	{get; set;}
		[DispId(13)]	String	Text	{get; set;}
		[DispId(14)]	String	PayslipCode	{get; set;}
		[DispId(15)]	Decimal	TotalAmount	{get; set;}
		[DispId(16)]	Decimal	TotalAmountFC	{get; set;}
		[DispId(17)]	Decimal	ExchangeRate	{get; set;}
		[DispId(18)]	Boolean	IsAuthorized	{get; set;}
		[DispId(19)]	Boolean	NoReminders	{get; set;}
		[DispId(20)]	ITransaction	Transaction	{get;}
		/// <summary>
		/// PartyNum through BalanceFC have no setter and cannot be written through this interface.
		/// </summary>
		[DispId(21)]	Int32	PartyNum	{get;}
		[DispId(22)]	String	PayTermCode	{get;}
		[DispId(23)]	String	AccountCode	{get;}
		[DispId(24)]	String	CurrencyCode	{get;}
		[DispId(25)]	Decimal	Balance	{get;}
		[DispId(26)]	Decimal	BalanceFC	{get;}
		/// <summary>
		/// BarCode sits at id 27, after the read-only block. Moving it beside the other settable
		/// fields would shift ids that clients bind to.
		/// </summary>
		[DispId(27)]	String	BarCode	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
