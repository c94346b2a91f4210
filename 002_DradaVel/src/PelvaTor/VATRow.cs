/*
 * Typed view over one VAT code record. The code, description, account key and the inclusive and
 * input-tax flags come from TzVATFilter. Quote, rate, VAT period and account code come from
 * TzVATFrnFilter, and of that group only AccountCode is read-only.
 */
using IxtaVik;

namespace PelvaTor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class VATRow : TzDataRow
	{
		public VATRow() : base( TzTable.VAT )
		{
		}

		public override string ToString()
		{
			// Returns the code alone, so two rows that share a code show the same text.
			return Code;
		}

		public int AccountFID
		{
			get { return this[ TzVATFilter.accountFID ].IntValue; }
			set { this[ TzVATFilter.accountFID ].Value = value; }
		}

		public string Code
		{
			get { return this[ TzVATFilter.code ].StringValue; }
			set { this[ TzVATFilter.code ].Value = value; }
		}

		public string Description
		{
			get { return this[ TzVATFilter.description ].StringValue; }
			set { this[ TzVATFilter.description ].Value = value; }
		}

		public bool IsInclusive
		{
			get { return this[ TzVATFilter.isInclusive ].BooleanValue; }
			set { this[ TzVATFilter.isInclusive ].Value = value; }
		}

		public bool IsInputTax
		{
			get { return this[ TzVATFilter.isInputTax ].BooleanValue; }
			set { this[ TzVATFilter.isInputTax ].Value = value; }
		}

		public decimal Quote
		{
			// Quote and Rate are separate decimal columns; nothing here derives one from the
			// other.
			get { return this[ TzVATFrnFilter.quote ].DecimalValue; }
			set { this[ TzVATFrnFilter.quote ].Value = value; }
		}

		public decimal Rate
		{
			get { return this[ TzVATFrnFilter.rate ].DecimalValue; }
			set { this[ TzVATFrnFilter.rate ].Value = value; }
		}

		public int VatPeriodFID
		{
			get { return this[ TzVATFrnFilter.vatPeriodFID ].IntValue; }
			set { this[ TzVATFrnFilter.vatPeriodFID ].Value = value; }
		}

		public string AccountCode 
		{
			get { return this[ TzVATFrnFilter.accountCode ].StringValue; }
		}
	}
}
