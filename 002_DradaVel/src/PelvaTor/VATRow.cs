using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Typed view of a VAT code record, mixing its own columns with TzVATFrnFilter columns.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class VATRow : TzDataRow
	{
		public VATRow() : base( TzTable.VAT )
		{
		}

		public override string ToString()
		{
			return Code;
		}

		public int AccountFID
		{
			get { return this[ TzVATFilter.AccountFID ].IntValue; }
			set { this[ TzVATFilter.AccountFID ].Value = value; }
		}

		public string Code
		{
			get { return this[ TzVATFilter.Code ].StringValue; }
			set { this[ TzVATFilter.Code ].Value = value; }
		}

		public string Description
		{
			get { return this[ TzVATFilter.Description ].StringValue; }
			set { this[ TzVATFilter.Description ].Value = value; }
		}

		public bool IsInclusive
		{
			get { return this[ TzVATFilter.IsInclusive ].BooleanValue; }
			set { this[ TzVATFilter.IsInclusive ].Value = value; }
		}

		public bool IsInputTax
		{
			get { return this[ TzVATFilter.IsInputTax ].BooleanValue; }
			set { this[ TzVATFilter.IsInputTax ].Value = value; }
		}

		/// <summary>
		/// Quote, Rate and VatPeriodFID are written through the TzVATFrnFilter keys rather than
		/// TzVATFilter, unlike the columns above.
		/// </summary>
		public decimal Quote
		{
			get { return this[ TzVATFrnFilter.Quote ].DecimalValue; }
			set { this[ TzVATFrnFilter.Quote ].Value = value; }
		}

		public decimal Rate
		{
			get { return this[ TzVATFrnFilter.Rate ].DecimalValue; }
			set { this[ TzVATFrnFilter.Rate ].Value = value; }
		}

		public int VatPeriodFID
		{
			get { return this[ TzVATFrnFilter.VatPeriodFID ].IntValue; }
			set { this[ TzVATFrnFilter.VatPeriodFID ].Value = value; }
		}

		/// <summary>
		/// Read-only, taken from a TzVATFrnFilter column.
		/// </summary>
		public string AccountCode 
		{
			get { return this[ TzVATFrnFilter.AccountCode ].StringValue; }
		}
	}
}
