/*
 * Declares the COM dispatch contract for a currency: a settable ISO code, name, symbol, rate, unit
 * and account FID, plus a get-only AccountCode.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region ICurrency

	[Guid("F987A9C5-CDBC-4a5e-A068-BE8D75071CB3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICurrency
	{
		[DispId(0)]	int		ID			{get; set;}
		[DispId(1)]	int		AccountFID	{get; set;}
		[DispId(2)]	string	IsoCode		{get; set;}
		[DispId(3)]	string	Name		{get; set;}
		[DispId(4)]	string	Symbol		{get; set;}
		[DispId(5)]	decimal	Rate		{get; set;}
		[DispId(6)]	decimal	Unit		{get; set;}

		/// <summary>
		/// This is the only member of the contract without a setter.
		/// </summary>
		[DispId(7)]	string	AccountCode	{get;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
