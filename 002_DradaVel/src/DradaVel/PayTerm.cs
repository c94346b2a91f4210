/*
 * Holds one pay term row with a code, a description and a due-day count. It owns a list of detail
 * entries that is emptied whenever the row is reset.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	[ComVisible(true)]
	[Guid("E5FA0008-7567-4eee-8CD4-D4B388857D3F")]
	[ClassInterface(ClassInterfaceType.None)]
	public class PayTerm : TzDataRow, IPayTerm
	{
		/// <summary>
		/// Exposed read-only through Details. Callers add to it, but cannot replace it.
		/// </summary>
		internal DataList details = new DataList();

		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public string Code
		{
			get {return this[TzPayTermFilter.code].StringValue;}
			set{this[TzPayTermFilter.code].Value=value;}
		}

		public string Description
		{
			get {return this[TzPayTermFilter.description].StringValue;}
			set{this[TzPayTermFilter.description].Value=value;}
		}

		public int DueDays
		{
			get {return this[TzPayTermFilter.dueDays].IntValue;}
			set{this[TzPayTermFilter.dueDays].Value=value;}
		}

		public IData Details
		{
			get {return details;}
		}

		public PayTerm():base(TzTable.PayTerm)
		{
		}

		/// <summary>
		/// Resets the row first, then empties details.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			details.Clear ();
		}

		/// <summary>
		/// With Code "N30" and Description "Net" this returns "N30 - Net".
		/// </summary>
		public override string ToString()
		{
			return Code + " - "+Description;
		}
	}
}
