using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IPayType

	/// <summary>
	/// Payment type interface, the COM face of PayType.
	/// </summary>
	[Guid("61F8E30F-DAEE-58E9-BE3C-4B9D0ED0A4E7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPayType
	{
		[DispId(0)]	int	ID	{get; set;}
		[DispId(1)]	int	PersonRoleFID	{get; set;}
		/// <summary>
		/// Both PersonRoleFID and PersonRole can be set, and the interface does not tie one to the
		/// other.
		/// </summary>
		[DispId(2)]	TzPersonRole	PersonRole	{get; set;}
		[DispId(3)]	string	Name	{get; set;}
		[DispId(4)]	bool	IsManual	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
