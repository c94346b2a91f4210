/*
 * Holds one creditor record as a row of the creditor table, and each property reads or writes one
 * column through the inherited indexer. The creditor owns a Person row and a list of pay methods,
 * and both are reset together with it. Setting PartyFID writes the same value into the owned
 * person, so both rows refer to one party.
 */
using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// COM can see this class. Because ClassInterfaceType.None is set, COM clients reach it only
	/// through ICreditor and not through a generated class interface.
	/// </summary>
	[ComVisible(true)]
	[Guid("4332D95E-65B3-4075-ABCA-C8C422A926B1")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Creditor : TzDataRow, ICreditor
	{
		/// <summary>
		/// The constructor sets this person's role to CreditorPerson.
		/// </summary>
		internal Person	person = new Person();
		internal DataList	payMethodList = new DataList();

		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public int PartyFID
		{
			get {return this[TzCreditorFilter.partyFID].IntValue;}
			// Only this setter copies the party key into person.PartyFID. Setting ID leaves the
			// person unchanged.
			set{this[TzCreditorFilter.partyFID].Value=value; person.PartyFID=value;}
		}

		public int AccountFID
		{
			get {return this[TzCreditorFilter.accountFID].IntValue;}
			set{this[TzCreditorFilter.accountFID].Value=value;}
		}

		public int PayMethodFID
		{
			get {return this[TzCreditorFilter.payMethodFID].IntValue;}
			set{this[TzCreditorFilter.payMethodFID].Value=value;}
		}

		public int PayTermFID
		{
			get {return this[TzCreditorFilter.payTermFID].IntValue;}
			set{this[TzCreditorFilter.payTermFID].Value=value;}
		}

		public string FreeCode
		{
			get {return this[TzCreditorFilter.freeCode].StringValue;}
			set{this[TzCreditorFilter.freeCode].Value=value;}
		}

		public string OurCustomerNum
		{
			get {return this[TzCreditorFilter.ourCustomerNum].StringValue;}
			set{this[TzCreditorFilter.ourCustomerNum].Value=value;}
		}

		public bool IsInactiv
		{
			get {return this[TzCreditorFilter.isInactiv].BooleanValue;}
			set{this[TzCreditorFilter.isInactiv].Value=value;}
		}

		public decimal CreditLine
		{
			get {return this[TzCreditorFilter.creditLine].DecimalValue;}
			set{this[TzCreditorFilter.creditLine].Value=value;}
		}

		public IPerson Person
		{
			get { return person; }
		}

		/// <summary>
		/// Returns the same object as Person, but with its concrete type for code inside the
		/// library.
		/// </summary>
		public Person PersonRow
		{
			get { return person; }
		}

		public IData PayMethods
		{
			get { return payMethodList; }
		}

		public Creditor():base(TzTable.Creditor)
		{
			person.PersonRole = TzPersonRole.CreditorPerson;
		}

		/// <summary>
		/// Resets the row, then the owned person, then empties the pay method list, so a reused
		/// Creditor also drops them.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			person.Reset ();
			payMethodList.Clear();
		}

		/// <summary>
		/// For a PartyFID of 42 this returns "Creditor #42".
		/// </summary>
		public override string ToString()
		{
			return "Creditor #" + PartyFID;
		}
	}
}
