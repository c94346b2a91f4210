using System;

namespace IxtaVik
{
    // *************************************** ZFILTER ENUM ***************************************

    /// <summary>
    /// Filters for budget table
    /// </summary>
    [TzSetupTable(TzTable.Budget, true)]
    public enum TzBudgetFrnFilter
    {
        /// <summary>
        /// Id of table instance which contents budget
        /// </summary>
        [TzReference("clientFID", TzBudgetFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
        clientFID,
        /// <summary>
        /// Shows is budget default
        /// </summary>
        [TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultBudget)]
        isDefault,
        /// <summary>
        /// Name of fiscal year linked to budget
        /// </summary>
        [TzReference("fiscalYearName", TzBudgetFilter.fiscalYearFID, TzFiscalYearFilter.name)]
        [TzDescription("Name of fiscal year in which budget presents", TzRequieredState.optional)]
        [TzValidationField]
        fiscalYearName
    }



    /// <summary>
    /// Filters for budget periods table
    /// </summary>
    [TzSetupTable(TzTable.BudgetPeriod)]
    public enum TzBudgetPeriodFilter
    {
        /// <summary>
        /// Unique identifier of budget period
        /// </summary>
        [TzDescription("Budget period unique identifier", TzRequieredState.optional)]
        [TzField("budgetPeriodID", TzFieldType.Integer1m)]
        budgetPeriodID,
        /// <summary>
        /// Link to account
        /// </summary>
        [TzCoincedenceField]
        [TzDescription("Link to account", TzRequieredState.requiered)]
        [TzJoin(TzAccountFilter.accountID, TzRemoveConstraint.Auto)]
        [TzField("accountFID", TzFieldType.Integer1m)]
        accountFID,
        /// <summary>
        /// Link to budget
        /// </summary>
        [TzCoincedenceField]
        [TzDescription("Link to budget which contains this period", TzRequieredState.requiered)]
        [TzJoin(TzBudgetFilter.budgetID, TzRemoveConstraint.Auto)]
        [TzField("budgetFID", TzFieldType.Integer1m)]
        [TzExportField(TzExportFieldKind.AlwaysExportable)]
        budgetFID,
        /// <summary>
        /// Budget period date
        /// </summary>
        [TzXmlDateReplaceField(periodDate)]
        [TzCoincedenceField]
        [TzDescription("Period end date (one month)", TzRequieredState.requiered)]
        [TzField("periodDate", TzFieldType.Date)]
        periodDate,
        /// <summary>
        /// Budget period amount
        /// </summary>
        [TzDescription("Period amount", TzRequieredState.requiered)]
        [TzField("amount", TzFieldType.Decimal0)]
        amount
    }



    /// <summary>
    /// Filters for budget period auxilliary data
    /// </summary>
    [TzSetupTable(TzTable.BudgetPeriod, true)]
    public enum TzBudgetPeriodFrnFilter
    {
        /// <summary>
        /// Id of table instance which contents budget period
        /// </summary>
        [TzReference("clientFID", TzBudgetPeriodFilter.budgetFID, TzBudgetFrnFilter.clientFID)]
        clientFID,
        /// <summary>
        /// Id of fiscal year to which budget period is linked
        /// </summary>
        [TzReference("fiscalYearFID", TzBudgetPeriodFilter.budgetFID, TzBudgetFilter.fiscalYearFID)]
        fiscalYearFID,
        /// <summary>
        /// Name of budget
        /// </summary>
        [TzReference("budgetName", TzBudgetPeriodFilter.budgetFID, TzBudgetFilter.name)]
        [TzDescription("Name of budget", TzRequieredState.optional)]
        [TzValidationField]
        budgetName,
        /// <summary>
        /// Name of fiscal year to which budget period is linked
        /// </summary>
        [TzReference("fiscalYearName", TzBudgetPeriodFilter.budgetFID, TzBudgetFrnFilter.fiscalYearName)]
        [TzDescription("Name of fiscal year in which budget period presents", TzRequieredState.optional)]
        [TzValidationField]
        fiscalYearName,
        /// <summary>
        /// Budget period amount code
        /// </summary>
        [TzReference("accountCode", TzBudgetPeriodFilter.accountFID, TzAccountFrnFilter.code)]
        [TzDescription("Code of linked account", TzRequieredState.optional)]
        [TzValidationField]
        accountCode,
        /// <summary>
        /// Budget period amount name
        /// </summary>
        [TzReference("accountName", TzBudgetPeriodFilter.accountFID, TzAccountFrnFilter.name)]
        accountName
    }



    /// <summary>
    /// Budget period kinds
    /// </summary>
    public enum TzBudgetPeriods : uint
    {
        /// <summary>
        /// No periods
        /// </summary>
        Nothing = 0,
        /// <summary>
        /// Yearly periods
        /// </summary>
        Year = 1,
        /// <summary>
        /// Quarterly periods
        /// </summary>
        Quarters = 2,
        /// <summary>
        /// Monthly periods
        /// </summary>
        Monthes = 4,
        /// <summary>
        /// All periods
        /// </summary>
        All = Year | Quarters | Monthes
    }
    // *************************************** ZFILTER ENUM ***************************************

