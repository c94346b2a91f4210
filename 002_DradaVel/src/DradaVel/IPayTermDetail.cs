using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IPayTermDetail

	/// <summary>
	/// Payment term detail interface, the COM face of PayTermDetail.
	/// </summary>
	[Guid("96C9CDA6-0A70-53D5-8F32-C558AD9D59C5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPayTermDetail
	{
		[DispId(0)]	int	ID	{get; set;}
		[DispId(1)]	int	PayTermFID	{get; set;}
		[DispId(2)]	int	WithinDays	{get; set;}
		[DispId(3)]	decimal	Discount	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
