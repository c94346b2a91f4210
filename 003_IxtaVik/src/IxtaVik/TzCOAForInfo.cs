/*
 * Defines the field layouts for chart-of-accounts records and their lookups: periods, charts,
 * views, accounts, comparisons, account areas, account types, fiscal years, depreciation, report
 * filters, settings, VAT templates and reminder fees. Each TzInfo subclass overrides InitFields
 * and calls the base first so the field table exists. It then adds its named, typed fields with
 * defaults and usually marks one as the ID with SetID, which must come after that field is added.
 * The TzInfo constructor runs InitFields and then Reset, so a fresh object holds these defaults,
 * and the ToString overrides pick the text TzInfo.CompareTo sorts by. TzInterestInfo stands apart
 * as a plain id-and-name pair.
 */
using System;

namespace IxtaVik
{
	public class TzPeriodInfo : TzInfo
	{
		public TzPeriodInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("periodID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			// DateTime.Now is read once per construction; Reset restores that captured moment, not
			// the current time.
			AddField("dateFrom", typeof(DateTime), DateTime.Now);
			AddField("dateUntil", typeof(DateTime), DateTime.Now);
			SetID("periodID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}

	/// <summary>
	/// Summary description for TzCOAInfo.
	/// </summary>
	public class TzCOAInfo : TzInfo
	{
		public TzCOAInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("coaID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			AddField("isMaster", typeof(bool), false);
			SetID("coaID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}
	
	public class TzCOAViewInfo: TzInfo
	{
		public TzCOAViewInfo()
		{}
			
		protected override void InitFields()
		{
			base.InitFields();
			AddField("coaViewID", typeof(int), -1);
			AddField("coaFID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			SetID("coaViewID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}

	/// <summary>
	/// No ToString override here, so display and CompareTo use the type name, and any two accounts
	/// compare as equal.
	/// </summary>
	public class TzCOAAccountInfo: TzInfo
	{
		/// <summary>
		/// Sets the name CreateDataTable() gives its DataTable; this body runs after the base
		/// constructor has already called InitFields.
		/// </summary>
		public TzCOAAccountInfo()
		{
			tableName = "Account";
		}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("accountID", typeof(int), -1);
			AddField("accTypeFID", typeof(int), -1);
			AddField("currencyFID", typeof(int), -1);
			AddField("vatFID", typeof(int), -1);
			AddField("costCenterFID", typeof(int), -1);
			// The default 0 is a boxed int rather than a decimal; DecimalValue converts it, so
			// reading through DecimalValue gives 0.
			AddField("startingBalance", typeof(decimal), 0);
			AddField("startingBalanceFC", typeof(decimal), 0);
			AddField("isMoneyAcc", typeof(bool), false);
			AddField("isCcRequired", typeof(bool), false);
			AddField("noAccDetails", typeof(bool), false);
			AddField("noZeroPrint", typeof(bool), false);
			AddField("noDirectPosting", typeof(bool), false);
			SetID("accountID");
		}
	}
	
	public class TzCOACompareInfo: TzInfo
	{
		public TzCOACompareInfo()
		{
			tableName = "Compare";
		}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("coaTreeViewID", typeof(int), -1);
			AddField("code", typeof(string), "");
			AddField("name", typeof(string), "");
			SetID("coaTreeViewID");
		}

		public override string ToString()
		{
			// Joins the trimmed code and name, e.g. code "100 " and name "Cash" display as "100 -
			// Cash".
			return this["code"].StringTrimValue + " - " + this["name"].StringTrimValue;
		}
	}

	public class TzCOAAccountAreaInfo : TzInfo
	{
		public TzCOAAccountAreaInfo()
		{
			tableName = "AccountArea";
		}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("accAreaID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			AddField("balanceOrNominal", typeof(bool), false);
			SetID("accAreaID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}

	public class TzAccountTypeInfo : TzInfo
	{
		public TzAccountTypeInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("accTypeID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			AddField("locName", typeof(string), string.Empty);
			SetID("accTypeID");
		}

		public override string ToString()
		{
			// Shows the locName field, not name, so lists and sorting use that text.
			return this["locName"].StringTrimValue;
		}
	}
	
	public class TzFiscalYearInfo : TzInfo
	{
		public TzFiscalYearInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("fiscalYearID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			// DateTime.MinValue is the default for all four date fields until they are imported or
			// set.
			AddField("dateFrom", typeof(DateTime), DateTime.MinValue);
			AddField("dateUntil", typeof(DateTime), DateTime.MinValue);
			AddField("docdateFrom", typeof(DateTime), DateTime.MinValue);
			AddField("docdateUntil", typeof(DateTime), DateTime.MinValue);
			AddField("closedFlag", typeof(bool), false);
			AddField("isFirst", typeof(bool), false);
			AddField("resultAccountFID", typeof(int), -1);
			SetID("fiscalYearID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}

	public class TzDepreciationInfo : TzInfo
	{
		public TzDepreciationInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("depreciationID", typeof(int), -1);
			AddField("name", typeof(string), string.Empty);
			AddField("rate", typeof(decimal), 0);
			SetID("depreciationID");
		}

		public override string ToString()
		{
			return this["name"].StringTrimValue;
		}
	}

	/// <summary>
	/// Summary description for TzCOAReportFilterInfo.
	/// </summary>
	public class TzCOAReportFilterInfo : TzInfo
	{
		public TzCOAReportFilterInfo()
		{}

		/// <summary>
		/// No SetID call, so ID stays null and Import accepts tables without an ID column; there is
		/// no ToString override either.
		/// </summary>
		protected override void InitFields()
		{
			base.InitFields();
			// All six date bounds default to the construction time; the FID fields default to -1
			// and useForPreviousYear to true.
			AddField("dateFrom", typeof(DateTime), DateTime.Now);
			AddField("dateUntil", typeof(DateTime), DateTime.Now);
			AddField("prevDateFrom", typeof(DateTime), DateTime.Now);
			AddField("prevDateUntil", typeof(DateTime), DateTime.Now);
			AddField("budgetDateFrom", typeof(DateTime), DateTime.Now);
			AddField("budgetDateUntil", typeof(DateTime), DateTime.Now);
			AddField("coaFID", typeof(int), -1);
			AddField("coaViewFID", typeof(int), -1);
			AddField("accAreaFID", typeof(int), -1);
			AddField("budgetFID", typeof(int), -1);
			AddField("useForPreviousYear", typeof(bool), true);
		}
	}

	public class TzCOAPeriodsReportFilterInfo : TzInfo
	{
		public TzCOAPeriodsReportFilterInfo()
		{}

		/// <summary>
		/// Holds three parallel period slots, suffixed 1, 2 and 3 or named first, second and third,
		/// each with a date range, two balance flags, a fiscal year FID and a budget FID; like the
		/// other filter, it sets no ID.
		/// </summary>
		protected override void InitFields()
		{
			base.InitFields();
			AddField("coaFID", typeof(int), -1);
			AddField("coaViewFID", typeof(int), -1);
			AddField("accAreaFID", typeof(int), -1);
			AddField("dateFrom1", typeof(DateTime), DateTime.Now);
			AddField("dateUntil1", typeof(DateTime), DateTime.Now);
			AddField("dateFrom2", typeof(DateTime), DateTime.Now);
			AddField("dateUntil2", typeof(DateTime), DateTime.Now);
			AddField("dateFrom3", typeof(DateTime), DateTime.Now);
			AddField("dateUntil3", typeof(DateTime), DateTime.Now);
			AddField("isBalance1", typeof(bool), true);
			AddField("isBalance2", typeof(bool), true);
			AddField("isBalance3", typeof(bool), true);
			AddField("isBalanceCF1", typeof(bool), true);
			AddField("isBalanceCF2", typeof(bool), true);
			AddField("isBalanceCF3", typeof(bool), true);
			AddField("firstFiscalYearFID", typeof(int), -1);
			AddField("secondFiscalYearFID", typeof(int), -1);
			AddField("thirdFiscalYearFID", typeof(int), -1);
			AddField("firstBudgetFID", typeof(int), -1);
			AddField("secondBudgetFID", typeof(int), -1);
			AddField("thirdBudgetFID", typeof(int), -1);
		}
	}

	public class TzCOASettingsInfo: TzInfo
	{
		public TzCOASettingsInfo()
		{}
				
		/// <summary>
		/// coaID is present but never passed to SetID, so ID is null and Import requires no ID
		/// column.
		/// </summary>
		protected override void InitFields()
		{
			base.InitFields ();
			AddField("coaID", typeof(int), -1);
			AddField("coaViewID", typeof(int), -1);
			AddField("accAreaID", typeof(int), -1);
			AddField("isMaster", typeof(bool), false);
		}
	}

	public class TzVATTemplateInfo : TzInfo
	{
		public TzVATTemplateInfo()
		{}

		protected override void InitFields()
		{
			base.InitFields();
			AddField("vatID", typeof(int), -1);
			AddField("code", typeof(string), string.Empty);
			SetID("vatID");
		}

		public override string ToString()
		{
			// Displays the trimmed VAT code rather than a name.
			return this["code"].StringTrimValue;
		}
	}
	/// <summary>
	/// Summary description for TzReminderFeeInfo.
	/// </summary>
	public class TzReminderFeeInfo : TzInfo
	{
		public TzReminderFeeInfo()
		{}

		/// <summary>
		/// Without a ToString override, these compare equal under TzInfo.CompareTo because each
		/// shows its type name.
		/// </summary>
		protected override void InitFields()
		{
			base.InitFields();
			AddField("reminderFeeID", typeof(int), -1);
			AddField("dayorder", typeof(int), 0);
			AddField("days", typeof(int), 0);
			AddField("fee", typeof(decimal), 0);
			SetID("reminderFeeID");
		}
	}

	/// <summary>
	/// A plain holder, not a TzInfo: no field table, Import, Export or ID support, just two public
	/// fields.
	/// </summary>
	public class TzInterestInfo
	{
		public int interestID = -1;
		public string name = "";

		public TzInterestInfo()
		{}

		public TzInterestInfo(int interestID, string name)
		{
			this.interestID = interestID;
			this.name = name;
		}

		public override string ToString()
		{
			// Returns name as stored, untrimmed; the two-argument constructor accepts it without
			// checks.
			return this.name;
		}
	}
	
}
