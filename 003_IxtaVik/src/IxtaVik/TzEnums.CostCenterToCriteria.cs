/*
 * Declares enumerations whose members carry their meaning in attributes rather than in code:
 * command-line aliases for credential arguments, report-filter aliases for twelve cost-center
 * from/to pairs, stored field descriptions for several setup tables, data-view column mappings and
 * a copy status code. Most table enums come in pairs marked with the same TzTable value: one lists
 * stored fields with types, joins and descriptions, and a companion marked with an extra true
 * argument lists values reached through a link field or bound to a TzCriteriaFilter value.
 * Data-view enums map each column to a member of those table enums through TzItem and add
 * selection, criteria and ordering attributes. No methods are declared, so an edit here changes
 * only the declared data, and member names, attribute strings and enum values are kept in step by
 * hand.
 */
using System;

using System.Windows.Forms;


namespace IxtaVik
{
    #region Setup attributes classes
	#region Authentification enums
	/// <summary>
	/// Member names and alias strings are independent: pass answers to password and pass,
	/// systemLogin to syslogin, syslog and sl, and workFolder to folder, path and fld, so renaming
	/// a member leaves its command-line aliases unchanged. Every member passes true as the second
	/// TzCommandLine argument.
	/// </summary>
	public enum TzCredentialCommandArg 
	{
		[TzCommandLine(new string[] { "server", "srv" }, true)]
		server,
		[TzCommandLine(new string[] { "login", "log" }, true)]
		login,
		[TzCommandLine(new string[] { "password", "pass" }, true)]
		pass,
		[TzCommandLine(new string[] { "syslogin", "syslog", "sl" }, true)]
		systemLogin,
		[TzCommandLine(new string[] { "folder", "path", "fld" }, true)]
		workFolder,
	}
	#endregion

