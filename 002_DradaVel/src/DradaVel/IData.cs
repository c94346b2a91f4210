using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DradaVel
{
	#region API Interfaces

	#region IData

	/// <summary>
	/// A list of API objects as COM sees it: count, indexed read, add, clear and enumeration.
	/// </summary>
	[Guid("60AB6190-C01E-58B5-B18D-967562286697"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IData : IEnumerable
	{
		[DispId(0)]	int		Count			{get;}
		[DispId(1)]	object	this[int index]	{get;}

		[DispId(100)]void Add(object item);
		[DispId(101)]void Clear();
	}
	#endregion

	#endregion

	#region DataList

	/// <summary>
	/// Typed list that is also an IData, so the row classes keep their typed lists.
	/// </summary>
	[ComVisible(false)]
	public class DataList<T> : List<T>, IData
	{
		object IData.this[int index]
		{
			get{return this[index];}
		}

		void IData.Add(object item)
		{
			Add((T)item);
		}
	}

	/// <summary>
	/// List of any API objects.
	/// </summary>
	[ComVisible(false)]
	public class DataList : DataList<object>
	{
	}

	#endregion
}
