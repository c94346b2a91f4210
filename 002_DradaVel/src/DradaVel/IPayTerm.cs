using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IPayTerm

	/// <summary>
	/// Payment term interface; Details is a read-only reference whose contents callers edit.
	/// </summary>
	[Guid("55B792C9-7C4B-599E-B07C-B53D6E114C27"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPayTerm
	{
		[DispId(0)]	int	ID	{get; set;}
		[DispId(1)]	string	Code	{get; set;}
		[DispId(2)]	string	Description	{get; set;}
		[DispId(3)]	int	DueDays	{get; set;}
		[DispId(4)]	IData	Details	{get;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
