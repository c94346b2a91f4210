/*
 * Typed view over one number-range record: a code, a name, a fiscal-year key and the start and
 * current numbers, each read and written through the base indexer.
 */
using IxtaVik;

namespace PelvaTor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class NumRangeRow : TzDataRow
	{
		public NumRangeRow() : base( TzTable.NumRange )
		{
		}

		public override string ToString()
		{
			// With code "R1" and name "Sales" this gives "R1 - Sales".
			return Code + " - " + Name;
		}

		public string Code 
		{
			get { return this[ TzNumRangeFilter.code ].StringValue; }
			set { this[ TzNumRangeFilter.code ].Value = value; }
		}

		public string Name
		{
			get { return this[ TzNumRangeFilter.name ].StringValue; }
			set { this[ TzNumRangeFilter.name ].Value = value; }
		}

		public int FiscalYearFID
		{
			get { return this[ TzNumRangeFilter.fiscalYearFID ].IntValue; }
			set { this[ TzNumRangeFilter.fiscalYearFID ].Value = value; }
		}

		public int StartNum
		{
			get { return this[ TzNumRangeFilter.startNum ].IntValue; }
			set { this[ TzNumRangeFilter.startNum ].Value = value; }
		}
		
		/// <summary>
		/// Stored, like StartNum, as a plain int; nothing here compares the two or advances this
		/// value.
		/// </summary>
		public int CurrNum
		{
			get { return this[ TzNumRangeFilter.currNum ].IntValue; }
			set { this[ TzNumRangeFilter.currNum ].Value = value; }
		}

	}
}
