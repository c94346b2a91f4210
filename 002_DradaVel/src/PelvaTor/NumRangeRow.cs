using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Typed view of a number range record with its start and current numbers.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class NumRangeRow : TzDataRow
	{
		public NumRangeRow() : base( TzTable.NumRange )
		{
		}

		/// <summary>
		/// Shown as "Code - Name", for example "RE - Invoices".
		/// </summary>
		public override string ToString()
		{
			return Code + " - " + Name;
		}

		public string Code 
		{
			get { return this[ TzNumRangeFilter.Code ].StringValue; }
			set { this[ TzNumRangeFilter.Code ].Value = value; }
		}

		public string Name
		{
			get { return this[ TzNumRangeFilter.Name ].StringValue; }
			set { this[ TzNumRangeFilter.Name ].Value = value; }
		}

		public int FiscalYearFID
		{
			get { return this[ TzNumRangeFilter.FiscalYearFID ].IntValue; }
			set { this[ TzNumRangeFilter.FiscalYearFID ].Value = value; }
		}

		public int StartNum
		{
			get { return this[ TzNumRangeFilter.StartNum ].IntValue; }
			set { this[ TzNumRangeFilter.StartNum ].Value = value; }
		}
		
		/// <summary>
		/// CurrNum is written only by the caller; nothing here keeps it at or above StartNum.
		/// </summary>
		public int CurrNum
		{
			get { return this[ TzNumRangeFilter.CurrNum ].IntValue; }
			set { this[ TzNumRangeFilter.CurrNum ].Value = value; }
		}

	}
}
