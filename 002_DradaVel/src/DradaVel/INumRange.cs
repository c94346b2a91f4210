using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region INumRange

	/// <summary>
	/// Number range interface, the COM face of NumRange.
	/// </summary>
	[Guid("69C76D96-B553-5D18-9FCF-1BBC20724CE5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface INumRange
	{
		[DispId(0)]	int	ID	{get; set;}
		[DispId(1)]	string	Code	{get; set;}
		[DispId(2)]	string	Name	{get; set;}
		[DispId(3)]	int	FiscalYearFID	{get; set;}
		/// <summary>
		/// StartNum and CurrNum are separate settable values, and nothing here keeps CurrNum at or
		/// above StartNum.
		/// </summary>
		[DispId(4)]	int	StartNum	{get; set;}
		[DispId(5)]	int	CurrNum	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
