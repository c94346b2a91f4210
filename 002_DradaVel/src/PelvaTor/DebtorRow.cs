using System.Collections.Generic;

using IxtaVik;

namespace PelvaTor
{
	/// <summary>
	/// Customer record for a party, owning its own contact person and list of payment methods.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DebtorRow : TzDataRow
	{
		private PersonRow person = new PersonRow();
		/// <summary>
		/// The payment methods live only in this list; Reset clears it and the caller saves them
		/// separately.
		/// </summary>
		private List<PayMethodRow> payMethodList = new List<PayMethodRow>();

		public DebtorRow() : base( TzTable.Debtor )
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
			return "Debtor #" + PartyFID;
		}

		public int PartyFID 
		{
			get { return this[ TzDebtorFilter.PartyFID ].IntValue; }
			// The setter also copies the key into the owned person, so both stay tied to the same
			// party; writing the column directly would skip this.
			set 
			{ 
				this[ TzDebtorFilter.PartyFID ].Value = value;
				person.PartyFID = value;
			}
		}

		public int AccountFID 
		{
			get { return this[ TzDebtorFilter.AccountFID ].IntValue; }
			set { this[ TzDebtorFilter.AccountFID ].Value = value; }
		}

		public int PayMethodFID 
		{
			get { return this[ TzDebtorFilter.PayMethodFID ].IntValue; }
			set { this[ TzDebtorFilter.PayMethodFID ].Value = value; }
		}

		public int PayTermFID 
		{
			get { return this[ TzDebtorFilter.PayTermFID ].IntValue; }
			set { this[ TzDebtorFilter.PayTermFID ].Value = value; }
		}

		public string FreeCode 
		{
			get { return this[ TzDebtorFilter.FreeCode ].StringValue; }
			set { this[ TzDebtorFilter.FreeCode ].Value = value; }
		}

		public bool IsInactiv 
		{
			get { return this[ TzDebtorFilter.IsInactiv ].BooleanValue; }
			set { this[ TzDebtorFilter.IsInactiv ].Value = value; }
		}

		public bool NoReminders 
		{
			get { return this[ TzDebtorFilter.NoReminders ].BooleanValue; }
			set { this[ TzDebtorFilter.NoReminders ].Value = value; }
		}

		public bool NoRemindersFee 
		{
			get { return this[ TzDebtorFilter.NoRemindersFee ].BooleanValue; }
			set { this[ TzDebtorFilter.NoRemindersFee ].Value = value; }
		}

		public decimal CreditLine 
		{
			get { return this[ TzDebtorFilter.CreditLine ].DecimalValue; }
			set { this[ TzDebtorFilter.CreditLine ].Value = value; }
		}

		public PersonRow Person
		{
			get { return person; }
		}

		/// <summary>
		/// Returns the live list, so callers' additions and removals change this row directly.
		/// </summary>
		public List<PayMethodRow> PayMethods 
		{
			get { return payMethodList; }
		}
	}
}
