/*
 * Defines the concrete license items, each tying a license group to the base TzLicenseItem through
 * the GroupType override and passing an item type, and sometimes a fixed code, to a base
 * constructor. A few items also override the restriction hooks. The party and transaction items
 * report a restriction with a fixed default and a count of -1. The user-account item reports
 * itself as licensed whatever value it gets and adds DefaultUserCount to the licensed restriction.
 * Subclasses of the general-ledger item inherit its group.
 */
namespace IxtaVik
{
	#region COA

	public class TzCOALicenseItem: TzLicenseItem
	{
		protected override TzLicenseGroupType GroupType
		{
			get { return TzLicenseGroupType.COA; }
		}

		public TzCOALicenseItem(TzLicenseItemType type)
			: base(type)
		{
		}
		public TzCOALicenseItem(string code, TzLicenseItemType type)
			: base(code, type)
		{
		}
	}

	#endregion 

	#region PartyAddressLicenseItem
	public class TzPartyAddressLicenseItem: TzLicenseItem
	{
		protected override TzLicenseGroupType GroupType
		{
			get { return TzLicenseGroupType.PartyAddress; }
		}

		public TzPartyAddressLicenseItem(TzLicenseItemType type)
			: base(type)
		{
		}
	}
	#endregion

	#region GenerealLedgerLicenseItem

	public class TzGenerealLedgerLicenseItem: TzLicenseItem
	{
		protected override TzLicenseGroupType GroupType
		{
			get { return TzLicenseGroupType.GenerealLedger; }
		}
		
		public TzGenerealLedgerLicenseItem(TzLicenseItemType type)
			: base(type)
		{
		}
		public TzGenerealLedgerLicenseItem(string code, TzLicenseItemType type)
			: base(code, type)
		{
		}
	}

	/// <summary>
	/// Takes the general-ledger group from its base but passes PartyAddress as its item type; the
	/// default restriction is 100 and the count hook returns -1 whatever licensed value it
	/// receives.
	/// </summary>
	public class TzPartyLicenseItem:TzGenerealLedgerLicenseItem
	{
		public TzPartyLicenseItem():
			base(TzLicenseItemType.PartyAddress)
		{}
		protected override bool OnGetIsRestriction()
		{
			return true;
		}

		protected override int OnGetDefaultRestriction()
		{
			return 100;
		}
    protected override int OnGetRestrictionCount(int licensedRestriction)
    {
      return -1;
    }
	}

	/// <summary>
	/// Follows the same restriction pattern as the party item, with a default of 200 and a count of
	/// -1 regardless of the licensed value.
	/// </summary>
	public class TzTransactionLicenseItem : TzGenerealLedgerLicenseItem
	{
		public TzTransactionLicenseItem()
			: base(TzLicenseItemType.GeneralTransaction)
		{
		}
		protected override bool OnGetIsRestriction()
		{
			return true;
		}

		protected override int OnGetDefaultRestriction()
		{
			return 200;
		}
    protected override int OnGetRestrictionCount(int licensedRestriction)
    {
      return -1;
    }
	}
	/// <summary>
	/// Adds no overrides, so it differs from its base only in the fixed code and item type it
	/// passes up.
	/// </summary>
	public class TzRecurrentTransactionLicenseItem : TzGenerealLedgerLicenseItem
	{
		public TzRecurrentTransactionLicenseItem()
			: base("1040", TzLicenseItemType.RecurrentTransaction)
		{
		}
	}
	#endregion

	#region ReceivablesLicenseItem

	public class TzReceivablesLicenseItem: TzLicenseItem
	{
		protected override TzLicenseGroupType GroupType
		{
			get { return TzLicenseGroupType.Receivables; }
		}

		public TzReceivablesLicenseItem(TzLicenseItemType type)
			: base(type)
		{
		}
		public TzReceivablesLicenseItem(string code, TzLicenseItemType type)
			: base(code, type)
		{
		}
	}

	#endregion

	#region PayablesLicenseItem

	public class TzPayablesLicenseItem: TzLicenseItem
	{
		protected override TzLicenseGroupType GroupType
		{
			get { return TzLicenseGroupType.Payables; }
		}

		public TzPayablesLicenseItem(TzLicenseItemType type)
			: base(type)
		{
		}
	}

	#endregion

	#region BudgetingLicenseItem

	public class TzBudgetingLicenseItem: TzLicenseItem
	{
		protected override TzLicenseGroupType GroupType
		{
			get { return TzLicenseGroupType.Budgeting; }
		}

		public TzBudgetingLicenseItem(TzLicenseItemType type)
			: base(type)
		{
		}
	}

	#endregion

	#region ReportingLicenseItem

	public class TzReportingSystemLicenseItem: TzLicenseItem
	{
		protected override TzLicenseGroupType GroupType
		{
			get { return TzLicenseGroupType.ReportingSystem; }
		}

		public TzReportingSystemLicenseItem(TzLicenseItemType type)
			: base(type)
		{
		}
	}

	#endregion

	#region NONELicenseItem

  public class TzNONELicenseItem : TzLicenseItem
  {
    protected override TzLicenseGroupType GroupType
    {
      get { return TzLicenseGroupType.NONE; }
    }

    public TzNONELicenseItem()
      : base(TzLicenseItemType.NONE)
    {
    }
  }
	#endregion

	#region UserAccountLicenseItem

	public class TzUserAccountLicenseItem : TzLicenseItem
	{
		/// <summary>
		/// Public and mutable: changing it alters both the default restriction and the amount
		/// OnGetRestrictionCount adds, for every instance at once.
		/// </summary>
		public static int DefaultUserCount = 2;
		public static string UserLicenseCode = "9000";

		public TzUserAccountLicenseItem()
			: base(TzUserAccountLicenseItem.UserLicenseCode, TzLicenseItemType.UserAccount)
		{
		}
		/// <summary>
		/// Ignores the incoming license value and returns true.
		/// </summary>
		protected override bool OnGetIsLicensed(bool liceseValue)
		{
			return true;
		}

		protected override TzLicenseGroupType GroupType{ get{return TzLicenseGroupType.Misc;} }
		protected override bool OnGetIsRestriction()
		{
			return true;
		}

		protected override int OnGetDefaultRestriction()
		{
			return TzUserAccountLicenseItem.DefaultUserCount;
		}

		/// <summary>
		/// Adds the default on top of what the license grants; for example, a licensed restriction
		/// of 3 gives 3 + 2 = 5 while DefaultUserCount stays 2.
		/// </summary>
		protected override int OnGetRestrictionCount(int licensedRestriction)
		{
			return licensedRestriction + TzUserAccountLicenseItem.DefaultUserCount;
		}
	}

	#endregion
}
