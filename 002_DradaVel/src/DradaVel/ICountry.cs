/*
 * Declares the COM dispatch contract for a country record: a settable ID, code and name, with
 * Reset at DispId 100.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region ICountry

	[Guid("1B88AAFD-F250-46fe-825E-B7A7BF7786F3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICountry
	{
		[DispId(0)]	int ID		{get; set;}
		[DispId(1)]	string Code	{get; set;}
		[DispId(2)]	string Name	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
