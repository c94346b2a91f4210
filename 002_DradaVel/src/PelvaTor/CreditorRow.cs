/*
 * Holds a creditor record together with an owned PersonRow and a list of PayMethodRow children.
 * The party key is written both to this row and to the owned person. Reset clears the row, then
 * the person, then the list, and keeps the same instances.
 */
using System.Collections.Generic;

using IxtaVik;

namespace PelvaTor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CreditorRow : TzDataRow
	{
		/// <summary>
		/// Created once per row and never replaced, so a reference taken from Person stays valid
		/// across Reset but sees the cleared contents.
		/// </summary>
		private PersonRow person = new PersonRow();
		private List<PayMethodRow> payMethodList = new List<PayMethodRow>();

		public CreditorRow() : base( TzTable.Creditor )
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
			// For PartyFID 42 this yields "Creditor #42".
			return "Creditor #" + PartyFID;
		}

		public int PartyFID 
		{
			get { return this[ TzCreditorFilter.partyFID ].IntValue; }
			// Keeps the owned person's PartyFID in step with this row; writing the column straight
			// through the indexer skips that step.
			set 
			{ 
				this[ TzCreditorFilter.partyFID ].Value = value;
				person.PartyFID = value;
			}
		}

		public int AccountFID 
		{
			get { return this[ TzCreditorFilter.accountFID ].IntValue; }
			set { this[ TzCreditorFilter.accountFID ].Value = value; }
		}

		public int PayMethodFID 
		{
			get { return this[ TzCreditorFilter.payMethodFID ].IntValue; }
			set { this[ TzCreditorFilter.payMethodFID ].Value = value; }
		}

		public int PayTermFID 
		{
			get { return this[ TzCreditorFilter.payTermFID ].IntValue; }
			set { this[ TzCreditorFilter.payTermFID ].Value = value; }
		}

		public string FreeCode 
		{
			get { return this[ TzCreditorFilter.freeCode ].StringValue; }
			set { this[ TzCreditorFilter.freeCode ].Value = value; }
		}

		public string OurCustomerNum 
		{
			get { return this[ TzCreditorFilter.ourCustomerNum ].StringValue; }
			set { this[ TzCreditorFilter.ourCustomerNum ].Value = value; }
		}

		public bool IsInactiv 
		{
			get { return this[ TzCreditorFilter.isInactiv ].BooleanValue; }
			set { this[ TzCreditorFilter.isInactiv ].Value = value; }
		}

		public decimal CreditLine 
		{
			get { return this[ TzCreditorFilter.creditLine ].DecimalValue; }
			set { this[ TzCreditorFilter.creditLine ].Value = value; }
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
