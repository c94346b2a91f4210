/*
 * Holds one VAT code row. Code, description, account key and the two flags use TzVATFilter
 * columns. Quote, rate and VAT period use TzVATFrnFilter columns, and AccountCode is read-only.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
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
			get {return this[TzVATFilter.accountFID].IntValue;}
			set{this[TzVATFilter.accountFID].Value=value;}
		}

		public string Code
		{
			get {return this[TzVATFilter.code].StringValue;}
			set{this[TzVATFilter.code].Value=value;}
		}

		public string Description
		{
			get {return this[TzVATFilter.description].StringValue;}
			set{this[TzVATFilter.description].Value=value;}
		}

		public bool IsInclusive
		{
			get {return this[TzVATFilter.isInclusive].BooleanValue;}
			set{this[TzVATFilter.isInclusive].Value=value;}
		}

		public bool IsInputTax
		{
			get {return this[TzVATFilter.isInputTax].BooleanValue;}
			set{this[TzVATFilter.isInputTax].Value=value;}
		}

		/// <summary>
		/// This property, Rate and VatPeriodFID are written through TzVATFrnFilter, not
		/// TzVATFilter.
		/// </summary>
		public decimal Quote
		{
			get {return this[TzVATFrnFilter.quote].DecimalValue;}
			set{this[TzVATFrnFilter.quote].Value=value;}
		}

		public decimal Rate
		{
			get {return this[TzVATFrnFilter.rate].DecimalValue;}
			set{this[TzVATFrnFilter.rate].Value=value;}
		}

		public int VatPeriodFID
		{
			get {return this[TzVATFrnFilter.vatPeriodFID].IntValue;}
			set{this[TzVATFrnFilter.vatPeriodFID].Value=value;}
		}

		/// <summary>
		/// Read-only. The account is changed through AccountFID.
		/// </summary>
		public string AccountCode
		{
			get {return this[TzVATFrnFilter.accountCode].StringValue;}
		}

		public VAT():base(TzTable.VAT){}

		/// <summary>
		/// Returns Code unchanged.
		/// </summary>
		public override string ToString()
		{
			return Code;
		}
	}
}
