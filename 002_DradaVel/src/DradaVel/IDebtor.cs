using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IDebtor

	/// <summary>
	/// Debtor interface; Person and PayMethods are read-only references whose contents callers edit.
	/// </summary>
	[Guid("E4A6BF43-510A-54A9-874B-1C83544E91BE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDebtor
	{
		/// <summary>
		/// Properties use dispatch ids from 0 and methods from 100. A new member takes an unused id
		/// so that existing clients still bind correctly.
		/// </summary>
		[DispId(0)]	int	ID	{get; set;}
		[DispId(1)]	int	PartyFID	{get; set;}
		[DispId(2)]	int	AccountFID	{get; set;}
		[DispId(3)]	int	PayMethodFID	{get; set;}
		[DispId(4)]	int	PayTermFID	{get; set;}
		[DispId(5)]	string	FreeCode	{get; set;}
		[DispId(6)]	bool	IsInactiv	{get; set;}
		[DispId(7)]	bool	NoReminders	{get; set;}
		[DispId(8)]	bool	NoRemindersFee	{get; set;}
		[DispId(9)]	decimal	CreditLine	{get; set;}
		[DispId(10)]	IPerson	Person	{get;}
		/// <summary>
		/// Get-only: the list is changed through IData.Add and Clear and is never replaced.
		/// </summary>
		[DispId(11)]	IData	PayMethods	{get;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
