using System;
using System.Runtime.InteropServices;
using ObbenixSqlPlus;
using ObbenixTools;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// Supplier-account row that mirrors Debtor, with OurCustomerNum in place of the reminder
	/// flags.
	/// </summary>
	[ComVisible(true)]
	[Guid("4332D95E-65B3-4075-ABCA-C8C422A926B1")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Creditor : TzDataRow, ICreditor
	{
		internal Person	person = new Person();
		internal DataList	payMethodList = new DataList();

		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public int PartyFID
		{
			get {return this[TzCreditorFilter.PartyFID].IntValue;}
			// Setting PartyFID also updates the contact person's PartyFID, keeping the supplier
			// and its contact on one party.
			set{this[TzCreditorFilter.PartyFID].Value=value; person.PartyFID=value;}
		}

		public int AccountFID
		{
			get {return this[TzCreditorFilter.AccountFID].IntValue;}
			set{this[TzCreditorFilter.AccountFID].Value=value;}
		}

		public int PayMethodFID
		{
			get {return this[TzCreditorFilter.PayMethodFID].IntValue;}
			set{this[TzCreditorFilter.PayMethodFID].Value=value;}
		}

		public int PayTermFID
		{
			get {return this[TzCreditorFilter.PayTermFID].IntValue;}
			set{this[TzCreditorFilter.PayTermFID].Value=value;}
		}

		public string FreeCode
		{
			get {return this[TzCreditorFilter.FreeCode].StringValue;}
			set{this[TzCreditorFilter.FreeCode].Value=value;}
		}

		/// <summary>
		/// OurCustomerNum is free text, so leading zeros and letters are kept.
		/// </summary>
		public string OurCustomerNum
		{
			get {return this[TzCreditorFilter.OurCustomerNum].StringValue;}
			set{this[TzCreditorFilter.OurCustomerNum].Value=value;}
		}

		public bool IsInactiv
		{
			get {return this[TzCreditorFilter.IsInactiv].BooleanValue;}
			set{this[TzCreditorFilter.IsInactiv].Value=value;}
		}

		public decimal CreditLine
		{
			get {return this[TzCreditorFilter.CreditLine].DecimalValue;}
			set{this[TzCreditorFilter.CreditLine].Value=value;}
		}

		public IPerson Person
		{
			get { return person; }
		}

		public Person PersonRow
		{
			get { return person; }
		}

		public IData PayMethods
		{
			get { return payMethodList; }
		}

		/// <summary>
		/// The contact person gets the Creditor role; Reset below does not set it again.
		/// </summary>
		public Creditor():base(TzTable.Creditor)
		{
			person.PersonRole = TzPersonRole.Creditor;
		}

		/// <summary>
		/// Resets the row and its person and empties the payment-method list, the same as Debtor.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			person.Reset ();
			payMethodList.Clear();
		}

		/// <summary>
		/// Text form uses the party key, for example "Creditor #42".
		/// </summary>
		public override string ToString()
		{
			return "Creditor #" + PartyFID;
		}
	}
}
