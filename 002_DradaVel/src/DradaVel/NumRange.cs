using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using ObbenixSqlPlus;
using ObbenixTools;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// Row for the number-range table, exposed to COM through INumRange only, since
	/// ClassInterfaceType.None generates no class interface.
	/// </summary>
	[ComVisible(true)]
	[Guid("5BCEC19B-BE99-4ee6-925B-CD87DB744AD9")]
	[ClassInterface(ClassInterfaceType.None)]
	public class NumRange : TzDataRow, INumRange
	{
		public int ID
		{
			// ID is the row's primary key; every class here maps it the same way.
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public string Code
		{
			get {return this[TzNumRangeFilter.Code].StringValue;}
			set{this[TzNumRangeFilter.Code].Value=value;}
		}

		public string Name
		{
			get {return this[TzNumRangeFilter.Name].StringValue;}
			set{this[TzNumRangeFilter.Name].Value=value;}
		}

		public int FiscalYearFID
		{
			get {return this[TzNumRangeFilter.FYearFID].IntValue;}
			set{this[TzNumRangeFilter.FYearFID].Value=value;}
		}

		public int StartNum
		{
			get {return this[TzNumRangeFilter.StartNum].IntValue;}
			set{this[TzNumRangeFilter.StartNum].Value=value;}
		}

		public int CurrNum
		{
			get {return this[TzNumRangeFilter.CurrNum].IntValue;}
			set{this[TzNumRangeFilter.CurrNum].Value=value;}
		}

		public NumRange():base(TzTable.NumRange)
		{
		}

		/// <summary>
		/// Text form is Code and Name joined by " - ", for example "INV - Invoices".
		/// </summary>
		public override string ToString()
		{
			return Code+" - "+Name;
		}
	}
}
