/*
 * Holds a debtor record together with an owned PersonRow and a list of PayMethodRow children, plus
 * flags for reminders and reminder fees. Setting PartyFID writes the key to this row and to the
 * owned person. Reset clears the row, then the person, then the list, and keeps the same
 * instances, so references held by callers stay usable.
 */
using System.Collections.Generic;

using IxtaVik;

namespace PelvaTor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DebtorRow : TzDataRow
	{
		private PersonRow person = new PersonRow();
		/// <summary>
		/// PayMethods returns this list itself, not a copy, so adds and removes by callers change
		/// the row's children directly, and Reset empties them for everyone holding the reference.
		/// </summary>
		private List<PayMethodRow> payMethodList = new List<PayMethodRow>();

		public DebtorRow() : base( TzTable.Debtor )
		{
		}

		public override void Reset()
		{
			base.Reset();
			person.Reset();
			payMethodList.Clear();
		}


		public override string ToString()
		{
			return "Debtor #" + PartyFID;
		}

		public int PartyFID 
		{
			get { return this[ TzDebtorFilter.partyFID ].IntValue; }
			// Keeps the owned person's PartyFID in step with this row; a value written straight
			// through the indexer is not copied to the person.
			set 
			{ 
				this[ TzDebtorFilter.partyFID ].Value = value;
				person.PartyFID = value;
			}
		}

		public int AccountFID 
		{
			get { return this[ TzDebtorFilter.accountFID ].IntValue; }
			set { this[ TzDebtorFilter.accountFID ].Value = value; }
		}

		public int PayMethodFID 
		{
			get { return this[ TzDebtorFilter.payMethodFID ].IntValue; }
			set { this[ TzDebtorFilter.payMethodFID ].Value = value; }
		}

		public int PayTermFID 
		{
			get { return this[ TzDebtorFilter.payTermFID ].IntValue; }
			set { this[ TzDebtorFilter.payTermFID ].Value = value; }
		}

		public string FreeCode 
		{
			get { return this[ TzDebtorFilter.freeCode ].StringValue; }
			set { this[ TzDebtorFilter.freeCode ].Value = value; }
		}

		public bool IsInactiv 
		{
			get { return this[ TzDebtorFilter.isInactiv ].BooleanValue; }
			set { this[ TzDebtorFilter.isInactiv ].Value = value; }
		}

		public bool NoReminders 
		{
			get { return this[ TzDebtorFilter.noReminders ].BooleanValue; }
			set { this[ TzDebtorFilter.noReminders ].Value = value; }
		}

		public bool NoRemindersFee 
		{
			get { return this[ TzDebtorFilter.noRemindersFee ].BooleanValue; }
			set { this[ TzDebtorFilter.noRemindersFee ].Value = value; }
		}

		public decimal CreditLine 
		{
			get { return this[ TzDebtorFilter.creditLine ].DecimalValue; }
			set { this[ TzDebtorFilter.creditLine ].Value = value; }
		}

		public PersonRow Person
		{
			get { return person; }
		}

		public List<PayMethodRow> PayMethods 
		{
			get { return payMethodList; }
		}
	}
}
