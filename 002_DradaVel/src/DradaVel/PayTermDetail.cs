/*
 * Holds one pay term detail row. It stores the key of its pay term, a day count and a discount,
 * each in its own column, and does no calculation with them.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	[ComVisible(true)]
	[Guid("F2649DB9-410B-46db-972F-BA59D3B45CE0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class PayTermDetail : TzDataRow, IPayTermDetail
	{
		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public int PayTermFID
		{
			get {return this[TzPayTermDetailFilter.payTermFID].IntValue;}
			set{this[TzPayTermDetailFilter.payTermFID].Value=value;}
		}

		public int WithinDays
		{
			get {return this[TzPayTermDetailFilter.withinDays].IntValue;}
			set{this[TzPayTermDetailFilter.withinDays].Value=value;}
		}

		/// <summary>
		/// Stored as a decimal and returned as read, with no range check.
		/// </summary>
		public decimal Discount
		{
			get {return this[TzPayTermDetailFilter.discount].DecimalValue;}
			set{this[TzPayTermDetailFilter.discount].Value=value;}
		}

		public PayTermDetail():base(TzTable.PayTermDetail)
		{
		}

		/// <summary>
		/// With WithinDays 10 this returns "PayTermDetail: 10".
		/// </summary>
		public override string ToString()
		{
			return "PayTermDetail: "+WithinDays;
		}
	}
}
