/*
 * Defines one enum member per table, each with a fixed integer from 1 to 90 and a stack of
 * attributes that hold that table's metadata. Every member has a TzTableSettings attribute. Its
 * arguments are a boolean, a string equal to the member's own name, a main filter type, a second
 * filter type (or null), and then filter constants. Most members also carry a coincidence class,
 * and many add a description, a localization number with display text, a license item and a
 * modify-date and user field pair. The attributes take effect only where code reads them by
 * reflection on the enum fields. Because attribute arguments must be compile-time constants, every
 * filter reference is a constant declared on a filter type.
 */
using System;

namespace IxtaVik
{
	/// <summary>
	/// Database table names.
	/// </summary>
	public enum TzTable
	{
		/// <summary>
		/// GL Account list
		/// </summary>
		[TzDescription("GL Account list")]
		[TzLocalizationAttribute(533050, "Account")]
		[TzTableSettings(false, "Account", typeof(TzAccountFilter), typeof(TzAccountFrnFilter), TzAccountFilter.accountID, TzAccountFilter.accountID, TzAccountFrnFilter.code)]
		[TzCoincedenceClass()]Account = 1,
		/// <summary>
		/// COA Account areas
		/// </summary>
		[TzAccountAreaCoincedenceClass()]
		[TzDescription("COA Account areas")]
		[TzTableSettings(false, "AccountArea", typeof(TzAccountAreaFilter), typeof(TzAccountAreaFrnFilter), TzAccountAreaFilter.accAreaID)]
		[TzLocalizationAttribute(533051, "Account Area")]AccountArea = 2,
		/// <summary>
		/// AccountType has no doc summary and no TzDescription, so reflection finds no description
		/// for it. Its settings list a single filter constant after the two filter types, while
		/// Account names several.
		/// </summary>
		[TzTableSettings(false, "AccountType", typeof(TzAccountTypeFilter), typeof(TzAccountTypeFrnFilter), TzAccountTypeFilter.accTypeID)]
		[TzLocalizationAttribute(533052, "Account Type")]
		[TzCoincedenceClass()]AccountType = 3,
		/// <summary>
		/// In C#, the order of attributes on a member carries no meaning. Assignment's
		/// localization-first order is therefore equivalent to the settings-first order of its
		/// neighbors, and the same holds for every member below.
		/// </summary>
		[TzLocalizationAttribute(533053, "Assignment")]
		[TzTableSettings(false, "Assignment", typeof(TzAssignmentFilter), typeof(TzAssignmentFrnFilter), TzAssignmentFilter.assignmentID)]
		[TzCoincedenceClass()]Assignment = 4,
		/// <summary>
		/// Balance has no license attribute, so a lookup for one on Balance returns nothing. Bank,
		/// just below, is tied to TzLicenseItemType.Bank.
		/// </summary>
		[TzTableSettings(false, "Balance", typeof(TzBalanceFilter), typeof(TzBalanceFrnFilter), TzBalanceFilter.balanceID)]
		[TzLocalizationAttribute(533054, "Balance")]
		[TzCoincedenceClass()]Balance = 5,
		/// <summary>
		/// Bank list
		/// </summary>
		[TzLocalizationAttribute(533055, "Bank")]
		[TzDescription("Bank list")]
		[TzTableLicense(TzLicenseItemType.Bank)]
		[TzTableSettings(false, "Bank", typeof(TzBankFilter), typeof(TzBankFrnFilter), TzBankFilter.bankID, TzBankFilter.code)]
		[TzCoincedenceClass()]Bank = 6,
		/// <summary>
		/// Bank Account list
		/// </summary>
		[TzDescription("Bank Account list")]
		[TzTableSettings(false, "BankAccount", typeof(TzBankAccountFilter), typeof(TzBankAccountFrnFilter), TzBankAccountFilter.bankAccountID, TzBankAccountFilter.name)]
		[TzCoincedenceClass()]
		[TzTableLicense(TzLicenseItemType.BankAccount)]
		[TzLocalizationAttribute(533056, "Bank Account")]BankAccount = 7,
		/// <summary>
		/// The value 8 is written out explicitly, so moving this declaration elsewhere in the list
		/// does not change its number. Like AccountType, it has no description.
		/// </summary>
		[TzCoincedenceClass()]
		[TzLocalizationAttribute(533057, "Bank Account Type")]
		[TzTableSettings(false, "BankAccountType", typeof(TzBankAccountTypeFilter), typeof(TzBankAccountTypeFrnFilter), TzBankAccountTypeFilter.bankAccountTypeID)]BankAccountType = 8,
		/// <summary>
		/// This license attribute passes false as a second argument. So do those on BudgetPeriod,
		/// CostCenterMethod, ESRDetail and InterestRate. Every other TzTableLicense in the enum
		/// passes only the license item.
		/// </summary>
		[TzTableSettings(false, "Budget", typeof(TzBudgetFilter), typeof(TzBudgetFrnFilter), TzBudgetFilter.budgetID)]
		[TzCoincedenceClass()]
		/// <summary>
		/// Budget list
		/// </summary>
		[TzDescription("Budget list")]
		[TzLocalizationAttribute(533058, "Budget")]
		[TzTableLicense(TzLicenseItemType.Budgeting, false)]Budget = 9,
		/// <summary>
		/// Budget amount per account and period (month or quarter)
		/// </summary>
		[TzCoincedenceClass()]
		[TzDescription("Budget amount per account and period (month or quarter)")]
		[TzLocalizationAttribute(533059, "Budget Period")]
		[TzTableLicense(TzLicenseItemType.Budgeting, false)]
		[TzTableSettings(false, "BudgetPeriod", typeof(TzBudgetPeriodFilter), typeof(TzBudgetPeriodFrnFilter), TzBudgetPeriodFilter.budgetPeriodID)]BudgetPeriod = 10,
		/// <summary>
		/// Accounting Clients list
		/// </summary>
		[TzCoincedenceClass()]
		[TzDescription("Accounting Clients list")]
		[TzLocalizationAttribute(533060, "Client")]
		[TzClientTableLicense()]
		[TzTableSettings(false, "Client", typeof(TzClientFilter), typeof(TzClientFrnFilter), TzClientFilter.clientID, TzClientFilter.name)]
		[TzModifyTable(TzClientFilter.modifyDate, TzClientFilter.userFID)]Client = 11,
		/// <summary>
		/// Chart of Accounts
		/// </summary>
		[TzTableSettings(false, "COA", typeof(TzCOAFilter), typeof(TzCOAFrnFilter), TzCOAFilter.coaID, TzCOAFilter.name)]
		[TzDescription("Chart of Accounts")]
		[TzLocalizationAttribute(533061, "COA")]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
		[TzCOACoincedenceClass()]COA = 12,
		/// <summary>
		/// Chart of accounts tree (list of COA items)
		/// </summary>
		[TzLocalizationAttribute(533062, "COA TreeView")]
		[TzDescription("Chart of accounts tree (list of COA items)")]
		[TzCoaTreeViewCoincedenceClass()]
		[TzModifyTable(TzCOATreeViewFilter.modifyDate, TzCOATreeViewFilter.userFID)]
		[TzTableSettings(false, "COATreeView", typeof(TzCOATreeViewFilter), typeof(TzCOATreeViewFrnFilter), TzCOATreeViewFilter.coaTreeViewID, TzCOATreeViewFilter.code, TzCOATreeViewFilter.name)]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]COATreeView = 13,
		/// <summary>
		/// COATreeViewState shares the ChartOfAccounts license item with COA, COATreeView, COAView,
		/// CounterDetail and the four FR members. It has no description or localization, so its
		/// attributes give it no display text.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
		[TzTableSettings(false, "COATreeViewState", typeof(TzCOATreeViewStateFilter), typeof(TzCOATreeViewStateFrnFilter), TzCOATreeViewStateFilter.coaStateID)]COATreeViewState = 14,
		/// <summary>
		/// Here the doc summary sits between attributes rather than above them. The attributes both
		/// before and after it still belong to COAView, because every attribute list up to the
		/// member name applies to that member.
		/// </summary>
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
		[TzCoincedenceClass()]
		/// <summary>
		/// Visual representation of chart of accounts
		/// </summary>
		[TzLocalizationAttribute(533063, "COAView")]
		[TzDescription("Visual representation of chart of accounts")]
		[TzTableSettings(false, "COAView", typeof(TzCOAViewFilter), typeof(TzCOAViewFrnFilter), TzCOAViewFilter.coaViewID, TzCOAViewFilter.name)]COAView = 15,
		/// <summary>
		/// Cost center list
		/// </summary>
		[TzTableLicense(TzLicenseItemType.CostCenter)]
		[TzLocalizationAttribute(533064, "CostCenter")]
		[TzDescription("Cost center list")]
		[TzModifyTable(TzCostCenterFilter.modifyDate, TzCostCenterFilter.userFID)]
		[TzTableSettings(false, "CostCenter", typeof(TzCostCenterFilter), typeof(TzCostCenterFrnFilter), TzCostCenterFilter.costcenterID, TzCostCenterFilter.code)]
		[TzCoincedenceClass()]CostCenter = 16,
		/// <summary>
		/// Cost center methods per master cost cente in percents
		/// </summary>
		[TzLocalizationAttribute(533065, "CostCenter Method")]
		[TzCoincedenceClass()]
		[TzDescription("Cost center methods per master cost cente in percents")]
		[TzTableLicense(TzLicenseItemType.CostCenter, false)]
		[TzTableSettings(false, "CostCenterMethod", typeof(TzCostCenterMethodFilter), typeof(TzCostCenterMethodFrnFilter), TzCostCenterMethodFilter.costCenterMethodID)]CostCenterMethod = 17,
		/// <summary>
		/// Detail information of counter per COA item
		/// </summary>
		[TzDescription("Detail information of counter per COA item")]
		[TzCoincedenceClass()]
		[TzLocalizationAttribute(533066, "Counter Detail")]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
		[TzTableSettings(false, "CounterDetail", typeof(TzCounterDetailFilter), typeof(TzCounterDetailFrnFilter), TzCounterDetailFilter.counterDetID)]CounterDetail = 18,
		/// <summary>
		/// Country lists code after countryID as its second filter constant. Bank, CostCenter,
		/// Language and VAT use the same two-value shape.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "Country", typeof(TzCountryFilter), typeof(TzCountryFrnFilter), TzCountryFilter.countryID, TzCountryFilter.code)]
		/// <summary>
		/// Countries list
		/// </summary>
		[TzLocalizationAttribute(533067, "Country")]
		[TzDescription("Countries list")]
		[TzTableLicense(TzLicenseItemType.Country)]Country = 19,
		/// <summary>
		/// Party creditor info
		/// </summary>
		[TzDescription("Party creditor info")]
		[TzModifyTable(TzCreditorFilter.modifyDate, TzCreditorFilter.userFID)]
		[TzLocalizationAttribute(533068, "Creditor")]
		[TzTableSettings(false, "Creditor", typeof(TzCreditorFilter), typeof(TzCreditorFrnFilter), TzCreditorFilter.creditorID, TzCreditorFrnFilter.partyNum, TzCreditorFrnFilter.freePartyNum)]
		[TzCreditorCoincedenceClass()]Creditor = 20,
		/// <summary>
		/// CriteriaField carries only TzTableSettings, with no coincidence class, description,
		/// localization, license or modify attribute. DataView, DataViewReport, DBInfo, the Loc
		/// members, Localization, MandaLink, OrderField, the Report members, SelectField and
		/// TemplateSettings are built the same way.
		/// </summary>
		[TzTableSettings(false, "CriteriaField", typeof(TzCriteriaFieldFilter), typeof(TzCriteriaFieldFrnFilter), TzCriteriaFieldFilter.criteriaFieldID)]CriteriaField = 21,
		/// <summary>
		/// Currency uses its own TzCurrencyTableLicense class instead of TzTableLicense with a
		/// license item. Client, Invoice, Payment and UserAccount likewise each have their own
		/// license class. Currency's second filter constant is isoCode.
		/// </summary>
		[TzLocalizationAttribute(533069, "Currency")]
		[TzCurrencyTableLicense()]
		[TzCoincedenceClass()]
		/// <summary>
		/// Currency list
		/// </summary>
		[TzDescription("Currency list")]
		[TzTableSettings(false, "Currency", typeof(TzCurrencyFilter), typeof(TzCurrencyFrnFilter), TzCurrencyFilter.currencyID, TzCurrencyFilter.isoCode)]Currency = 22,
		/// <summary>
		/// DataView, DataViewReport and DBInfo take the consecutive values 23, 24 and 25. Each
		/// names only one filter constant, from its main filter type.
		/// </summary>
		[TzTableSettings(false, "DataView", typeof(TzDataViewFilter), typeof(TzDataViewFrnFilter), TzDataViewFilter.dataViewID)]DataView = 23,
		/// <summary>
		/// DataViewReport has a settings attribute only. Reflection returns no coincidence class
		/// for it.
		/// </summary>
		[TzTableSettings(false, "DataViewReport", typeof(TzDataViewReportFilter), typeof(TzDataViewReportFrnFilter), TzDataViewReportFilter.dataViewReportID)]DataViewReport = 24,
		/// <summary>
		/// DBInfo follows the same settings-only pattern. Its one filter constant is dbInfoID.
		/// </summary>
		[TzTableSettings(false, "DBInfo", typeof(TzDBInfoFilter), typeof(TzDBInfoFrnFilter), TzDBInfoFilter.dbInfoID)]DBInfo = 25,
		/// <summary>
		/// Debtor has a TzDescription but no doc summary, unlike Creditor. Its settings name
		/// debtorID from TzDebtorFilter, then partyNum and freePartyNum from TzDebtorFrnFilter.
		/// Filter constants may therefore come from either of the two filter types given.
		/// </summary>
		[TzLocalizationAttribute(533070, "Debtor")]
		[TzDescription("Party debtor info")]
		[TzModifyTable(TzDebtorFilter.modifyDate, TzDebtorFilter.userFID)]
		[TzTableSettings(false, "Debtor", typeof(TzDebtorFilter), typeof(TzDebtorFrnFilter), TzDebtorFilter.debtorID, TzDebtorFrnFilter.partyNum, TzDebtorFrnFilter.freePartyNum)]
		[TzDebtorCoincedenceClass()]Debtor = 26,
		/// <summary>
		/// Default tests for postings of different transaction types
		/// </summary>
		[TzTableSettings(false, "DefaultText", typeof(TzDefaultTextFilter), typeof(TzDefaultTextFrnFilter), TzDefaultTextFilter.defaultTextID)]
		[TzDescription("Default tests for postings of different transaction types")]
		[TzCoincedenceClass()]DefaultText = 27,
		/// <summary>
		/// Depreciation names name from the main filter type as its second filter constant. Its
		/// license item is Depreciation, passed without the false flag.
		/// </summary>
		[TzLocalizationAttribute(533071, "Depreciation")]
		[TzCoincedenceClass()]
		/// <summary>
		/// Depreciation list
		/// </summary>
		[TzDescription("Depreciation list")]
		[TzTableLicense(TzLicenseItemType.Depreciation)]
		[TzTableSettings(false, "Depreciation", typeof(TzDepreciationFilter), typeof(TzDepreciationFrnFilter), TzDepreciationFilter.depreciationID, TzDepreciationFilter.name)]Depreciation = 28,
		/// <summary>
		/// As on the Budgeting entries, this license passes false. ESRDetail is the only member
		/// tied to the ESR license item.
		/// </summary>
		[TzTableLicense(TzLicenseItemType.ESR, false)]
		[TzLocalizationAttribute(533072, "ESRDetail")]
		/// <summary>
		/// Settings for parsing ESR files
		/// </summary>
		[TzDescription("Settings for parsing ESR files")]
		[TzTableSettings(false, "ESRDetail", typeof(TzESRDetailFilter), typeof(TzESRDetailFrnFilter), TzESRDetailFilter.esrDetailID)]
		[TzCoincedenceClass()]ESRDetail = 29,
		/// <summary>
		/// FiscalYear carries a TzModifyTable with modifyDate and userFID. Every TzModifyTable in
		/// the enum takes that same pair from the member's main filter type, never from its Frn
		/// type.
		/// </summary>
		[TzTableSettings(false, "FiscalYear", typeof(TzFiscalYearFilter), typeof(TzFiscalYearFrnFilter), TzFiscalYearFilter.fiscalYearID, TzFiscalYearFilter.name)]
		[TzLocalizationAttribute(533073, "Fiscal Year")]
		[TzDescription("Fiscal year list")]
		[TzTableLicense(TzLicenseItemType.FiscalYear)]
		[TzModifyTable(TzFiscalYearFilter.modifyDate, TzFiscalYearFilter.userFID)]
		[TzCoincedenceClass()]FiscalYear = 30,
		/// <summary>
		/// Financial ratio or Cash Flow formula
		/// </summary>
		[TzDescription("Financial ratio or Cash Flow formula")]
		[TzCoincedenceClass()]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
		[TzTableSettings(false, "FRFormulaItem", typeof(TzFRFormulaItemFilter), typeof(TzFRFormulaItemFrnFilter), TzFRFormulaItemFilter.frFormulaItemID, TzFRFormulaItemFilter.formulaString)]FRFormulaItem = 31,
		/// <summary>
		/// Financial ratio or Cash Flow group
		/// </summary>
		[TzCoincedenceClass()]
		[TzDescription("Financial ratio or Cash Flow group")]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
		[TzTableSettings(false, "FRGroupItem", typeof(TzFRGroupItemFilter), typeof(TzFRGroupItemFrnFilter), TzFRGroupItemFilter.frGroupItemID, TzFRGroupItemFrnFilter.name)]FRGroupItem = 32,
		/// <summary>
		/// None of the four FR members has a localization attribute. They have descriptions but no
		/// localized display text from attributes.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "FRTree", typeof(TzFRTreeFilter), typeof(TzFRTreeFrnFilter), TzFRTreeFilter.frTreeID, TzFRTreeFilter.name)]
		/// <summary>
		/// Financial ratio or Cash Flow tree
		/// </summary>
		[TzDescription("Financial ratio or Cash Flow tree")]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]FRTree = 33,
		/// <summary>
		/// FRGroupItem takes name from its Frn filter type, while FRTree and FRTreeView take it
		/// from their main filter type. Each constant must exist on the type named before it, or
		/// the attribute will not compile.
		/// </summary>
		[TzCoincedenceClass()]
		/// <summary>
		/// Financial ratio or Cash Flow tree item
		/// </summary>
		[TzDescription("Financial ratio or Cash Flow tree item")]
		[TzTableLicense(TzLicenseItemType.ChartOfAccounts)]
		[TzTableSettings(false, "FRTreeView", typeof(TzFRTreeViewFilter), typeof(TzFRTreeViewFrnFilter), TzFRTreeViewFilter.frTreeViewID, TzFRTreeViewFilter.name)]FRTreeView = 34,
		/// <summary>
		/// Interest and InterestRate share the InterestRate license item, with false only on
		/// InterestRate. CostCenter and CostCenterMethod follow the same pattern.
		/// </summary>
		[TzLocalizationAttribute(533074, "Interest")]
		/// <summary>
		/// Interests list
		/// </summary>
		[TzDescription("Interests list")]
		[TzCoincedenceClass()]
		[TzTableLicense(TzLicenseItemType.InterestRate)]
		[TzTableSettings(false, "Interest", typeof(TzInterestFilter), typeof(TzInterestFrnFilter), TzInterestFilter.interestID)]Interest = 35,
		/// <summary>
		/// The doc summary again sits inside the attribute list. The license, localization and
		/// settings attributes after it still apply to InterestRate.
		/// </summary>
		[TzCoincedenceClass()]
		/// <summary>
		/// Interest details - from date, debit and credit interests
		/// </summary>
		[TzDescription("Interest details - from date, debit and credit interests")]
		[TzTableLicense(TzLicenseItemType.InterestRate, false)]
		[TzLocalizationAttribute(533075, "Interest Rate")]
		[TzTableSettings(false, "InterestRate", typeof(TzInterestRateFilter), typeof(TzInterestRateFrnFilter), TzInterestRateFilter.interestRateID)]InterestRate = 36,
		/// <summary>
		/// Invoice list
		/// </summary>
		[TzDescription("Invoice list")]
		[TzInvoiceTableLicense()]
		[TzModifyTable(TzInvoiceFilter.modifyDate, TzInvoiceFilter.userFID)]
		[TzLocalizationAttribute(533076, "Invoice")]
		[TzTableSettings(false, "Invoice", typeof(TzInvoiceFilter), typeof(TzInvoiceFrnFilter), TzInvoiceFilter.invoiceID, TzInvoiceFilter.invoiceNum, TzInvoiceFilter.freeInvoiceNum, TzInvoiceFrnFilter.partyNum)]
		[TzInvoiceCoincedenceClass()]Invoice = 37,
		/// <summary>
		/// Default items per client
		/// </summary>
		[TzCoincedenceClass()]
		[TzDescription("Default items per client")]
		[TzTableSettings(false, "IsDefault", typeof(TzIsDefaultFilter), typeof(TzIsDefaultFrnFilter), TzIsDefaultFilter.defaultID)]IsDefault = 38,
		/// <summary>
		/// Language list
		/// </summary>
		[TzLocalizationAttribute(533077, "Language")]
		[TzCoincedenceClass()]
		[TzDescription("Language list")]
		[TzTableLicense(TzLicenseItemType.Language)]
		[TzTableSettings(false, "Language", typeof(TzLanguageFilter), typeof(TzLanguageFrnFilter), TzLanguageFilter.languageID, TzLanguageFilter.code)]Language = 39,
		/// <summary>
		/// LiquidityGroupType has a coincidence class but no description, localization or license.
		/// Only its settings and coincidence class are available by reflection.
		/// </summary>
		[TzTableSettings(false, "LiquidityGroupType", typeof(TzLiquidityGroupTypeFilter), typeof(TzLiquidityGroupTypeFrnFilter), TzLiquidityGroupTypeFilter.liquidityGroupTypeID)]
		[TzCoincedenceClass()]LiquidityGroupType = 40,
		/// <summary>
		/// LocTreeItem is declared before LocGroup even though it sorts later alphabetically. Every
		/// value is explicit, so declaration order does not affect numbering, and Enum.GetValues
		/// lists members by numeric value.
		/// </summary>
		[TzTableSettings(false, "LocTreeItem", typeof(TzLocTreeItemFilter), typeof(TzLocTreeItemFrnFilter), TzLocTreeItemFilter.treeItemID)]LocTreeItem = 41,
		/// <summary>
		/// LocGroup's only filter constant is groupID. It has no coincidence class.
		/// </summary>
		[TzTableSettings(false, "LocGroup", typeof(TzLocGroupFilter), typeof(TzLocGroupFrnFilter), TzLocGroupFilter.groupID)]LocGroup = 42,
		/// <summary>
		/// LocItem has the same settings-only shape, with itemID as its filter constant.
		/// </summary>
		[TzTableSettings(false, "LocItem", typeof(TzLocItemFilter), typeof(TzLocItemFrnFilter), TzLocItemFilter.itemID)]LocItem = 43,
		/// <summary>
		/// LocType has the same settings-only shape, with typeID as its filter constant.
		/// </summary>
		[TzTableSettings(false, "LocType", typeof(TzLocTypeFilter), typeof(TzLocTypeFrnFilter), TzLocTypeFilter.typeID)]LocType = 44,
		/// <summary>
		/// Localization sorts after LocType by value (45 after 44), even though it begins with
		/// different letters than its Loc neighbors.
		/// </summary>
		[TzTableSettings(false, "Localization", typeof(TzLocalizationFilter), typeof(TzLocalizationFrnFilter), TzLocalizationFilter.localizationID)]Localization = 45,
		/// <summary>
		/// LocLanguage has locLanguageID as its only filter constant and no other attributes.
		/// </summary>
		[TzTableSettings(false, "LocLanguage", typeof(TzLocLanguageFilter), typeof(TzLocLanguageFrnFilter), TzLocLanguageFilter.locLanguageID)]LocLanguage = 46,
		/// <summary>
		/// MandaLink is value 47. Reflection finds no description or display text for it.
		/// </summary>
		[TzTableSettings(false, "MandaLink", typeof(TzMandaLinkFilter), typeof(TzMandaLinkFrnFilter), TzMandaLinkFilter.mandaLinkID)]MandaLink = 47,
		/// <summary>
		/// Number range for transactions
		/// </summary>
		[TzDescription("Number range for transactions")]
		[TzTableLicense(TzLicenseItemType.NumberRange)]
		[TzTableSettings(false, "NumRange", typeof(TzNumRangeFilter), typeof(TzNumRangeFrnFilter), TzNumRangeFilter.numRangeID, TzNumRangeFilter.code, TzNumRangeFilter.name, TzNumRangeFrnFilter.fiscalYearName)]
		[TzCoincedenceClass()]NumRange = 48,
		/// <summary>
		/// OrderField is settings-only, with orderFieldID as its single filter constant.
		/// </summary>
		[TzTableSettings(false, "OrderField", typeof(TzOrderFieldFilter), typeof(TzOrderFieldFrnFilter), TzOrderFieldFilter.orderFieldID)]OrderField = 49,
		/// <summary>
		/// Partner list
		/// </summary>
		[TzCoincedenceClass()]
		[TzLocalizationAttribute(533078, "Partner")]
		[TzDescription("Partner list")]
		[TzTableSettings(false, "Partner", typeof(TzPartnerFilter), typeof(TzPartnerFrnFilter), TzPartnerFilter.partnerID)]Partner = 50,
		/// <summary>
		/// Party uses TzPartyCoincedenceClass and the PartyAddress license item. Its partyNum and
		/// freePartyNum come from TzPartyFilter itself. Creditor, Debtor, PayMethod, Person and
		/// Reminder take both names from their Frn filter types, and Invoice takes only partyNum.
		/// </summary>
		[TzTableSettings(false, "Party", typeof(TzPartyFilter), typeof(TzPartyFrnFilter), TzPartyFilter.partyID, TzPartyFilter.partyNum, TzPartyFilter.freePartyNum)]
		[TzPartyCoincedenceClass()]
		/// <summary>
		/// Party list
		/// </summary>
		[TzDescription("Party list")]
		[TzModifyTable(TzPartyFilter.modifyDate, TzPartyFilter.userFID)]
		[TzTableLicense(TzLicenseItemType.PartyAddress)]
		[TzLocalizationAttribute(533079, "Party")]Party = 51,
		/// <summary>
		/// Payment has no coincidence class, and neither do PaymentOrder and PaymentRun below. A
		/// lookup for one on these members returns nothing.
		/// </summary>
		[TzPaymentTableLicense()]
		[TzTableSettings(false, "Payment", typeof(TzPaymentFilter), typeof(TzPaymentFrnFilter), TzPaymentFilter.paymentID)]
		[TzLocalizationAttribute(533080, "Payment")]
		/// <summary>
		/// Payment list
		/// </summary>
		[TzDescription("Payment list")]Payment = 52,
		/// <summary>
		/// PaymentOrder has a localization attribute but no description or doc summary.
		/// </summary>
		[TzTableSettings(false, "PaymentOrder", typeof(TzPaymentOrderFilter), typeof(TzPaymentOrderFrnFilter), TzPaymentOrderFilter.paymentOrderID)]
		[TzLocalizationAttribute(533081, "Payment Order")]PaymentOrder = 53,
		/// <summary>
		/// Payment run list
		/// </summary>
		[TzDescription("Payment run list")]
		[TzLocalizationAttribute(533082, "PaymentRun")]
		[TzTableSettings(false, "PaymentRun", typeof(TzPaymentRunFilter), typeof(TzPaymentRunFrnFilter), TzPaymentRunFilter.paymentRunID)]PaymentRun = 54,
		/// <summary>
		/// Payment methods of party
		/// </summary>
		[TzPayMethodCoincedenceClass()]
		[TzDescription("Payment methods of party")]
		[TzTableSettings(false, "PayMethod", typeof(TzPayMethodFilter), typeof(TzPayMethodFrnFilter), TzPayMethodFilter.payMethodID, TzPayMethodFilter.name, TzPayMethodFrnFilter.partyName, TzPayMethodFrnFilter.partyShortName, TzPayMethodFrnFilter.partyNum, TzPayMethodFrnFilter.freePartyNum, TzPayMethodFrnFilter.accountCode)]
		[TzLocalizationAttribute(533083, "PayMethod")]PayMethod = 55,
		/// <summary>
		/// Payment term in days
		/// </summary>
		[TzCoincedenceClass()]
		[TzDescription("Payment term in days")]
		[TzLocalizationAttribute(533084, "PayTerm")]
		[TzTableSettings(false, "PayTerm", typeof(TzPayTermFilter), typeof(TzPayTermFrnFilter), TzPayTermFilter.payTermID, TzPayTermFilter.code, TzPayTermFilter.description, TzPayTermFilter.dueDays)]PayTerm = 56,
		/// <summary>
		/// Payment term detail - which percent discount is valid within days number
		/// </summary>
		[TzCoincedenceClass()]
		[TzLocalizationAttribute(533085, "PayTerm Detail")]
		[TzDescription("Payment term detail - which percent discount is valid within days number")]
		[TzTableSettings(false, "PayTermDetail", typeof(TzPayTermDetailFilter), typeof(TzPayTermDetailFrnFilter), TzPayTermDetailFilter.payTermDetailID, TzPayTermDetailFilter.payTermDetailID, TzPayTermDetailFilter.withinDays, TzPayTermDetailFilter.discount, TzPayTermDetailFrnFilter.code)]PayTermDetail = 57,
		/// <summary>
		/// PayType has only a coincidence class and settings, with payTypeID as its only filter
		/// constant.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "PayType", typeof(TzPayTypeFilter), typeof(TzPayTypeFrnFilter), TzPayTypeFilter.payTypeID)]PayType = 58,
		/// <summary>
		/// Person info per party, debtor and creditor
		/// </summary>
		[TzPersonCoincedenceClass()]
		[TzLocalizationAttribute(533086, "Person")]
		[TzDescription("Person info per party, debtor and creditor")]
		[TzTableSettings(false, "Person", typeof(TzPersonFilter), typeof(TzPersonFrnFilter), TzPersonFilter.personID, TzPersonFilter.firstName, TzPersonFrnFilter.partyName, TzPersonFrnFilter.partyShortName, TzPersonFrnFilter.partyNum, TzPersonFrnFilter.freePartyNum)]Person = 59,
		/// <summary>
		/// PersonRole is built like PayType: coincidence class and settings only.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "PersonRole", typeof(TzPersonRoleFilter), typeof(TzPersonRoleFrnFilter), TzPersonRoleFilter.personRoleID)]PersonRole = 60,
		/// <summary>
		/// Transaction postings list
		/// </summary>
		[TzDescription("Transaction postings list")]
		[TzLocalizationAttribute(533087, "Posting")]
		[TzTableSettings(false, "Posting", typeof(TzPostingFilter), typeof(TzPostingFrnFilter), TzPostingFilter.postingID, TzPostingFilter.postingIndex, TzPostingFrnFilter.docNum, TzPostingFilter.freeCode, TzPostingFrnFilter.accountCode, TzPostingFilter.amount, TzPostingFilter.fcAmount, TzPostingFilter.exchangeRate)]Posting = 61,
		/// <summary>
		/// Recurrent transaction postings list
		/// </summary>
		[TzDescription("Recurrent transaction postings list")]
		[TzLocalizationAttribute(533103, "Recurrent Posting")]
		[TzTableLicense(TzLicenseItemType.RecurrentTransaction)]
		[TzTableSettings(false, "RecurrentPosting", typeof(TzRecurrentPostingFilter), typeof(TzRecurrentPostingFrnFilter), TzRecurrentPostingFilter.recurrentPostingID, TzRecurrentPostingFrnFilter.docType, TzRecurrentPostingFrnFilter.userName, TzRecurrentPostingFilter.freeCode)]RecurrentPosting = 62,
		/// <summary>
		/// The localization numbers in this enum are all distinct and together fill 533050 to
		/// 533104 with no gap, but they are not in declaration order. Here 533104 and
		/// RecurrentPosting's 533103 are higher than the 533101 on ZipCode, the last localized
		/// member. The next free number therefore cannot be read from the last declared member.
		/// </summary>
		[TzTableLicense(TzLicenseItemType.RecurrentTransaction)]
		[TzModifyTable(TzRecurrentTransactionFilter.modifyDate, TzRecurrentTransactionFilter.userFID)]
		[TzLocalizationAttribute(533104, "Recurrent Transaction")]
		/// <summary>
		/// Templates for automatic recurrent transaction (Accruals and Deferrals)
		/// </summary>
		[TzDescription("Templates for automatic recurrent transaction (Accruals and Deferrals)")]
		[TzTableSettings(false, "RecurrentTransaction", typeof(TzRecurrentTransactionFilter), typeof(TzRecurrentTransactionFrnFilter), TzRecurrentTransactionFilter.recurrentTransactionID, TzRecurrentTransactionFilter.valueDate, TzRecurrentTransactionFrnFilter.userName)]
		[TzCoincedenceClass()]RecurrentTransaction = 63,
		/// <summary>
		/// Reminder per party about not payd invoices
		/// </summary>
		[TzLocalizationAttribute(533088, "Reminder")]
		[TzDescription("Reminder per party about not payd invoices")]
		[TzTableSettings(false, "Reminder", typeof(TzReminderFilter), typeof(TzReminderFrnFilter), TzReminderFilter.reminderID, TzReminderFilter.reminderLevel, TzReminderFrnFilter.partyNum, TzReminderFrnFilter.freePartyNum)]
		[TzCoincedenceClass()]
		[TzModifyTable(TzReminderFilter.modifyDate, TzReminderFilter.userFID)]Reminder = 64,
		/// <summary>
		/// ReminderMessage has no license attribute. Its second filter constant is header, from the
		/// main filter type.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "ReminderMessage", typeof(TzReminderMessageFilter), typeof(TzReminderMessageFrnFilter), TzReminderMessageFilter.reminderMessageID, TzReminderMessageFilter.header)]
		/// <summary>
		/// Texts for reminder report according to reminder level
		/// </summary>
		[TzLocalizationAttribute(533089, "Reminder Message")]
		[TzDescription("Texts for reminder report according to reminder level")]ReminderMessage = 65,
		/// <summary>
		/// Titels of columns for reminder report according to language
		/// </summary>
		[TzCoincedenceClass()]
		[TzDescription("Titels of columns for reminder report according to language")]
		[TzTableSettings(false, "ReminderMessageTitle", typeof(TzReminderMessageTitleFilter), typeof(TzReminderMessageTitleFrnFilter), TzReminderMessageTitleFilter.reminderMessageTitleID, TzReminderMessageTitleFrnFilter.languageCode)]
		[TzLocalizationAttribute(533102, "Reminder Message Titles")]ReminderMessageTitle = 66,
		/// <summary>
		/// ReminderDetail's doc summary follows its attributes. Its settings name only
		/// reminderDetailID.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "ReminderDetail", typeof(TzReminderDetailFilter), typeof(TzReminderDetailFrnFilter), TzReminderDetailFilter.reminderDetailID)]
		[TzLocalizationAttribute(533090, "Reminder Detail")]
		/// <summary>
		/// Detail of reminder per invoive
		/// </summary>
		[TzDescription("Detail of reminder per invoive")]ReminderDetail = 67,
		/// <summary>
		/// Level of reminder by days
		/// </summary>
		[TzDescription("Level of reminder by days")]
		[TzLocalizationAttribute(533091, "ReminderFee")]
		[TzCoincedenceClass()]
		[TzTableSettings(false, "ReminderFee", typeof(TzReminderFeeFilter), typeof(TzReminderFeeFrnFilter), TzReminderFeeFilter.reminderFeeID)]ReminderFee = 68,
		/// <summary>
		/// Report, ReportBody, ReportFilter, ReportString and ReportType carry settings only.
		/// Report adds reportType and ReportBody adds name as second filter constants.
		/// </summary>
		[TzTableSettings(false, "Report", typeof(TzReportFilter), typeof(TzReportFrnFilter), TzReportFilter.reportID, TzReportFilter.reportType)]Report = 69,
		/// <summary>
		/// ReportBody's name constant comes from TzReportBodyFilter, the main filter type.
		/// </summary>
		[TzTableSettings(false, "ReportBody", typeof(TzReportBodyFilter), typeof(TzReportBodyFrnFilter), TzReportBodyFilter.reportBodyID, TzReportBodyFilter.name)]ReportBody = 70,
		/// <summary>
		/// ReportFilter names reportFilterID from TzReportFilterFilter. Its filter type names
		/// simply prefix Tz and suffix Filter or FrnFilter to the member name.
		/// </summary>
		[TzTableSettings(false, "ReportFilter", typeof(TzReportFilterFilter), typeof(TzReportFilterFrnFilter), TzReportFilterFilter.reportFilterID)]ReportFilter = 71,
		/// <summary>
		/// ReportString has a settings attribute only.
		/// </summary>
		[TzTableSettings(false, "ReportString", typeof(TzReportStringFilter), typeof(TzReportStringFrnFilter), TzReportStringFilter.reportStringID)]ReportString = 72,
		/// <summary>
		/// ReportType has a settings attribute only.
		/// </summary>
		[TzTableSettings(false, "ReportType", typeof(TzReportTypeFilter), typeof(TzReportTypeFrnFilter), TzReportTypeFilter.reportTypeID)]ReportType = 73,
		/// <summary>
		/// Unlike the Report members above, RepLanguage has a coincidence class.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "RepLanguage", typeof(TzRepLanguageFilter), typeof(TzRepLanguageFrnFilter), TzRepLanguageFilter.repLanguageID)]RepLanguage = 74,
		/// <summary>
		/// SelectField has a settings attribute only, with selectFieldID as its filter constant.
		/// </summary>
		[TzTableSettings(false, "SelectField", typeof(TzSelectFieldFilter), typeof(TzSelectFieldFrnFilter), TzSelectFieldFilter.selectFieldID)]SelectField = 75,
		/// <summary>
		/// StandingOrder has a coincidence class and name as its second filter constant, but no
		/// description, localization or license.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "StandingOrder", typeof(TzStandingOrderFilter), typeof(TzStandingOrderFrnFilter), TzStandingOrderFilter.standingOrderID, TzStandingOrderFilter.name)]StandingOrder = 76,
		/// <summary>
		/// Template and TemplateRecord have coincidence classes. TemplateSettings does not, and
		/// TemplateClient at the end is one of the two members flagged true.
		/// </summary>
		[TzTableSettings(false, "Template", typeof(TzTemplateFilter), typeof(TzTemplateFrnFilter), TzTemplateFilter.templateID)]
		[TzLocalizationAttribute(533092, "Template")]
		[TzCoincedenceClass()]Template = 77,
		/// <summary>
		/// TemplateRecord has no localization attribute, unlike Template.
		/// </summary>
		[TzTableSettings(false, "TemplateRecord", typeof(TzTemplateRecordFilter), typeof(TzTemplateRecordFrnFilter), TzTemplateRecordFilter.templateRecordID)]
		[TzCoincedenceClass()]TemplateRecord = 78,
		/// <summary>
		/// TemplateSettings carries settings only.
		/// </summary>
		[TzTableSettings(false, "TemplateSettings", typeof(TzTemplateSettingsFilter), typeof(TzTemplateSettingsFrnFilter), TzTemplateSettingsFilter.templateSettingsID)]TemplateSettings = 79,
		/// <summary>
		/// Transaction list
		/// </summary>
		[TzModifyTable(TzTransactionFilter.modifyDate, TzTransactionFilter.userFID)]
		[TzTableLicense(TzLicenseItemType.GeneralTransaction)]
		[TzLocalizationAttribute(533093, "Transaction")]
		[TzTableSettings(false, "Transaction", typeof(TzTransactionFilter), typeof(TzTransactionFrnFilter), TzTransactionFilter.transactionID, TzTransactionFilter.docNum, TzTransactionFilter.docDate)]
		[TzDescription("Transaction list")]Transaction = 80,
		/// <summary>
		/// UserAccount uses its own license class. Its filter constants are userID and name, both
		/// from TzUserAccountFilter.
		/// </summary>
		[TzLocalizationAttribute(533094, "UserAccount")]
		[TzUserAccountTableLicense()]
		[TzTableSettings(false, "UserAccount", typeof(TzUserAccountFilter), typeof(TzUserAccountFrnFilter), TzUserAccountFilter.userID, TzUserAccountFilter.name)]
		[TzCoincedenceClass()]UserAccount = 81,
		/// <summary>
		/// Both of UserClient's extra filter constants, userName and clientName, come from the Frn
		/// filter type rather than the main one.
		/// </summary>
		[TzCoincedenceClass()]
		[TzTableSettings(false, "UserClient", typeof(TzUserClientFilter), typeof(TzUserClientFrnFilter), TzUserClientFilter.userClientID, TzUserClientFrnFilter.userName, TzUserClientFrnFilter.clientName)]
		[TzLocalizationAttribute(533095, "UserClient")]UserClient = 82,
		/// <summary>
		/// UserGroup has localization and a coincidence class, but no description or license.
		/// </summary>
		[TzLocalizationAttribute(533096, "UserGroup")]
		[TzCoincedenceClass()]
		[TzTableSettings(false, "UserGroup", typeof(TzUserGroupFilter), typeof(TzUserGroupFrnFilter), TzUserGroupFilter.userGroupID)]UserGroup = 83,
		/// <summary>
		/// VAT list
		/// </summary>
		[TzLocalizationAttribute(533097, "VAT")]
		[TzTableSettings(false, "VAT", typeof(TzVATFilter), typeof(TzVATFrnFilter), TzVATFilter.vatID, TzVATFilter.code)]
		[TzCoincedenceClass()]
		[TzDescription("VAT list")]VAT = 84,
		/// <summary>
		/// VATGroupDetail has a TzDescription but no doc summary, so its description exists only in
		/// the attribute.
		/// </summary>
		[TzLocalizationAttribute(533098, "VAT Group Detail")]
		[TzCoincedenceClass()]
		[TzDescription("Contains VAT group used for reports")]
		[TzTableSettings(false, "VATGroupDetail", typeof(TzVATGroupDetailFilter), typeof(TzVATGroupDetailFrnFilter), TzVATGroupDetailFilter.vatGroupDetailID)]VATGroupDetail = 85,
		/// <summary>
		/// Periods of VAT rules
		/// </summary>
		[TzDescription("Periods of VAT rules")]
		[TzLocalizationAttribute(533099, "VAT Period")]
		[TzTableSettings(false, "VATPeriod", typeof(TzVATPeriodFilter), typeof(TzVATPeriodFrnFilter), TzVATPeriodFilter.vatPeriodID)]
		[TzCoincedenceClass()]VATPeriod = 86,
		/// <summary>
		/// VAT details - rate and quote
		/// </summary>
		[TzLocalizationAttribute(533100, "VAT Rate")]
		[TzCoincedenceClass()]
		[TzDescription("VAT details - rate and quote")]
		[TzTableSettings(false, "VATRate", typeof(TzVATRateFilter), typeof(TzVATRateFrnFilter), TzVATRateFilter.vatRateID)]VATRate = 87,
		/// <summary>
		/// ZipCode, value 88, is the last member that passes false and a Frn filter type.
		/// </summary>
		[TzLocalizationAttribute(533101, "ZipCode")]
		[TzTableSettings(false, "ZipCode", typeof(TzZipCodeFilter), typeof(TzZipCodeFrnFilter), TzZipCodeFilter.zipcodeID)]
		[TzCoincedenceClass()]ZipCode = 88,
		/// <summary>
		/// GlobalLogin is the first of the two members whose TzTableSettings passes true and null
		/// in place of the Frn filter type. Its only filter constant is login. Any code that reads
		/// the second filter type from the attribute gets null for these two members.
		/// </summary>
		[TzTableSettings(true, "GlobalLogin", typeof(TzGlobalLoginFilter), null, TzGlobalLoginFilter.login)]GlobalLogin = 89,
		/// <summary>
		/// TemplateClient is the last member, value 90, and has no trailing comma. A member
		/// appended after it needs a comma added here and an unused number such as 91. It also
		/// lacks a member with value 0, so default(TzTable) names no table.
		/// </summary>
		[TzTableSettings(true, "TemplateClient", typeof(TzTemplateClientFilter), null, TzTemplateClientFilter.code)]TemplateClient = 90
	}


}