    #region filters
    /// <summary>
    /// Twelve from/to pairs with explicit values: pair N gives its from member 2(N-1) and its to
    /// member 2N-1, so pair 5 yields columnFrom5 = 8 and columnTo5 = 9, and pair 12 ends at 23.
    /// Localization ids rise by one from TzAliasLocName to TzLocalizationAttribute within a member
    /// and continue across members, so a thirteenth pair would take enum values 24 and 25.
    /// </summary>
    public enum TzCostCenterAmountStringAliases
    {
        /// <summary>
        /// The first TzDSStringAlias argument is this very member, which an attribute inside its
        /// own enum may name because enum members are constants; every member below does the same
        /// with its own name and short alias.
        /// </summary>
        [TzAliasLocName(534820, "CCfrom1"), TzDSStringAlias(columnFrom1,
             "ReportFilter", "columnFrom1", "CCfrom1")]
        [TzLocalizationAttribute(534821, "Cost Center From 1")]
        columnFrom1 = 0,
        [TzAliasLocName(534822, "CCto1"), TzDSStringAlias(columnTo1,
             "ReportFilter", "columnTo1", "CCto1")]
        [TzLocalizationAttribute(534823, "Cost Center To 1")]
        columnTo1 = 1,
        [TzAliasLocName(534824, "CCfrom2"), TzDSStringAlias(columnFrom2,
             "ReportFilter", "columnFrom2", "CCfrom2")]
        [TzLocalizationAttribute(534825, "Cost Center From 2")]
        columnFrom2 = 2,
        [TzAliasLocName(534826, "CCto2"), TzDSStringAlias(columnTo2,
             "ReportFilter", "columnTo2", "CCto2")]
        [TzLocalizationAttribute(534827, "Cost Center To 2")]
        columnTo2 = 3,
        [TzAliasLocName(534828, "CCfrom3"), TzDSStringAlias(columnFrom3,
             "ReportFilter", "columnFrom3", "CCfrom3")]
        [TzLocalizationAttribute(534829, "Cost Center From 3")]
        columnFrom3 = 4,
        [TzAliasLocName(534830, "CCto3"), TzDSStringAlias(columnTo3,
             "ReportFilter", "columnTo3", "CCto3")]
        [TzLocalizationAttribute(534831, "Cost Center To 3")]
        columnTo3 = 5,
        [TzAliasLocName(534832, "CCfrom4"), TzDSStringAlias(columnFrom4,
             "ReportFilter", "columnFrom4", "CCfrom4")]
        [TzLocalizationAttribute(534833, "Cost Center From 4")]
        columnFrom4 = 6,
        [TzAliasLocName(534834, "CCto4"), TzDSStringAlias(columnTo4,
             "ReportFilter", "columnTo4", "CCto4")]
        [TzLocalizationAttribute(534835, "Cost Center To 4")]
        columnTo4 = 7,
        [TzAliasLocName(534836, "CCfrom5"), TzDSStringAlias(columnFrom5,
             "ReportFilter", "columnFrom5", "CCfrom5")]
        [TzLocalizationAttribute(534837, "Cost Center From 5")]
        columnFrom5 = 8,
        [TzAliasLocName(534838, "CCto5"), TzDSStringAlias(columnTo5,
             "ReportFilter", "columnTo5", "CCto5")]
        [TzLocalizationAttribute(534839, "Cost Center To 5")]
        columnTo5 = 9,
        [TzAliasLocName(534840, "CCfrom6"), TzDSStringAlias(columnFrom6,
             "ReportFilter", "columnFrom6", "CCfrom6")]
        [TzLocalizationAttribute(534841, "Cost Center From 6")]
        columnFrom6 = 10,
        [TzAliasLocName(534842, "CCto6"), TzDSStringAlias(columnTo6,
             "ReportFilter", "columnTo6", "CCto6")]
        [TzLocalizationAttribute(534843, "Cost Center To 6")]
        columnTo6 = 11,
        [TzAliasLocName(534844, "CCfrom7"), TzDSStringAlias(columnFrom7,
             "ReportFilter", "columnFrom7", "CCfrom7")]
        [TzLocalizationAttribute(534845, "Cost Center From 7")]
        columnFrom7 = 12,
        [TzAliasLocName(534846, "CCto7"), TzDSStringAlias(columnTo7,
             "ReportFilter", "columnTo7", "CCto7")]
        [TzLocalizationAttribute(534847, "Cost Center To 7")]
        columnTo7 = 13,
        [TzAliasLocName(534848, "CCfrom8"), TzDSStringAlias(columnFrom8,
             "ReportFilter", "columnFrom8", "CCfrom8")]
        [TzLocalizationAttribute(534849, "Cost Center From 8")]
        columnFrom8 = 14,
        [TzAliasLocName(534850, "CCto8"), TzDSStringAlias(columnTo8,
             "ReportFilter", "columnTo8", "CCto8")]
        [TzLocalizationAttribute(534851, "Cost Center To 8")]
        columnTo8 = 15,
        [TzAliasLocName(534852, "CCfrom9"), TzDSStringAlias(columnFrom9,
             "ReportFilter", "columnFrom9", "CCfrom9")]
        [TzLocalizationAttribute(534853, "Cost Center From 9")]
        columnFrom9 = 16,
        [TzAliasLocName(534854, "CCto9"), TzDSStringAlias(columnTo9,
             "ReportFilter", "columnTo9", "CCto9")]
        [TzLocalizationAttribute(534855, "Cost Center To 9")]
        columnTo9 = 17,
        [TzAliasLocName(534856, "CCfrom10"), TzDSStringAlias(columnFrom10,
             "ReportFilter", "columnFrom10", "CCfrom10")]
        [TzLocalizationAttribute(534857, "Cost Center From 10")]
        columnFrom10 = 18,
        [TzAliasLocName(534858, "CCto10"), TzDSStringAlias(columnTo10,
             "ReportFilter", "columnTo10", "CCto10")]
        [TzLocalizationAttribute(534859, "Cost Center To 10")]
        columnTo10 = 19,
        [TzAliasLocName(534860, "CCfrom11"), TzDSStringAlias(columnFrom11,
             "ReportFilter", "columnFrom11", "CCfrom11")]
        [TzLocalizationAttribute(534861, "Cost Center From 11")]
        columnFrom11 = 20,
        [TzAliasLocName(534862, "CCto11"), TzDSStringAlias(columnTo11,
             "ReportFilter", "columnTo11", "CCto11")]
        [TzLocalizationAttribute(534863, "Cost Center To 11")]
        columnTo11 = 21,
        [TzAliasLocName(534864, "CCfrom12"), TzDSStringAlias(columnFrom12,
             "ReportFilter", "columnFrom12", "CCfrom12")]
        [TzLocalizationAttribute(534865, "Cost Center From 12")]
        columnFrom12 = 22,
        [TzAliasLocName(534866, "CCto12"), TzDSStringAlias(columnTo12,
             "ReportFilter", "columnTo12", "CCto12")]
        [TzLocalizationAttribute(534867, "Cost Center To 12")]
        columnTo12 = 23,
    }

