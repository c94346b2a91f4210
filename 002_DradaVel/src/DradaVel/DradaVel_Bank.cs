/*
 * Declares two late-bound (IDispatch) COM contracts, one for a bank record and one for a bank
 * account record, so COM clients can read and write their properties by fixed dispatch number. A
 * bank account refers to other records through integer FID properties and also exposes three
 * get-only code strings. Both contracts reserve DispId 100 for Reset.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IBank

	[Guid("780A86D3-A43D-4077-A379-02F1B3DF8C17"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IBank
	{
		[DispId(0)]	int		ID				{get;set;}
		[DispId(1)]	string	Code			{get;set;}
		[DispId(2)]	string	Name			{get;set;}
		[DispId(3)]	string	Address			{get;set;}
		[DispId(4)]	string	BankPC			{get;set;}
		[DispId(5)]	string	City			{get;set;}
		[DispId(6)]	string	PostAddress	{get;set;}
		[DispId(7)]	string	Swift				{get;set;}
		[DispId(8)]	string	ZipCode			{get;set;}

		[DispId(100)]void Reset();
	}

	#endregion	IBank

	#region BankAccount

	[Guid("E8947436-AFB5-4593-AC26-C11A0728AA5B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IBankAccount
	{
		[DispId(0)]	int		ID				{get;set;}
		[DispId(1)]	string	Name			{get;set;}
		[DispId(2)]	string	Iban			{get;set;}
		[DispId(3)]	string	AccountNum		{get;set;}
		[DispId(4)]	decimal	CreditLine		{get;set;}
		[DispId(5)]	int		AccountFID		{get;set;}
		[DispId(6)]	int		BankFID			{get;set;}
		[DispId(7)]	int		BankAccountTypeFID		{get;set;}

		/// <summary>
		/// DispIds 8 to 10 have only getters, so COM callers can read these codes but cannot assign
		/// them.
		/// </summary>
		[DispId(8)]	string	AccountCode		{get;}
		[DispId(9)]	string	BankCode		{get;}
		[DispId(10)]	string	CurrencyCode	{get;}
		
		[DispId(100)]void Reset();
	}
	#endregion
	#endregion

}
