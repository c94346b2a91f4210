using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IPayMethod

	/// <summary>
	/// Payment method interface, the COM face of PayMethod.
	/// </summary>
	[Guid("6CFA1928-3DDF-5997-8087-7D2BCEE430B0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPayMethod
	{
		[DispId(0)]	int	ID	{get; set;}
		[DispId(1)]	int	PartyFID	{get; set;}
		[DispId(2)]	int	AccountFID	{get; set;}
		[DispId(3)]	int	BankAccountFID	{get; set;}
		[DispId(4)]	int	BankFID	{get; set;}
		[DispId(5)]	int	PayTypeFID	{get; set;}
		[DispId(6)]	string	AccountNum	{get; set;}
		[DispId(7)]	string	Name	{get; set;}
		[DispId(8)]	string	PayslipCode	{get; set;}
		/// <summary>
		/// PersonRoleFID is placed last, at id 9, so that ids 0 to 8 stay as they are.
		/// </summary>
		[DispId(9)]	int	PersonRoleFID	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
