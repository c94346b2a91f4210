/*
 * Three typed record views for payment terms. A pay type carries a person role and a manual flag.
 * A pay term carries a code, a description, due days and an owned list of detail rows. A detail
 * row carries a term key, a day count and a discount. Only PayTermRow owns children, and its Reset
 * clears them after the base row.
 */
using System.Collections.Generic;

using IxtaVik;

namespace PelvaTor
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PayTypeRow : TzDataRow
	{
		public PayTypeRow() : base( TzTable.PayType )
		{
		}

		public override string ToString()
		{
			return Name;
		}

		public int PersonRoleFID 
		{
			get { return this[ TzPayTypeFilter.personRoleFID ].IntValue; }
			set { this[ TzPayTypeFilter.personRoleFID ].Value = value; }
		}

		public TzPersonRole PersonRole
		{
			// Same unchecked int-to-enum cast as PersonRow.PersonRole, so undefined numbers pass
			// through.
			get { return (TzPersonRole) PersonRoleFID; }
			set { PersonRoleFID = (int) value; }
		}

		public string Name 
		{
			get { return this[ TzPayTypeFilter.name ].StringValue; }
			set { this[ TzPayTypeFilter.name ].Value = value; }
		}

		public bool IsManual
		{
			get { return this[ TzPayTypeFilter.isManual ].BooleanValue; }
			set { this[ TzPayTypeFilter.isManual ].Value = value; }
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PayTermRow : TzDataRow
	{
		/// <summary>
		/// Callers fill this through Details, which hands out the list itself; nothing here sets
		/// each detail's PayTermFID to match this term.
		/// </summary>
		private List<PayTermDetailRow> details = new List<PayTermDetailRow>();

		public PayTermRow() : base( TzTable.PayTerm )
		{
		}

		public override void Reset()
		{
			base.Reset();
			details.Clear();
		}

		public override string ToString()
		{
			// Code "N30" with description "Net" gives "N30 - Net".
			return Code + " - " + Description;
		}

		public string Code 
		{
			get { return this[ TzPayTermFilter.code ].StringValue; }
			set { this[ TzPayTermFilter.code ].Value = value; }
		}

		public string Description
		{
			get { return this[ TzPayTermFilter.description ].StringValue; }
			set { this[ TzPayTermFilter.description ].Value = value; }
		}

		public int DueDays
		{
			get { return this[ TzPayTermFilter.dueDays ].IntValue; }
			set { this[ TzPayTermFilter.dueDays ].Value = value; }
		}

		public List<PayTermDetailRow> Details 
		{
			get { return details; }
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PayTermDetailRow : TzDataRow
	{
		public PayTermDetailRow() : base( TzTable.PayTermDetail )
		{
		}

		public override string ToString()
		{
			// WithinDays 10 gives "PayTermDetail: 10".
			return "PayTermDetail: " + WithinDays;
		}

		public int PayTermFID 
		{
			get { return this[ TzPayTermDetailFilter.payTermFID ].IntValue; }
			set { this[ TzPayTermDetailFilter.payTermFID ].Value = value; }
		}

		public int WithinDays
		{
			get { return this[ TzPayTermDetailFilter.withinDays ].IntValue; }
			set { this[ TzPayTermDetailFilter.withinDays ].Value = value; }
		}

		public decimal Discount
		{
			get { return this[ TzPayTermDetailFilter.discount ].DecimalValue; }
			set { this[ TzPayTermDetailFilter.discount ].Value = value; }
		}
	}
}
