/*
 * Holds one debtor record as a row of the debtor table, and each property reads or writes one
 * column through the inherited indexer. The debtor owns a Person row and a list of pay methods,
 * and both are reset together with it. Setting PartyFID also writes the value into the owned
 * person, so both rows refer to the same party. The layout matches Creditor and adds the two
 * reminder flags.
 */
using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	/// <summary>
	/// COM clients reach this class only through IDebtor, because ClassInterfaceType.None
	/// suppresses a generated class interface.
	/// </summary>
	[ComVisible(true)]
	[Guid("51EC4D6F-3CCC-4e6d-819D-99E057DE6E1E")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Debtor : TzDataRow, IDebtor
	{
		/// <summary>
		/// The constructor sets this person's role to DebtorPerson.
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
			get {return this[TzDebtorFilter.partyFID].IntValue;}
			// Keeps the owned person's PartyFID in step with this row. The ID setter does not do
			// this.
			set{this[TzDebtorFilter.partyFID].Value=value; person.PartyFID=value;}
		}

		public int AccountFID
		{
			get {return this[TzDebtorFilter.accountFID].IntValue;}
			set{this[TzDebtorFilter.accountFID].Value=value;}
		}

		public int PayMethodFID
		{
			get {return this[TzDebtorFilter.payMethodFID].IntValue;}
			set{this[TzDebtorFilter.payMethodFID].Value=value;}
		}

		public int PayTermFID
		{
			get {return this[TzDebtorFilter.payTermFID].IntValue;}
			set{this[TzDebtorFilter.payTermFID].Value=value;}
		}

		public string FreeCode
		{
			get {return this[TzDebtorFilter.freeCode].StringValue;}
			set{this[TzDebtorFilter.freeCode].Value=value;}
		}

		public bool IsInactiv
		{
			get {return this[TzDebtorFilter.isInactiv].BooleanValue;}
			set{this[TzDebtorFilter.isInactiv].Value=value;}
		}

		public bool NoReminders
		{
			get {return this[TzDebtorFilter.noReminders].BooleanValue;}
			set{this[TzDebtorFilter.noReminders].Value=value;}
		}

		public bool NoRemindersFee
		{
			get {return this[TzDebtorFilter.noRemindersFee].BooleanValue;}
			set{this[TzDebtorFilter.noRemindersFee].Value=value;}
		}

		public decimal CreditLine
		{
			get {return this[TzDebtorFilter.creditLine].DecimalValue;}
			set{this[TzDebtorFilter.creditLine].Value=value;}
		}

		public IPerson Person
		{
			get { return person; }
		}

		/// <summary>
		/// Returns the same object as Person, typed as the concrete class.
		/// </summary>
		public Person PersonRow
		{
			get { return person; }
		}

		public IData PayMethods
		{
			get { return payMethodList; }
		}

		public Debtor():base(TzTable.Debtor)
		{
			person.PersonRole = TzPersonRole.DebtorPerson;
		}

		/// <summary>
		/// Resets the row, the owned person and the pay method list.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			person.Reset ();
			payMethodList.Clear();
		}

		/// <summary>
		/// For a PartyFID of 7 this returns "Debtor #7".
		/// </summary>
		public override string ToString()
		{
			return "Debtor #" + PartyFID;
		}
	}
}
