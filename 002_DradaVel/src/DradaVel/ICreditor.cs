/*
 * Declares the COM dispatch contract for a creditor, with settable FIDs, codes, an inactive flag
 * and a credit line. Person and PayMethods have no setters, so callers reach the linked person and
 * pay-method rows only through the objects they return.
 */
using System;
using System.Runtime.InteropServices;

namespace DradaVel
{
	#region API Interfaces

	#region ICreditor

	[Guid("F43319A2-95FD-4764-8F5E-12B31EC9885F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICreditor
	{
		[DispId(0)]	int		ID				{get; set;}
		[DispId(1)]	int		PartyFID		{get; set;}
		[DispId(2)]	int		AccountFID		{get; set;}
		[DispId(3)]	int		PayMethodFID	{get; set;}
		[DispId(4)]	int		PayTermFID		{get; set;}

		[DispId(5)]	string	FreeCode		{get; set;}
		[DispId(6)]	string	OurCustomerNum	{get; set;}
		[DispId(7)]	bool	IsInactiv		{get; set;}
		[DispId(8)]	decimal CreditLine		{get; set;}
		[DispId(9)]	IPerson	Person			{get; }
		[DispId(10)]	IData	PayMethods		{get; }

		[DispId(100)]void Reset();
	}

	#endregion ICreditor

	#endregion
}
