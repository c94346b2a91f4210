using System;
using System.Runtime.InteropServices;

namespace DradaVel
{
	#region API Interfaces

	#region ILanguage

	/// <summary>
	/// Language interface, the COM face of PelvaTor.LanguageRow.
	/// </summary>
	[Guid("6EC56981-5222-5DB3-9725-93E41169D6EC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ILanguage
	{
		/// <summary>
		/// Properties start at dispatch id 0, and Reset is at 100.
		/// </summary>
		[DispId(0)]	int ID		{get; set;}
		[DispId(1)]	string Code	{get; set;}
		[DispId(2)]	string Name	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
