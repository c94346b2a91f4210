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
	/// Row for the VAT table; its settable columns come from TzVATFilter, and the rate, quote,
	/// period and account code come from TzVATFrnFilter.
	/// </summary>
	[ComVisible(true)]
	[Guid("AEF90F39-74AF-45b0-895E-048C4EB250F4")]
	[ClassInterface(ClassInterfaceType.None)]
	public class VAT : TzDataRow, IVAT
	{
		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public int AccountFID
		{
			get {return this[TzVATFilter.AccountFID].IntValue;}
			set{this[TzVATFilter.AccountFID].Value=value;}
		}

		public string Code
		{
			get {return this[TzVATFilter.Code].StringValue;}
			set{this[TzVATFilter.Code].Value=value;}
		}

		public string Description
		{
			get {return this[TzVATFilter.Name].StringValue;}
			set{this[TzVATFilter.Name].Value=value;}
		}

		public bool IsInclusive
		{
			get {return this[TzVATFilter.Inclusive].BooleanValue;}
			set{this[TzVATFilter.Inclusive].Value=value;}
		}

		public bool IsInputTax
		{
			get {return this[TzVATFilter.Input].BooleanValue;}
			set{this[TzVATFilter.Input].Value=value;}
		}

		/// <summary>
		/// Quote, Rate and VatPeriodFID read and write TzVATFrnFilter columns, not TzVATFilter
		/// columns, so they belong to a different column set than Code or Description.
		/// </summary>
		public decimal Quote
		{
			get {return this[TzVATFrnFilter.Quote].DecimalValue;}
			set{this[TzVATFrnFilter.Quote].Value=value;}
		}

		public decimal Rate
		{
			get {return this[TzVATFrnFilter.Rate].DecimalValue;}
			set{this[TzVATFrnFilter.Rate].Value=value;}
		}

		public int VatPeriodFID
		{
			get {return this[TzVATFrnFilter.VatPeriodFID].IntValue;}
			set{this[TzVATFrnFilter.VatPeriodFID].Value=value;}
		}

		/// <summary>
		/// Read-only: the account code is only read here, never written; to change the account, set
		/// AccountFID.
		/// </summary>
		public string AccountCode
		{
			get {return this[TzVATFrnFilter.AccountCode].StringValue;}
		}

		public VAT():base(TzTable.VAT){}

		/// <summary>
		/// Text form is the code alone.
		/// </summary>
		public override string ToString()
		{
			return Code;
		}
	}
}