	/// <summary>
	/// None is listed first and so has value 0, which makes it the value of any TzConfigNodeType
	/// field or array element left unassigned.
	/// </summary>
	public enum TzConfigNodeType
	{
		None,
		Folder,
		Item
	}

	/// <summary>
	/// Zero has value 0 and is therefore the default when no kind is assigned; CurrentBalance is 1
	/// and CurrentBudget is 2.
	/// </summary>
	public enum TzCopyBudgetKind
	{
		Zero,
		CurrentBalance,
		CurrentBudget
	}

    /// <summary>
    /// counterFID and coaTreeViewFID both join the same coaTreeViewID field, so one row links two
    /// COATreeView items. Both are coincidence fields, while the identifier is not and is marked
    /// optional.
    /// </summary>
    [TzSetupTable(TzTable.CounterDetail)]
    public enum TzCounterDetailFilter
    {
        [TzField("counterDetID", TzFieldType.Integer1m),
        TzDescription("Counter Detail unique identifier", TzRequieredState.optional)]
        counterDetID,
        [TzField("counterFID", TzFieldType.Integer1m),
        TzDescription("Link to counter(COATreeView item)", TzRequieredState.requiered),
        TzJoin(TzCOATreeViewFilter.coaTreeViewID, TzRemoveConstraint.Auto),
        TzCoincedenceField]
        counterFID,
        [TzField("coaTreeViewFID", TzFieldType.Integer1m),
        TzDescription("Link to COATreeView item which included to counter calculation", TzRequieredState.requiered),
        TzJoin(TzCOATreeViewFilter.coaTreeViewID, TzRemoveConstraint.Auto),
        TzCoincedenceField]
        coaTreeViewFID,
        [TzField("state", TzFieldType.False),
        TzDescription("Sign with which item will be added to counter (true or 1 - plus, false or 0 - minus )", TzRequieredState.requiered)]
        state,
    }
    /// <summary>
    /// The second TzSetupTable argument true marks this as the companion of the same table. Every
    /// reference goes through coaTreeViewFID and none through counterFID, so the values come from
    /// the included item, not from the counter.
    /// </summary>
    [TzSetupTable(TzTable.CounterDetail, true)]
    public enum TzCounterDetailFrnFilter
    {
        /// <summary>
        /// clientFID is read from the companion TzCOATreeViewFrnFilter, while coaFID and type come
        /// from the primary TzCOATreeViewFilter.
        /// </summary>
        [TzReference("clientFID", TzCounterDetailFilter.coaTreeViewFID, 
            TzCOATreeViewFrnFilter.clientFID)]
        clientFID,
        [TzReference("coaFID", TzCounterDetailFilter.coaTreeViewFID, TzCOATreeViewFilter.coaFID)]
        coaFID,
        [TzReference("type", TzCounterDetailFilter.coaTreeViewFID, TzCOATreeViewFilter.type)]
        type,
    }

    /// <summary>
    /// Every TzItem points into TzPartyFilter or TzPartyFrnFilter, none into TzCreditorFilter. The
    /// second TzSelectField argument takes each value from 0 to 27 exactly once, but member order
    /// does not follow it, and some members give no second argument.
    /// </summary>
    public enum TzCreditorDataView
    {
        /// <summary>
        /// partyID is the only column here with neither a criteria attribute nor TzOrderField.
        /// </summary>
        [TzSelectField(true),
        TzItem(TzPartyFilter.partyID)]
        partyID,

