/*
 * Holds one number range row, with a code, a name, a fiscal year key, a start number and a current
 * number. Each property reads or writes its own column, and none of them checks the values.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	[ComVisible(true)]
	[Guid("5BCEC19B-BE99-4ee6-925B-CD87DB744AD9")]
	[ClassInterface(ClassInterfaceType.None)]
	public class NumRange : TzDataRow, INumRange
	{
		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public string Code
		{
			get {return this[TzNumRangeFilter.code].StringValue;}
			set{this[TzNumRangeFilter.code].Value=value;}
		}

		public string Name
		{
			get {return this[TzNumRangeFilter.name].StringValue;}
			set{this[TzNumRangeFilter.name].Value=value;}
		}

		public int FiscalYearFID
		{
			get {return this[TzNumRangeFilter.fiscalYearFID].IntValue;}
			set{this[TzNumRangeFilter.fiscalYearFID].Value=value;}
		}

		/// <summary>
		/// StartNum and CurrNum are stored values only. Nothing in this class advances CurrNum or
		/// keeps it at or above StartNum.
		/// </summary>
		public int StartNum
		{
			get {return this[TzNumRangeFilter.startNum].IntValue;}
			set{this[TzNumRangeFilter.startNum].Value=value;}
		}

		public int CurrNum
		{
			get {return this[TzNumRangeFilter.currNum].IntValue;}
			set{this[TzNumRangeFilter.currNum].Value=value;}
		}

		public NumRange():base(TzTable.NumRange)
		{
		}

		/// <summary>
		/// With Code "A" and Name "Sales" this returns "A - Sales".
		/// </summary>
		public override string ToString()
		{
			return Code+" - "+Name;
		}
	}
}
