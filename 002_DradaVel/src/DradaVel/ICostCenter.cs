/*
 * Declares COM dispatch contracts for a cost center and for a method row, which ties a master FID
 * to a child FID with a decimal percentage.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region ICostCenter

	[Guid("A1648E4C-01B1-4bc4-9861-59A42361A217"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICostCenter
	{
		[DispId(0)]	int		ID			{get; set;}
		[DispId(1)]	string	Code		{get; set;}
		[DispId(2)]	string	Name		{get; set;}
		[DispId(3)]	string	Comment		{get; set;}
		/// <summary>
		/// Methods has no setter, and the rows are handed out as the generic IData collection.
		/// </summary>
		[DispId(4)]	IData	Methods		{get;}

		[DispId(100)]void Reset();
	}
	#endregion

	#region ICostCenterMethode

	[Guid("3FCB1B8C-D3DC-483d-97AD-564F794C50C0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICostCenterMethod
	{
		[DispId(0)]	int		ID				{get; set;}
		[DispId(1)]	int		MasterFID		{get; set;}
		[DispId(2)]	int		ChildFID		{get; set;}
		[DispId(3)]	decimal	Percentage		{get; set;}

		/// <summary>
		/// ChildCode and ChildName are get-only, unlike the FIDs and percentage above them.
		/// </summary>
		[DispId(4)]	string	ChildCode		{get;}
		[DispId(5)]	string ChildName		{get;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