        /// <summary>
        /// partyNum and freePartyNum use TzCriteriaField rather than TzTextCriteria, as do
        /// isHaveDebtor, isHaveCreditor, isPrivate and language below.
        /// </summary>
        [TzSelectField(true, 0),
        TzCriteriaField(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.partyNum),
        TzOrderField]
        partyNum,

        [TzSelectField(true, 1),
        TzCriteriaField(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.freePartyNum),
        TzOrderField]
        freePartyNum,

        /// <summary>
        /// shortName is the only column whose TzOrderField is given arguments, both true.
        /// </summary>
        [TzSelectField(true, 2),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.shortName),
        TzOrderField(true, true)]
        shortName,

        [TzSelectField(true, 3),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.name),
        TzOrderField]
        name,

        [TzSelectField(true, 4),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.address1),
        TzOrderField]
        address1,

        [TzSelectField(true, 5),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.country),
        TzOrderField]
        country,

        [TzSelectField(true, 6),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.zip),
        TzOrderField]
        zip,

        [TzSelectField(true, 7),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.city),
        TzOrderField]
        city,

        [TzSelectField(false, 8),
        TzCriteriaField(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.isHaveDebtor),
        TzOrderField]
        isHaveDebtor,

        /// <summary>
        /// isHaveCreditor is the only column here passing true as the second TzCriteriaField
        /// argument.
        /// </summary>
        [TzSelectField(false, 9),
        TzCriteriaField(TzFilterDependentType.Client, true),
        TzItem(TzPartyFrnFilter.isHaveCreditor),
        TzOrderField]
        isHaveCreditor,

        [TzSelectField(false, 10),
        TzCriteriaField(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.isPrivate),
        TzOrderField]
        isPrivate,

        [TzSelectField(true, 11),
        TzCriteriaField(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.language),
        TzOrderField]
        language,

        [TzSelectField(true, 12),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.telephone),
        TzOrderField]
        telephone,

        [TzSelectField(false, 13),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.telefax),
        TzOrderField]
        telefax,

        [TzSelectField(true, 14),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.email),
        TzOrderField]
        email,

        [TzSelectField(false, 15),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.remarks),
        TzOrderField]
        remarks,

        /// <summary>
        /// The six columns from address2 to ourCustomerNum give TzSelectField no second argument.
        /// </summary>
        [TzSelectField(false),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.address2),
        TzOrderField]
        address2,

        [TzSelectField(true),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.web),
        TzOrderField]
        web,

        [TzSelectField(true),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.addressBlock),
        TzOrderField]
        addressBlock,

        [TzSelectField(true),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.line1),
        TzOrderField]
        line1,

        [TzSelectField(true),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.line2),
        TzOrderField]
        line2,

        [TzSelectField(true),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.ourCustomerNum),
        TzOrderField]
        ourCustomerNum,

        /// <summary>
        /// modifyDate and userName map to the party enums, not to the fields of the same names in
        /// TzCreditorFilter and TzCreditorFrnFilter.
        /// </summary>
        [TzSelectField(false, 16),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFilter.modifyDate),
        TzOrderField]
        modifyDate,
        
         [TzSelectField(false, 17),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.userName),
        TzOrderField]
        userName,

        [TzSelectField(false, 19),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personFirstName),
        TzOrderField]
        personFirstName,

        [TzSelectField(false, 20),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personMiddleName),
        TzOrderField]
        personMiddleName,

        [TzSelectField(false, 21),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personLastName),
        TzOrderField]
        personLastName,

        [TzSelectField(false, 23),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personJobTitle),
        TzOrderField]
        personJobTitle,

        [TzSelectField(false, 24),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personTelephone),
        TzOrderField]
        personTelephone,

        [TzSelectField(false, 25),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personMobile),
        TzOrderField]
        personMobile,

        [TzSelectField(false, 26),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personEmail),
        TzOrderField]
        personEmail,

        [TzSelectField(false, 27),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personSalutation),
        TzOrderField]
        personSalutation,

        /// <summary>
        /// personTitle and personTitleSuffix are listed last yet carry 18 and 22, which fall
        /// between values used above.
        /// </summary>
        [TzSelectField(false, 18),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personTitle),
        TzOrderField]
        personTitle,

        [TzSelectField(false, 22),
        TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzPartyFrnFilter.personTitleSuffix),
        TzOrderField]
        personTitleSuffix,
    }
    /// <summary>
    /// partyFID ties each creditor to a party and is its only coincidence field. The joins differ
    /// in their TzRemoveConstraint argument: Auto for the party link, Resolve for payment method
    /// and user, and none for account and pay term.
    /// </summary>
    [TzSetupTable(TzTable.Creditor)]
    public enum TzCreditorFilter
    {
        [TzField("creditorID", TzFieldType.Integer1m),
        TzDescription("Creditor unique identifier", TzRequieredState.requiered)]
        creditorID,
        [TzField("partyFID", TzFieldType.Integer1m),
        TzDescription("Link to party", TzRequieredState.requiered),
        TzCoincedenceField,
        TzJoin(TzPartyFilter.partyID, TzRemoveConstraint.Auto)]
        partyFID,
        [TzField("accountFID", TzFieldType.Integer1m),
        TzDescription("Link to account", TzRequieredState.optional),
        TzJoin(TzAccountFilter.accountID)]
        accountFID,
        /// <summary>
        /// payTermFID is the only field in these enums carrying TzDebtorCreditorValidationInfo.
        /// </summary>
        [TzField("payTermFID", TzFieldType.Integer1m),
        TzDescription("Link to payTerm", TzRequieredState.requiered),
        TzDebtorCreditorValidationInfo,
        TzJoin(TzPayTermFilter.payTermID)]
        payTermFID,
        [TzField("payMethodFID", TzFieldType.Integer1m),
        TzDescription("Link to default payment method of Creditor which proposed in invoice", TzRequieredState.requiered),
        TzJoin(TzPayMethodFilter.payMethodID, TzRemoveConstraint.Resolve)]
        payMethodFID,
        [TzField("creditLine", TzFieldType.Decimal0),
        TzDescription("Creditor credit line (limit)", TzRequieredState.optional)]
        creditLine,
        [TzField("isInactiv", TzFieldType.False),
        TzDescription("Whether Creditor will appear in invoice window (if true then will not appear)", TzRequieredState.optional)]
        isInactiv,
        [TzField("vatNumber", TzFieldType.String, 0, 18),
        TzDescription("Creaditor VAT number", TzRequieredState.optional)]
        vatNumber,
        [TzField("ourCustomerNum", TzFieldType.String, 0, 20),
        TzDescription("Creditor ourCustomerNum", TzRequieredState.optional)]
        ourCustomerNum,
        [TzField("freeCode", TzFieldType.String, 0, 13),
        TzDescription("Creditor freeCode", TzRequieredState.optional)]
        freeCode,
        [TzField("userFID", TzFieldType.Integer1m),
        TzDescription("Link to user which edit instance last time", TzRequieredState.optional),
        TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
        userFID,
        [TzField("modifyDate", TzFieldType.DateTime),
        TzDescription("Date of last instance modifying", TzRequieredState.optional)]
        modifyDate,
    }
    /// <summary>
    /// Each TzReference names a link field in TzCreditorFilter and then the field read from the
    /// linked table; for example payMethodBankCode follows payMethodFID to
    /// TzPayMethodFrnFilter.bankCode. Every reference except clientFID is a validation field.
    /// isUsed and isHavePerson are not references but flag fields bound to TzCriteriaFilter values.
    /// </summary>
    [TzSetupTable(TzTable.Creditor, true)]
    public enum TzCreditorFrnFilter
    {
        [TzReference("clientFID", TzCreditorFilter.partyFID, TzPartyFilter.clientFID)]
        clientFID,

        /// <summary>
        /// partyNum and freePartyNum are the only references here that carry localization ids, and
        /// both reach the party through partyFID.
        /// </summary>
        [TzReference("partyNum", TzCreditorFilter.partyFID, TzPartyFilter.partyNum), 
        TzDescription("Number of party to which creditor is linked", TzRequieredState.optional),
        TzValidationField, 
        TzLocalizationAttribute(26800, "party#")]
        partyNum,

        [TzReference("freePartyNum", TzCreditorFilter.partyFID, TzPartyFilter.freePartyNum), 
        TzDescription("Free number of party to which creditor is linked", TzRequieredState.optional), 
        TzValidationField, 
        TzLocalizationAttribute(26840, "Free#")]
        freePartyNum,

        /// <summary>
        /// The value is reached through accountFID, which TzCreditorFilter marks optional.
        /// </summary>
        [TzReference("contraAccountCode", TzCreditorFilter.accountFID, TzAccountFrnFilter.code),
        TzDescription("Code of linked account", TzRequieredState.optional), 
        TzValidationField]
        contraAccountCode,

        /// <summary>
        /// The payment-method references mix targets: name and accountNum come from
        /// TzPayMethodFilter, while accountCode and bankCode come from its companion
        /// TzPayMethodFrnFilter.
        /// </summary>
        [TzReference("payMethodName", TzCreditorFilter.payMethodFID, TzPayMethodFilter.name),
        TzDescription("Name of linked default paymethod", TzRequieredState.optional), 
        TzValidationField]
        payMethodName,

        [TzReference("payMethodAccountCode", TzCreditorFilter.payMethodFID, TzPayMethodFrnFilter.accountCode),
        TzDescription("Account code of linked default paymethod", TzRequieredState.optional),
        TzValidationField]
        payMethodAccountCode,

        [TzReference("payMethodBankCode", TzCreditorFilter.payMethodFID, TzPayMethodFrnFilter.bankCode),
        TzDescription("Bank code of linked default paymethod", TzRequieredState.optional), 
        TzValidationField]
        payMethodBankCode,

        [TzReference("payMethodAccountNum", TzCreditorFilter.payMethodFID, TzPayMethodFilter.accountNum),
        TzDescription("Account number of linked default paymethod", TzRequieredState.optional), 
        TzValidationField]
        payMethodAccountNum,

        [TzReference("payTermCode", TzCreditorFilter.payTermFID, TzPayTermFilter.code),
        TzDescription("Code of linked payterm", TzRequieredState.optional), 
        TzValidationField]
        payTermCode,

        [TzReference("userName", TzCreditorFilter.userFID, TzUserAccountFilter.name),
        TzDescription("Name of linked user", TzRequieredState.optional), 
        TzValidationField]
        userName,

        [TzField("isUsed", TzFieldType.False, TzCriteriaFilter.isUsed_Creditor)]
        isUsed,
        [TzField("isHavePerson", TzFieldType.False, TzCriteriaFilter.creditorIsHavePerson)]
        isHavePerson,
    }

    /// <summary>
    /// clientFID has only TzItem, so unlike the other members it declares no select, criteria or
    /// order attributes. countryID is selected but gets no second TzSelectField argument.
    /// </summary>
    public enum TzCountryDataView
    {
        [TzSelectField(true), TzItem(TzCountryFilter.countryID)]
        countryID,

        [TzItem(TzCountryFilter.clientFID)]
        clientFID,

        [TzSelectField(true, 0), TzTextCriteria(TzFilterDependentType.Client), 
        TzItem(TzCountryFilter.code),
        TzOrderField]
        code,

        [TzSelectField(true, 1), TzTextCriteria(TzFilterDependentType.Client),
        TzItem(TzCountryFilter.name),
        TzOrderField]
        name,

        /// <summary>
        /// isDefault maps to the companion TzCountryFrnFilter rather than to a stored country
        /// field, and it uses TzCriteriaField instead of TzTextCriteria.
        /// </summary>
        [TzSelectField(true, 2),
        TzCriteriaField(TzFilterDependentType.Client),
        TzItem(TzCountryFrnFilter.isDefault),
        TzOrderField]
        isDefault,
    }
    /// <summary>
    /// code is a coincidence field together with clientFID, while name is optional.
    /// </summary>
    [TzSetupTable(TzTable.Country)]
    public enum TzCountryFilter
    {
        [TzField("countryID", TzFieldType.Integer1m), 
        TzDescription("Country unique identifier", TzRequieredState.requiered)]
        countryID,
        [TzField("clientFID", TzFieldType.Integer1m),
        TzDescription("Link to Client", TzRequieredState.requiered),
        TzJoin(TzClientFilter.clientID),
        TzCoincedenceField]
        clientFID,
        [TzField("code", TzFieldType.String, 1, 3),
        TzDescription("Country code", TzRequieredState.requiered),
        TzCoincedenceField,
        TzLocalizationAttribute(6400, "code")]
        code,
        [TzField("name", TzFieldType.String, 1, 30),
        TzDescription("Country name", TzRequieredState.optional)]
        name,
    }
    /// <summary>
    /// Both members are flag fields bound to TzCriteriaFilter values rather than references to
    /// another table.
    /// </summary>
    [TzSetupTable(TzTable.Country, true)]
    public enum TzCountryFrnFilter
    {
        [TzField("defCountryFID", TzFieldType.False, TzCriteriaFilter.defCountryFID)]
        defCountryFID,
        [TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultCountry)]
        isDefault,
    }

    /// <summary>
    /// clientFID and code are the coincidence fields, and userFID joins user accounts with Resolve,
    /// as TzCreditorFilter.userFID does.
    /// </summary>
    [TzSetupTable(TzTable.CostCenter)]
    public enum TzCostCenterFilter
    {
        [TzField("costcenterID", TzFieldType.Integer1m),
        TzDescription("CostCenter unique identifier", TzRequieredState.requiered)]
        costcenterID,
        [TzField("clientFID", TzFieldType.Integer1m),
        TzDescription("Link to client", TzRequieredState.requiered),
        TzJoin(TzClientFilter.clientID),
        TzCoincedenceField]
        clientFID,
        [TzField("code", TzFieldType.String, 1, 11),
        TzDescription("CostCenter code", TzRequieredState.requiered),
        TzCoincedenceField,
        TzLocalizationAttribute(21600, "code")]
        code,
        [TzField("name", TzFieldType.String, 1, 64),
        TzDescription("CostCenter name", TzRequieredState.optional)]
        name,
        [TzField("comment", TzFieldType.String, 0, 128),
        TzDescription("Commentary to CostCenter", TzRequieredState.optional)]
        comment,
        [TzField("userFID", TzFieldType.Integer1m),
        TzDescription("Link to user which edit instance last time", TzRequieredState.optional),
        TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
        userFID,
        [TzField("modifyDate", TzFieldType.DateTime),
        TzDescription("Date of last instance modifying", TzRequieredState.optional)]
        modifyDate,
    }

    /// <summary>
    /// The only member is a flag field bound to TzCriteriaFilter.costCenterIsMethod.
    /// </summary>
    [TzSetupTable(TzTable.CostCenter, true)]
    public enum TzCostCenterFrnFilter
    {
        [TzField("isMethod", TzFieldType.False, TzCriteriaFilter.costCenterIsMethod)]
        isMethod,
    }

    /// <summary>
    /// Each row links two cost centers: costCenterMasterFID and costCenterChildFID both join
    /// costcenterID with Auto and are both always exportable coincidence fields, and percentage
    /// holds one Decimal0 value for the pair. The row identifier is marked optional.
    /// </summary>
    [TzSetupTable(TzTable.CostCenterMethod)]
    public enum TzCostCenterMethodFilter
    {
        [TzField("costCenterMethodID", TzFieldType.Integer1m),
        TzDescription("CostCenter Method unique identifier", TzRequieredState.optional)]
        costCenterMethodID,
        [TzField("costCenterMasterFID", TzFieldType.Integer1m),
        TzDescription("Link to master CostCenter", TzRequieredState.requiered),
        TzJoin(TzCostCenterFilter.costcenterID, TzRemoveConstraint.Auto),
		TzExportField(TzExportFieldKind.AlwaysExportable),
		TzCoincedenceField]
        costCenterMasterFID,
        [TzField("costCenterChildFID", TzFieldType.Integer1m),
        TzDescription("Link to child CostCenter", TzRequieredState.requiered),
        TzJoin(TzCostCenterFilter.costcenterID, TzRemoveConstraint.Auto),
		TzExportField(TzExportFieldKind.AlwaysExportable),
		TzCoincedenceField]
        costCenterChildFID,
        [TzField("percentage", TzFieldType.Decimal0),
        TzDescription("Method percentage", TzRequieredState.requiered)]
        percentage,
    }

    /// <summary>
    /// Every reference goes through costCenterChildFID, so clientFID, name, code and comment are
    /// all read from the child cost center and none from the master.
    /// </summary>
    [TzSetupTable(TzTable.CostCenterMethod, true)]
    public enum TzCostCenterMethodFrnFilter
    {
        [TzReference("clientFID", TzCostCenterMethodFilter.costCenterChildFID, TzCostCenterFilter.clientFID)]
        clientFID,
        /// <summary>
        /// Member names differ from the first TzReference argument: costCenterChildName passes
        /// name, and the code and comment members follow the same pattern.
        /// </summary>
        [TzReference("name", TzCostCenterMethodFilter.costCenterChildFID, TzCostCenterFilter.name)]
        costCenterChildName,
        [TzReference("code", TzCostCenterMethodFilter.costCenterChildFID, TzCostCenterFilter.code)]
        costCenterChildCode,
        [TzReference("comment", TzCostCenterMethodFilter.costCenterChildFID, TzCostCenterFilter.comment)]
        costCenterChildComment,
    }

    /// <summary>
    /// Rows are keyed by a Guid and link to a data view by Guid. No member carries TzDescription or
    /// TzCoincedenceField, and itemFID has no TzJoin, so nothing here ties it to a table.
    /// </summary>
    [TzSetupTable(TzTable.CriteriaField)]
    public enum TzCriteriaFieldFilter
    {
        [TzField("criteriaFieldID", TzFieldType.Guid)]
        criteriaFieldID,
        [TzField("dataViewFID", TzFieldType.Guid),
        TzJoin(TzDataViewFilter.dataViewID)]
        dataViewFID,
        [TzField("fiscalYearFID", TzFieldType.Integer1m),
        TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto)]
        fiscalYearFID,
        [TzField("clientFID", TzFieldType.Integer1m),
        TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
        clientFID,
        [TzField("itemFID", TzFieldType.Integer1m)]
        itemFID,
        /// <summary>
        /// firstValue, lastValue and singleValue share the same TzField arguments.
        /// </summary>
        [TzField("firstValue", TzFieldType.String, 0, 256)]
        firstValue,
        [TzField("lastValue", TzFieldType.String, 0, 256)]
        lastValue,
        [TzField("singleValue", TzFieldType.String, 0, 256)]
        singleValue,
        /// <summary>
        /// isEqual is the only field in these enums declared with TzFieldType.True; every other
        /// flag field, isInverted included, uses TzFieldType.False.
        /// </summary>
        [TzField("isEqual", TzFieldType.True)]
        isEqual,
        [TzField("isInverted", TzFieldType.False)]
        isInverted,
    }

    #endregion

	/// <summary>
	/// The failures take 1, 2 and 4; FREE_NUM_NOT_UNIQUE gets 2 implicitly by following 1. OK is 0
	/// although it is listed last, so default(TzCopyPartyFreeNumStatus) is OK. Because the
	/// underlying type is byte, any added value must fit from 0 to 255. OK is the only member
	/// without a localization attribute.
	/// </summary>
	public enum TzCopyPartyFreeNumStatus : byte
	{
		[TzLocalizationAttribute(534770, "Invalid free#")]
		INVALID_PARTY_FREE_NUM = 1,
		[TzLocalizationAttribute(534771, "Free# is not unique")]
		FREE_NUM_NOT_UNIQUE,
		[TzLocalizationAttribute(534772, "Party# already exists")]
		NUM_ALREADY_EXISTS = 4,
		OK = 0
	}
    #endregion
}
