using System;
using System.Runtime.InteropServices;

namespace DradaVel
{
	#region API Interfaces

	#region IFiscalYear

	/// <summary>
	/// Fiscal year interface, the COM face of PelvaTor.FiscalYearRow.
	/// </summary>
	[Guid("D5C3B844-0703-5DF8-AF13-03F8A0C5C18E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IFiscalYear
	{
		[DispId(0)]	int			ID				{get; set;}
		[DispId(1)]	string		Name			{get; set;}
		/// <summary>
		/// DateFrom/DateUntil and DocDateFrom/DocDateUntil are separate pairs of bounds, and
		/// nothing here keeps either pair in order.
		/// </summary>
		[DispId(2)]	DateTime	DateFrom		{get; set;}
		[DispId(3)]	DateTime	DateUntil		{get; set;}
		[DispId(4)]	DateTime	DocDateFrom		{get; set;}
		[DispId(5)]	DateTime	DocDateUntil	{get; set;}
		[DispId(6)]	bool		Closed			{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