    /// <summary>
    /// COA amount string aliases
    /// </summary>
    public enum TzCOAAmountStringAliases
    {
        /// <summary>
        /// Date from of the first amount for COA
        /// </summary>
        [TzAliasLocName(534670, "from1")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom1, "ReportFilter", "dateFrom1", "from1")]
        [TzLocalization(534706, "Date From Amount 1")]
        dateFrom1,
        /// <summary>
        /// Date from of the second amount for COA
        /// </summary>
        [TzAliasLocName(534671, "from2")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom2, "ReportFilter", "dateFrom2", "from2")]
        [TzLocalization(534707, "Date From Amount 2")]
        dateFrom2,
        /// <summary>
        /// Date from of the third amount for COA
        /// </summary>
        [TzAliasLocName(534672, "from3")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom3, "ReportFilter", "dateFrom3", "from3")]
        [TzLocalization(534708, "Date From Amount 3")]
        dateFrom3,
        /// <summary>
        /// Date from of the four amount for COA
        /// </summary>
        [TzAliasLocName(534673, "from4")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom4, "ReportFilter", "dateFrom4", "from4")]
        [TzLocalization(534709, "Date From Amount 4")]
        dateFrom4,
        /// <summary>
        /// Date from of the five amount for COA
        /// </summary>
        [TzAliasLocName(534674, "from5")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom5, "ReportFilter", "dateFrom5", "from5")]
        [TzLocalization(534710, "Date From Amount 5")]
        dateFrom5,
        /// <summary>
        /// Date from of the six amount for COA
        /// </summary>
        [TzAliasLocName(534675, "from6")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom6, "ReportFilter", "dateFrom6", "from6")]
        [TzLocalization(534711, "Date From Amount 6")]
        dateFrom6,
        /// <summary>
        /// Date from of the seven amount for COA
        /// </summary>
        [TzAliasLocName(534676, "from7")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom7, "ReportFilter", "dateFrom7", "from7")]
        [TzLocalization(534712, "Date From Amount 7")]
        dateFrom7,
        /// <summary>
        /// Date from of the eight amount for COA
        /// </summary>
        [TzAliasLocName(534677, "from8")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom8, "ReportFilter", "dateFrom8", "from8")]
        [TzLocalization(534713, "Date From Amount 8")]
        dateFrom8,
        /// <summary>
        /// Date from of the nine amount for COA
        /// </summary>
        [TzAliasLocName(534678, "from9")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom9, "ReportFilter", "dateFrom9", "from9")]
        [TzLocalization(534714, "Date From Amount 9")]
        dateFrom9,
        /// <summary>
        /// Date from of the ten amount for COA
        /// </summary>
        [TzAliasLocName(534679, "from10")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom10, "ReportFilter", "dateFrom10", "from10")]
        [TzLocalization(534715, "Date From Amount 10")]
        dateFrom10,
        /// <summary>
        /// Date from of the eleven amount for COA
        /// </summary>
        [TzAliasLocName(534680, "from11")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom11, "ReportFilter", "dateFrom11", "from11")]
        [TzLocalization(534716, "Date From Amount 11")]
        dateFrom11,
        /// <summary>
        /// Date from of the twelve amount for COA
        /// </summary>
        [TzAliasLocName(534681, "from12")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateFrom12, "ReportFilter", "dateFrom12", "from12")]
        [TzLocalization(534717, "Date From Amount 12")]
        dateFrom12,
        /// <summary>
        /// End date of the first amount for COA
        /// </summary>
        [TzAliasLocName(534682, "until1")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil1, "ReportFilter", "dateUntil1", "until1")]
        [TzLocalization(534718, "Date Until Amount 1")]
        dateUntil1,
        /// <summary>
        /// End date of the second amount for COA
        /// </summary>
        [TzAliasLocName(534683, "until2")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil2, "ReportFilter", "dateUntil2", "until2")]
        [TzLocalization(534719, "Date Until Amount 2")]
        dateUntil2,
        /// <summary>
        /// End date of the third amount for COA
        /// </summary>
        [TzAliasLocName(534684, "until3")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil3, "ReportFilter", "dateUntil3", "until3")]
        [TzLocalization(534720, "Date Until Amount 3")]
        dateUntil3,
        /// <summary>
        /// End date of the four amount for COA
        /// </summary>
        [TzAliasLocName(534685, "until4")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil4, "ReportFilter", "dateUntil4", "until4")]
        [TzLocalization(534721, "Date Until Amount 4")]
        dateUntil4,
        /// <summary>
        /// End date of the five amount for COA
        /// </summary>
        [TzAliasLocName(534686, "until5")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil5, "ReportFilter", "dateUntil5", "until5")]
        [TzLocalization(534722, "Date Until Amount 5")]
        dateUntil5,
        /// <summary>
        /// End date of the six amount for COA
        /// </summary>
        [TzAliasLocName(534687, "until6")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil6, "ReportFilter", "dateUntil6", "until6")]
        [TzLocalization(534723, "Date Until Amount 6")]
        dateUntil6,
        /// <summary>
        /// End date of the seven amount for COA
        /// </summary>
        [TzAliasLocName(534688, "until7")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil7, "ReportFilter", "dateUntil7", "until7")]
        [TzLocalization(534724, "Date Until Amount 7")]
        dateUntil7,
        /// <summary>
        /// End date of the eight amount for COA
        /// </summary>
        [TzAliasLocName(534689, "until8")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil8, "ReportFilter", "dateUntil8", "until8")]
        [TzLocalization(534725, "Date Until Amount 8")]
        dateUntil8,
        /// <summary>
        /// End date of the nine amount for COA
        /// </summary>
        [TzAliasLocName(534690, "until9")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil9, "ReportFilter", "dateUntil9", "until9")]
        [TzLocalization(534726, "Date Until Amount 9")]
        dateUntil9,
        /// <summary>
        /// End date of the ten amount for COA
        /// </summary>
        [TzAliasLocName(534691, "until10")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil10, "ReportFilter", "dateUntil10", "until10")]
        [TzLocalization(534727, "Date Until Amount 10")]
        dateUntil10,
        /// <summary>
        /// End date of the eleven amount for COA
        /// </summary>
        [TzAliasLocName(534692, "until11")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil11, "ReportFilter", "dateUntil11", "until11")]
        [TzLocalization(534728, "Date Until Amount 11")]
        dateUntil11,
        /// <summary>
        /// End date of the twelve amount for COA
        /// </summary>
        [TzAliasLocName(534693, "until12")]
        [TzDSStringAlias(TzCOAAmountStringAliases.dateUntil12, "ReportFilter", "dateUntil12", "until12")]
        [TzLocalization(534729, "Date Until Amount 12")]
        dateUntil12,
        /// <summary>
        /// Fiscal year period name of the first amount for COA
        /// </summary>
        [TzAliasLocName(534694, "FY1")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY1, "ReportFilter", "columnName1", "FY1")]
        [TzLocalization(534730, "Fiscal Year Amount 1")]
        FY1,
        /// <summary>
        /// Fiscal year period name of the second amount for COA
        /// </summary>
        [TzAliasLocName(534695, "FY2")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY2, "ReportFilter", "columnName2", "FY2")]
        [TzLocalization(534731, "Fiscal Year Amount 2")]
        FY2,
        /// <summary>
        /// Fiscal year period name of the third amount for COA
        /// </summary>
        [TzAliasLocName(534696, "FY3")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY3, "ReportFilter", "columnName3", "FY3")]
        [TzLocalization(534732, "Fiscal Year Amount 3")]
        FY3,
        /// <summary>
        /// Fiscal year period name of the four amount for COA
        /// </summary>
        [TzAliasLocName(534697, "FY4")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY4, "ReportFilter", "columnName4", "FY4")]
        [TzLocalization(534733, "Fiscal Year Amount 4")]
        FY4,
        /// <summary>
        /// Fiscal year period name of the five amount for COA
        /// </summary>
        [TzAliasLocName(534698, "FY5")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY5, "ReportFilter", "columnName5", "FY5")]
        [TzLocalization(534734, "Fiscal Year Amount 5")]
        FY5,
        /// <summary>
        /// Fiscal year period name of the six amount for COA
        /// </summary>
        [TzAliasLocName(534699, "FY6")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY6, "ReportFilter", "columnName6", "FY6")]
        [TzLocalization(534735, "Fiscal Year Amount 6")]
        FY6,
        /// <summary>
        /// Fiscal year period name of the seven amount for COA
        /// </summary>
        [TzAliasLocName(534700, "FY7")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY7, "ReportFilter", "columnName7", "FY7")]
        [TzLocalization(534736, "Fiscal Year Amount 7")]
        FY7,
        /// <summary>
        /// Fiscal year period name of the eight amount for COA
        /// </summary>
        [TzAliasLocName(534701, "FY8")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY8, "ReportFilter", "columnName8", "FY8")]
        [TzLocalization(534737, "Fiscal Year Amount 8")]
        FY8,
        /// <summary>
        /// Fiscal year period name of the nine amount for COA
        /// </summary>
        [TzAliasLocName(534702, "FY9")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY9, "ReportFilter", "columnName9", "FY9")]
        [TzLocalization(534738, "Fiscal Year Amount 9")]
        FY9,
        /// <summary>
        /// Fiscal year period name of the ten amount for COA
        /// </summary>
        [TzAliasLocName(534703, "FY10")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY10, "ReportFilter", "columnName10", "FY10")]
        [TzLocalization(534739, "Fiscal Year Amount 10")]
        FY10,
        /// <summary>
        /// Fiscal year period name of the eleven amount for COA
        /// </summary>
        [TzAliasLocName(534704, "FY11")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY11, "ReportFilter", "columnName11", "FY11")]
        [TzLocalization(534740, "Fiscal Year Amount 11")]
        FY11,
        /// <summary>
        /// Fiscal year period name of the twelve amount for COA
        /// </summary>
        [TzAliasLocName(534705, "FY12")]
        [TzDSStringAlias(TzCOAAmountStringAliases.FY12, "ReportFilter", "columnName12", "FY12")]
        [TzLocalization(534741, "Fiscal Year Amount 12")]
        FY12
    }



    /// <summary>
    /// Filters for COA table
    /// </summary>
    [TzSetupTable(TzTable.COA)]
    public enum TzCOAFilter
    {
        /// <summary>
        /// COA element identifier
        /// </summary>
        [TzDescription("COA unique identifier", TzRequieredState.requiered)]
        [TzField("coaID", TzFieldType.Integer1m)]
        coaID,
        /// <summary>
        /// Client element identifier
        /// </summary>
        [TzCoincedenceField]
        [TzJoin(TzClientFilter.clientID)]
        [TzDescription("Link to client", TzRequieredState.requiered)]
        [TzField("clientFID", TzFieldType.Integer1m)]
        clientFID,
        /// <summary>
        /// COA element name
        /// </summary>
        [TzLocalization(510128, "name")]
        [TzField("name", TzFieldType.String, 1, 50)]
        [TzCoincedenceField]
        [TzDescription("COA name", TzRequieredState.requiered)]
        name,
        /// <summary>
        /// Defines that this COA is (1) or not is (0) is master
        /// </summary>
        [TzValidationRedirectField(true)]
        [TzField("isMaster", TzFieldType.True)]
        [TzDescription("Shows is this COA master(true = 1) or not (false = 0)", TzRequieredState.requiered)]
        [TzCoincedenceField]
        isMaster,
        /// <summary>
        /// Date of COA creation (system checksum field)
        /// </summary>
        [TzField("creationDate", TzFieldType.DateTime)]
        [TzDescription("COA creation date", TzRequieredState.requiered)]
        creationDate,
    }



    /// <summary>
    /// Filters for COA auxilliary data
    /// </summary>
    [TzSetupTable(TzTable.COA, true)]
    public enum TzCOAFrnFilter
    {
        /// <summary>
        /// Template id which was used to create coa
        /// Not for use
        /// </summary>
        [TzField("templateFID", TzFieldType.Integer1m, false)]
        templateFID,
    }
    // *************************************** ZFILTER ENUM ***************************************

    /// <summary>
    /// COA item TreeView type
    /// </summary>
    public enum TzCOAMode
    {
        /// <summary>
        /// Element has type which does not defined
        /// </summary>
        None = 0,
        /// <summary>
        /// Element links to account
        /// </summary>
        Account = 1,
        /// <summary>
        /// Element links to account group
        /// </summary>
        AccountGroup = 2,
        /// <summary>
        /// Element links to account copy
        /// </summary>
        AccountCopy = 3,
        /// <summary>
        /// Element links to account mirror
        /// </summary>
        AccountMirror = 4,
        /// <summary>
        /// Element defines as just COA element wich does not linked to any other element in database
        /// </summary>
        Comment = 5,
        /// <summary>
        /// Element defines as counter for any other COA tree view element
        /// </summary>
        Counter = 6,
        /// <summary>
        /// Element defines for result calculationg for accounts balances and netchages
        /// </summary>
        Result = 7
    }

    // *************************************** ZFILTER ENUM ***************************************

    /// <summary>
    /// COA periods string aliases
    /// </summary>
    public enum TzCOAPeriodsStringAliases
    {
        /// <summary>
        /// Date from of the first period
        /// </summary>
        [TzAliasLocName(534506, "from1")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.dateFrom1, "ReportFilter", "dateFrom1", "from1")]
        [TzLocalization(534500, "Date From Period 1")]
        dateFrom1,
        /// <summary>
        /// Each member carries three ids of its own: an alias name id, a localization id, and the
        /// member itself passed back to TzDSStringAlias. When copying a block, all three and the
        /// "dateFromN" field must be moved on together.
        /// </summary>
        [TzAliasLocName(534507, "from2")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.dateFrom2, "ReportFilter", "dateFrom2", "from2")]
        [TzLocalization(534501, "Date From Period 2")]
        dateFrom2,
        /// <summary>
        /// This is the third and last start date of the periods. Its TzDSStringAlias names the
        /// member itself, as dateFrom3 in the amount enum does.
        /// </summary>
        [TzAliasLocName(534508, "from3")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.dateFrom3, "ReportFilter", "dateFrom3", "from3")]
        [TzLocalization(534502, "Date From Period 3")]
        dateFrom3,
        /// <summary>
        /// The end-date members of this enum use the alias "to1" to "to3" where
        /// TzCOAAmountStringAliases uses "until1" to "until12". Each enum's report filter must use
        /// its own spelling.
        /// </summary>
        [TzAliasLocName(534509, "to1")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.dateUntil1, "ReportFilter", "dateUntil1", "to1")]
        [TzLocalization(534503, "Date To Period 1")]
        dateUntil1,
        /// <summary>
        /// The second period end is read from the "dateUntil2" field of "ReportFilter". Only the
        /// alias shown to the user is shortened to "to2".
        /// </summary>
        [TzAliasLocName(534510, "to2")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.dateUntil2, "ReportFilter", "dateUntil2", "to2")]
        [TzLocalization(534504, "Date To Period 2")]
        dateUntil2,
        /// <summary>
        /// The last period end. Members in this enum are not numbered explicitly, so inserting a
        /// member shifts the underlying values of all that follow.
        /// </summary>
        [TzAliasLocName(534511, "to3")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.dateUntil3, "ReportFilter", "dateUntil3", "to3")]
        [TzLocalization(534505, "Date To Period 3")]
        dateUntil3,
        /// <summary>
        /// From here the FY members take localization ids 534536 to 534538, while the date members
        /// above use 534500 to 534505 and the alias names use 534506 to 534514. The two id ranges
        /// are not contiguous, so the next free id cannot be found by counting members.
        /// </summary>
        [TzAliasLocName(534512, "FY1")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.FY1, "ReportFilter", "periodName1", "FY1")]
        [TzLocalization(534536, "Fiscal Year Period 1")]
        FY1,
        /// <summary>
        /// The second fiscal year period name, read from "periodName2". The self reference in
        /// TzDSStringAlias must stay equal to the member it decorates.
        /// </summary>
        [TzAliasLocName(534513, "FY2")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.FY2, "ReportFilter", "periodName2", "FY2")]
        [TzLocalization(534537, "Fiscal Year Period 2")]
        FY2,
        /// <summary>
        /// This is the last period alias, so this enum covers three periods, against twelve amounts
        /// in TzCOAAmountStringAliases. The data source field is "periodName3", not "columnName3"
        /// as in the amount aliases.
        /// </summary>
        [TzAliasLocName(534514, "FY3")]
        [TzDSStringAlias(TzCOAPeriodsStringAliases.FY3, "ReportFilter", "periodName3", "FY3")]
        [TzLocalization(534538, "Fiscal Year Period 3")]
        FY3,
    }

    // *************************************** ZFILTER ENUM ***************************************

    /// <summary>
    /// COA string aliases
    /// </summary>
    public enum TzCOAStringAliases
    {
        /// <summary>
        /// The alias name "from1" also appears in TzCOAPeriodsStringAliases and
        /// TzCOAAmountStringAliases. The three enums share the "ReportFilter" data set, so the enum
        /// type, not the alias string, tells which set a placeholder belongs to.
        /// </summary>
        [TzAliasLocName(534556, "from1")]
        [TzDSStringAlias(TzCOAStringAliases.dateFrom, "ReportFilter", "dateFrom", "from1")]
        [TzLocalization(534551, "Date From")]
        dateFrom,
        /// <summary>
        /// The localization id 534550 is lower than the 534551 used for dateFrom above. So in this
        /// enum the id order does not follow the member order.
        /// </summary>
        [TzAliasLocName(534557, "to1")]
        [TzDSStringAlias(TzCOAStringAliases.dateUntil, "ReportFilter", "dateUntil", "to1")]
        [TzLocalization(534550, "Date Until")]
        dateUntil,
        /// <summary>
        /// The member name dateFrom2 maps to the data source field "prevDateFrom". The "2" here
        /// means the previous fiscal year, while in the period and amount enums it means the second
        /// column.
        /// </summary>
        [TzAliasLocName(534558, "from2")]
        [TzDSStringAlias(TzCOAStringAliases.dateFrom2, "ReportFilter", "prevDateFrom", "from2")]
        [TzLocalization(534552, "Previous Fiscal Year Date From")]
        dateFrom2,
        /// <summary>
        /// This pairs with dateFrom2 as the previous fiscal year range and is read from
        /// "prevDateUntil". Its alias "to2" takes the same slot as "to2" in the periods enum.
        /// </summary>
        [TzAliasLocName(534559, "to2")]
        [TzDSStringAlias(TzCOAStringAliases.dateUntil2, "ReportFilter", "prevDateUntil", "to2")]
        [TzLocalization(534553, "Previous Fiscal Year Date Until")]
        dateUntil2,
        /// <summary>
        /// This reads the current fiscal year name from "fiscalYearName". The "FY1" alias matches
        /// the first period and amount name aliases, so a report layout can use the same
        /// placeholder with any of the three enums.
        /// </summary>
        [TzAliasLocName(534560, "FY1")]
        [TzDSStringAlias(TzCOAStringAliases.FY1, "ReportFilter", "fiscalYearName", "FY1")]
        [TzLocalization(534554, "Fiscal Year")]
        FY1,
        /// <summary>
        /// This is the previous fiscal year name, read from "prevFiscalYearName". Its localization
        /// id 534555 closes the range 534550 to 534555, and the alias ids run on separately from
        /// 534556 to 534561.
        /// </summary>
        [TzAliasLocName(534561, "FY2")]
        [TzDSStringAlias(TzCOAStringAliases.FY2, "ReportFilter", "prevFiscalYearName", "FY2")]
        [TzLocalization(534555, "Previous Fiscal Year")]
        FY2,
    }

    /// <summary>
    /// Filters for COA TreeView DataView
    /// </summary>
    public enum TzCOATreeViewDataView
    {
        /// <summary>
        /// Id of COA to get TreeView metadata from
        /// </summary>
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzItem(TzCOATreeViewFilter.coaFID)]
        coaFID
    };



    /// <summary>
    /// COA TreeView filter
    /// </summary>
    [TzSetupTable(TzTable.COATreeView)]
    public enum TzCOATreeViewFilter
    {
        /// <summary>
        /// COA TreeView item identifier
        /// </summary>
        [TzDescription("COA TreeView unique identifier", TzRequieredState.requiered)]
        [TzJoin(TzAssignmentFilter.coaTreeViewFID, TzCounterDetailFilter.coaTreeViewFID)]
        [TzField("coaTreeViewID", TzFieldType.Integer1m)]
        coaTreeViewID,
        /// <summary>
        /// COA item linked to
        /// </summary>
        [TzCoincedenceField]
        [TzDescription("Link to COA", TzRequieredState.requiered)]
        [TzJoin(TzCOAFilter.coaID)]
        [TzField("coaFID", TzFieldType.Integer1m)]
        [TzExportField(TzExportFieldKind.AutoExportable)]
        coaFID,
        /// <summary>
        /// Account area item linked to
        /// </summary>
        [TzJoin(TzAccountAreaFilter.accAreaID)]
        [TzCoincedenceField]
        [TzCOAAccAreaValidationInfo]
        [TzDescription("Link to Account Area", TzRequieredState.requiered)]
        [TzField("accAreaFID", TzFieldType.Integer1m)]
        accAreaFID,
        /// <summary>
        /// Account item linked to and can be null if he links to counter, comment, result or so
        /// </summary>
        [TzJoin(TzAccountFilter.accountID)]
        [TzDescription("Link to Account", TzRequieredState.both)]
        [TzField("accountFID", TzFieldType.Integer1m)]
        accountFID,
        /// <summary>
        /// Previous COA tree view item in list to which current item is refers
        /// </summary>
        [TzDescription("Link to previous tree item", TzRequieredState.requiered)]
        [TzField("parentID", TzFieldType.Integer1m)]
        parentID,
        /// <summary>
        /// Id of group in which current element is contains
        /// </summary>
        [TzField("groupID", TzFieldType.Integer1m)]
        [TzJoin(TzCOATreeViewFilter.coaTreeViewID, "COATreeViewGroup")]
        [TzDescription("Link to tree group which contains this item", TzRequieredState.requiered)]
        groupID,
        /// <summary>
        /// Next COA tree view item in list to which current item is refers
        /// </summary>
        [TzDescription("Link to next tree item", TzRequieredState.requiered)]
        [TzField("childID", TzFieldType.Integer1m)]
        childID,
        /// <summary>
        /// COA tree view item with which balance will compare
        /// </summary>
        [TzExportField(TzExportFieldKind.NotExportable)]
        [TzJoin(TzCOATreeViewFilter.coaTreeViewID)]
        [TzDescription("COA TreeView item with which current item will compare balance", TzRequieredState.optional)]
        [TzField("compareFID", TzFieldType.Integer1m)]
        compareFID,
        /// <summary>
        /// Defines the element type
        /// </summary>
        [TzDescription("Type od COA item (Account = 1, AccountGroup = 2, AccountCopy = 3, AccountMirror = 4, Comment = 5, Counter = 6, Result = 7)", TzRequieredState.requiered)]
        [TzField("type", TzFieldType.Byte0)]
        [TzCoincedenceField]
        type,
        /// <summary>
        /// Empty lines before this item in report (format only)
        /// </summary>
        [TzField("linesBefore", TzFieldType.Integer0)]
        [TzDescription("Number of empty lines before this item in reports", TzRequieredState.optional)]
        linesBefore,
        /// <summary>
        /// Code of item in a tree view (if exists - not all allowed)
        /// </summary>
        [TzCoincedenceField]
        [TzLocalization(510127, "code")]
        [TzField("code", TzFieldType.String, 2, 22)]
        [TzDescription("Code of COA item", TzRequieredState.requiered)]
        code,
        /// <summary>
        /// Name of item in a tree view (if exists - not all allowed)
        /// </summary>
        [TzCoincedenceField]
        [TzLocalization(510129, "name")]
        [TzField("name", TzFieldType.String, 1, 60)]
        [TzDescription("Name of COA item", TzRequieredState.requiered)]
        name,
        /// <summary>
        /// Second name of item in a tree view (if exists - not all allowed)
        /// </summary>
        [TzField("name2", TzFieldType.String, 0, 60)]
        [TzDescription("Name2 of COA item", TzRequieredState.both)]
        name2,
        /// <summary>
        /// Comment to COA tree view item
        /// </summary>
        [TzField("remarks", TzFieldType.String, 0, 256)]
        [TzDescription("Remarks for item", TzRequieredState.optional)]
        remarks,
        /// <summary>
        /// Usage of item name2 in report instead name
        /// </summary>
        [TzField("name2usage", TzFieldType.False)]
        [TzDescription("Shows to use name2 instead name in reports(true = 1) or not (false = 0)", TzRequieredState.optional)]
        name2usage,
        /// <summary>
        /// Defines that element isn't visible in any reports or tables etc.
        /// </summary>
        [TzField("isInvisible", TzFieldType.False)]
        [TzDescription("Shows is COA item visible in reports (false = 0)", TzRequieredState.optional)]
        isInvisible,
        /// <summary>
        /// Allows or denies page break before this element
        /// </summary>
        [TzField("pageBefore", TzFieldType.False)]
        [TzDescription("Shows is page break in reports before this COA item (true = 1)", TzRequieredState.optional)]
        pageBefore,
        /// <summary>
        /// Printing sign of element
        /// </summary>
        [TzField("isCredit", TzFieldType.False)]
        [TzDescription("Sign in report", TzRequieredState.requiered)]
        isCredit,
        /// <summary>
        /// Defines (1) or not defines (0) if not include element account balance in all calculations
        /// </summary>
        [TzField("noAccBalance", TzFieldType.False)]
        [TzDescription("Reserved", TzRequieredState.optional)]
        noAccBalance,
        /// <summary>
        /// Link to last user who change data of this element
        /// </summary>
        [TzField("userFID", TzFieldType.Integer1m)]
        [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
        [TzDescription("Link to user which edit instance last time", TzRequieredState.optional)]
        userFID,
        /// <summary>
        /// Date when COA TreeView item was modified
        /// </summary>
        [TzField("modifyDate", TzFieldType.DateTime)]
        [TzDescription("Date of last instance modifying", TzRequieredState.optional)]
        modifyDate
    }



    /// <summary>
    /// COA TreeView auxilliary filter
    /// </summary>
    [TzSetupTable(TzTable.COATreeView, true)]
    public enum TzCOATreeViewFrnFilter
    {
        /// <summary>
        /// Client table instance id
        /// </summary>
        [TzReference("clientFID", TzCOATreeViewFilter.coaFID, TzCOAFilter.clientFID)]
        clientFID,
        /// <summary>
        /// Define is coaFID corresponds master coa or not
        /// </summary>
        [TzValidationRedirectField(true)]
        [TzReference("isMaster", TzCOATreeViewFilter.coaFID, TzCOAFilter.isMaster)]
        [TzDescription("isMaster property of COA to which item linked", TzRequieredState.optional)]
        isMaster,
        /// <summary>
        /// COA name
        /// </summary>
        [TzReference("coaName", TzCOATreeViewFilter.coaFID, TzCOAFilter.name)]
        [TzDescription("Name of COA to which item linked", TzRequieredState.optional)]
        [TzValidationField]
        coaName,
        /// <summary>
        /// Account area balance or nominal
        /// </summary>
        [TzReference("balanceOrNominal", TzCOATreeViewFilter.accAreaFID, TzAccountAreaFilter.balanceOrNominal)]
        [TzDescription("Whether element linked to balance or nominal account area", TzRequieredState.optional)]
        balanceOrNominal,
        /// <summary>
        /// Account area name
        /// </summary>
        [TzReference("accAreaName", TzCOATreeViewFilter.accAreaFID, TzAccountAreaFilter.name)]
        [TzDescription("Name of account area in which element presents", TzRequieredState.optional)]
        [TzValidationField]
        accAreaName,
        /// <summary>
        /// Compare code
        /// </summary>
        [TzReference("compareCode", "IsNull(<?>, '')", TzCOATreeViewFilter.compareFID, TzCOATreeViewFilter.code)]
        compareCode,
        /// <summary>
        /// Compare name
        /// </summary>
        [TzValidationSettings(false)]
        [TzReference("compareName", "IsNull(<?>, '')", TzCOATreeViewFilter.compareFID, TzCOATreeViewFilter.name)]
        compareName,
        /// <summary>
        /// Group code
        /// </summary>
        [TzReference("groupCode", "IsNull(<?>, '')", TzCOATreeViewFilter.groupID, TzCOATreeViewFilter.code)]
        groupCode,
        /// <summary>
        /// Group name
        /// </summary>
        [TzValidationSettings(false)]
        [TzReference("groupName", "IsNull(<?>, '')", TzCOATreeViewFilter.groupID, TzCOATreeViewFilter.name)]
        groupName,
        /// <summary>
        /// Is account activ
        /// </summary>
        [TzReference("isInactiv", TzCOATreeViewFilter.accountFID, TzAccountFilter.isInactiv)]
        isInactiv,
        /// <summary>
        /// Last modified by user name
        /// </summary>
        [TzReference("userName", TzCOATreeViewFilter.userFID, TzUserAccountFilter.name)]
        [TzDescription("Name of linked user", TzRequieredState.optional)]
        [TzValidationField]
        userName,
        /// <summary>
        /// Interest group identifier
        /// </summary>

        [TzReference("interestFID", "IsNull(<?>, -1)", TzCOATreeViewFilter.coaTreeViewID, TzAssignmentFilter.interestFID)]
        interestFID,
        /// <summary>
        /// Liquidity group identifier
        /// </summary>
        [TzReference("liquidityGroupFID", "IsNull(<?>, -1)", TzCOATreeViewFilter.coaTreeViewID, TzAssignmentFilter.liquidityGroupFID)]
        liquidityGroupFID,
        /// <summary>
        /// Depreciation identifier
        /// </summary>
        [TzReference("depreciationFID", "IsNull(<?>, -1)", TzCOATreeViewFilter.coaTreeViewID, TzAssignmentFilter.depreciationFID)]
        depreciationFID,
        /// <summary>
        /// Capital partner identifier
        /// </summary>
        [TzReference("capitalPartnerFID", "IsNull(<?>, -1)", TzCOATreeViewFilter.coaTreeViewID, TzAssignmentFilter.capitalPartnerFID)]
        capitalPartnerFID,
        /// <summary>
        /// Private partner identifier
        /// </summary>
        [TzReference("privatePartnerFID", "IsNull(<?>, -1)", TzCOATreeViewFilter.coaTreeViewID, TzAssignmentFilter.privatePartnerFID)]
        privatePartnerFID,
        /// <summary>
        /// Account area type
        /// </summary>
        [TzField("accTypeFID", TzFieldType.Integer1m, TzCriteriaFilter.accTypeFID)]
        accTypeFID,
        /// <summary>
        /// Account area currency
        /// </summary>
        [TzField("currencyFID", TzFieldType.Integer1m, TzCriteriaFilter.currencyFID)]
        currencyFID,
        /// <summary>
        /// Account area group
        /// </summary>
        [TzField("groupAccAreaFID", TzFieldType.Integer1m, TzCriteriaFilter.groupAccAreaFID)]
        groupAccAreaFID,
        /// <summary>
        /// Account area parent
        /// </summary>
        [TzField("parentAccAreaFID", TzFieldType.Integer1m, TzCriteriaFilter.parentAccAreaFID)]
        parentAccAreaFID,
        /// <summary>
        /// Shows is item has mirrors
        /// </summary>
        [TzField("hasMirror", TzFieldType.False, TzCriteriaFilter.coaItemHasMirror)]
        hasMirror,
        /// <summary>
        /// Shows is any mirror hidden
        /// </summary>
        [TzField("countStates", TzFieldType.Integer0, TzCriteriaFilter.countCoaTreeViewStatesByAccArea)]
        countStates,
        /// <summary>
        /// Source record change
        /// </summary>
        [TzField("coaTreeViewID_Src", TzFieldType.Integer1m, false)]
        coaTreeViewID_Src,
        /// <summary>
        /// Destination record change
        /// </summary>
        [TzField("coaTreeViewID_Dst", TzFieldType.Integer1m, false)]
        coaTreeViewID_Dst,
        /// <summary>
        /// Record change action
        /// </summary>
        [TzField("action", TzFieldType.False, false)]
        action
    }



    /// <summary>
    /// COA TreeView state filter
    /// </summary>
    [TzSetupTable(TzTable.COATreeViewState)]
    public enum TzCOATreeViewStateFilter
    {
        /// <summary>
        /// State identifier
        /// </summary>
        [TzField("coaStateID", TzFieldType.Integer1m)]
        coaStateID,
        /// <summary>
        /// COA view id
        /// </summary>
        [TzCoincedenceField]
        [TzJoin(TzCOAViewFilter.coaViewID)]
        [TzField("coaViewFID", TzFieldType.Integer1m)]
        coaViewFID,
        /// <summary>
        /// COA tree view id
        /// </summary>
        [TzCoincedenceField]
        [TzJoin(TzCOATreeViewFilter.coaTreeViewID, TzRemoveConstraint.Auto)]
        [TzField("coaTreeViewFID", TzFieldType.Integer1m)]
        [TzExportField(TzExportFieldKind.AlwaysExportable)]
        coaTreeViewFID,
        /// <summary>
        /// Stored with TzFieldType.True, the same type as isMaster on the COA table. Unlike
        /// coaViewFID and coaTreeViewFID, it carries no TzCoincedenceField, so only the view and
        /// tree item pair take part in matching records and the state value does not.
        /// </summary>
        [TzField("state", TzFieldType.True)]
        state
    }
}
