using System.Collections.Generic;

using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Supplier record for a party, owning its own contact person and list of payment methods.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CreditorRow : TzDataRow
	{
		private PersonRow person = new PersonRow();
		private List<PayMethodRow> payMethodList = new List<PayMethodRow>();

		public CreditorRow() : base( TzTable.Creditor )
		{
		}

		/// <summary>
		/// Clears this row's columns, the owned person and the payment method list together.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			person.Reset();
			payMethodList.Clear();
		}


		public override string ToString()
		{
			return "Creditor #" + PartyFID;
		}

		public int PartyFID 
		{
			get { return this[ TzCreditorFilter.PartyFID ].IntValue; }
			// The setter also copies the key into the owned person, so both point at the same
			// party; writing the column directly would skip this.
			set 
			{ 
				this[ TzCreditorFilter.PartyFID ].Value = value;
				person.PartyFID = value;
			}
		}

		public int AccountFID 
		{
			get { return this[ TzCreditorFilter.AccountFID ].IntValue; }
			set { this[ TzCreditorFilter.AccountFID ].Value = value; }
		}

		public int PayMethodFID 
		{
			get { return this[ TzCreditorFilter.PayMethodFID ].IntValue; }
			set { this[ TzCreditorFilter.PayMethodFID ].Value = value; }
		}

		public int PayTermFID 
		{
			get { return this[ TzCreditorFilter.PayTermFID ].IntValue; }
			set { this[ TzCreditorFilter.PayTermFID ].Value = value; }
		}

		public string FreeCode 
		{
			get { return this[ TzCreditorFilter.FreeCode ].StringValue; }
			set { this[ TzCreditorFilter.FreeCode ].Value = value; }
		}

		public string OurCustomerNum 
		{
			get { return this[ TzCreditorFilter.OurCustomerNum ].StringValue; }
			set { this[ TzCreditorFilter.OurCustomerNum ].Value = value; }
		}

		public bool IsInactiv 
		{
			get { return this[ TzCreditorFilter.IsInactiv ].BooleanValue; }
			set { this[ TzCreditorFilter.IsInactiv ].Value = value; }
		}

		public decimal CreditLine 
		{
			get { return this[ TzCreditorFilter.CreditLine ].DecimalValue; }
			set { this[ TzCreditorFilter.CreditLine ].Value = value; }
		}

		public PersonRow Person
		{
			get { return person; }
		}

		/// <summary>
		/// Returns the live list, so callers' changes act on this row directly.
		/// </summary>
		public List<PayMethodRow> PayMethods 
		{
			get { return payMethodList; }
		}
	}
}
