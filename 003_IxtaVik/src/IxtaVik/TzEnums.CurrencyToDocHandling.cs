/*
 * Declares enum-based metadata for currencies, database info, data views, debtors, default texts
 * and depreciation, plus a few plain action, state and mode enums. Each enum marked
 * TzSetupTable(table) lists that table's fields through TzField, with TzJoin and TzDescription on
 * some. A companion enum marked TzSetupTable(table, true) adds TzReference entries, which follow a
 * join field of the base enum to a field of another filter, and in some cases computed flags tied
 * to TzCriteriaFilter members. Each *DataView enum then picks fields from both through TzItem and
 * marks them for ordering, criteria and selection. TzDataViewEnum ties a table, a view id and a
 * DataView type together. As with every C# #define, the DETAIL_FIELD_ENABLE symbol applies to this
 * file alone.
 */
#define DETAIL_FIELD_ENABLE
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml.Schema;


namespace IxtaVik
{
		/// <summary>
		/// Currency view: each member points through TzItem at a field of TzCurrencyFilter or
		/// TzCurrencyFrnFilter. Only currencyID is explicit (0), so the rest count on from it:
		/// clientFID = 1, accountFID = 2, isoCode = 3, and so on up to isDefault = 9.
		/// </summary>
		public enum TzCurrencyDataView : int
		{
			/// <summary>
			/// currencyID and accountFID carry TzSelectField(true) with no second argument, unlike
			/// the members from isoCode on, which carry positions 0 through 6.
			/// </summary>
			[TzItem(TzCurrencyFilter.currencyID)][TzSelectField(true)]currencyID=0,
			/// <summary>
			/// clientFID carries only TzItem, with no order, criteria or select attribute, so it is
			/// the one member here left out of those lists.
			/// </summary>
			[TzItem(TzCurrencyFilter.clientFID)]clientFID,
			[TzItem(TzCurrencyFilter.accountFID)][TzSelectField(true)]accountFID,
			/// <summary>
			/// isoCode, symbol and name use TzTextCriteria, while unit, rate, accountCode and
			/// isDefault use TzCriteriaField.
			/// </summary>
			[TzItem(TzCurrencyFilter.isoCode)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 0)]isoCode,
			[TzItem(TzCurrencyFilter.symbol)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 1)]symbol,
			[TzItem(TzCurrencyFilter.name)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 2)]name,
			/// <summary>
			/// unit is declared before rate here, which is the reverse of their order in
			/// TzCurrencyFilter; the select positions 3 and 4 follow this view's order.
			/// </summary>
			[TzItem(TzCurrencyFilter.unit)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 3)]unit,
			[TzItem(TzCurrencyFilter.rate)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 4)]rate,
			//Additional fields
			[TzItem(TzCurrencyFrnFilter.accountCode)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 5)]accountCode,
			/// <summary>
			/// accountCode and isDefault come from TzCurrencyFrnFilter rather than from
			/// TzCurrencyFilter, so the view mixes base and companion fields.
			/// </summary>
			[TzItem(TzCurrencyFrnFilter.isDefault)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 6)]isDefault,
		}

		/// <summary>
		/// The true second argument marks this as the companion of TzCurrencyFilter, which shares
		/// TzTable.Currency but is declared without the flag.
		/// </summary>
		[TzSetupTable(TzTable.Currency, true)]
		public enum TzCurrencyFrnFilter : int
		{
			/// <summary>
			/// accountCode follows TzCurrencyFilter.accountFID, whose TzJoin targets
			/// TzAccountFilter.accountID, to the code field of TzAccountFrnFilter. A reference can
			/// therefore end in another companion enum.
			/// </summary>
			[TzDescription("Code of linked account")][TzReference( "accountCode", TzCurrencyFilter.accountFID, TzAccountFrnFilter.code)][TzValidationField]accountCode=0,
			/// <summary>
			/// These four flags use TzFieldType.False and each names its own TzCriteriaFilter
			/// member, unlike the plain columns in TzCurrencyFilter.
			/// </summary>
			[TzField("defCurrencyFID", TzFieldType.False, TzCriteriaFilter.defCurrencyFID)]defCurrencyFID,
			[TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultCurrency)]isDefault,
			[TzField("isUsed", TzFieldType.False, TzCriteriaFilter.isUsedCurrency)]isUsed,
			[TzField("isUsedInAccount", TzFieldType.False, TzCriteriaFilter.isUsedCurrencyInAccount)]isUsedInAccount,
		}

        /// <summary>
        /// Base currency table. clientFID and isoCode are the only members carrying
        /// TzCoincedenceField here.
        /// </summary>
        [TzSetupTable(TzTable.Currency)]
		public enum TzCurrencyFilter : int
		{
		    //Support Attributes
			[TzDescription("Currency unique identifier", TzRequieredState.requiered)][TzField("currencyID", TzFieldType.Integer1m)]currencyID=0,
			/// <summary>
			/// clientFID and accountFID join to the client and account ID fields without a
			/// TzRemoveConstraint argument, unlike the joins in TzDataViewFilter and
			/// TzDebtorFilter.
			/// </summary>
			[TzDescription("Link to client", TzRequieredState.requiered)][TzCoincedenceField][TzField("clientFID", TzFieldType.Integer1m)][TzJoin(TzClientFilter.clientID)]clientFID,
			[TzDescription("Link to difference account", TzRequieredState.optional)][TzField("accountFID", TzFieldType.Integer1m)][TzJoin(TzAccountFilter.accountID)]accountFID,
			/// <summary>
			/// isoCode is the only string field here whose two numeric arguments are equal (3, 3);
			/// symbol has 0, 5 and name has 1, 50.
			/// </summary>
			[TzDescription("Currency ISO code", TzRequieredState.requiered)][TzLocalizationAttribute(6700, "code")][TzCoincedenceField][TzField("isoCode", TzFieldType.String, 3, 3)]isoCode,
			[TzDescription("Currency symbol", TzRequieredState.optional)][TzField("symbol", TzFieldType.String, 0, 5)]symbol,
			[TzDescription("Currency name", TzRequieredState.optional)][TzField("name", TzFieldType.String, 1, 50)]name,
			/// <summary>
			/// rate and unit both use TzFieldType.Decimal1, while TzDepreciationFilter.rate uses
			/// Decimal0.
			/// </summary>
			[TzDescription("Currency rate to client currency", TzRequieredState.requiered)][TzField("rate", TzFieldType.Decimal1)]rate,
			[TzDescription("Currency unit", TzRequieredState.optional)][TzField("unit", TzFieldType.Decimal1)]unit,
		}

		/// <summary>
		/// Database info table keyed by a Guid rather than an Integer1m ID.
		/// </summary>
		[TzSetupTable(TzTable.DBInfo)]
		public enum TzDBInfoFilter : int
		{
			[TzField("dbInfoID", TzFieldType.Guid)]dbInfoID=0,
			[TzField("product", TzFieldType.String, 1, 32)]product,
			/// <summary>
			/// Both version fields use TzFieldType.Version with 1, 128; reportTreeConfig gives
			/// TzFieldType.String with no numeric arguments.
			/// </summary>
			[TzField("dbVersion", TzFieldType.Version, 1, 128)]dbVersion,
			[TzField("reportVersion", TzFieldType.Version, 1, 128)]reportVersion,
			[TzField("reportTreeConfig", TzFieldType.String)]reportTreeConfig
		}

		/// <summary>
		/// Values are explicit, 0 to 2, and each carries a TzText string.
		/// </summary>
		public enum TzDTAFeeChargeType : int
		{
			[TzText("CHG/OUR")]Issuer = 0,
			[TzText("CHG/BEN")]Payee = 1,
			[TzText("")]Split = 2
		}

		/// <summary>
		/// Numbering starts at 1, so value n matches placeholder "$n" in its TzFieldJoker
		/// attribute; 0 is not a named member. All fields come from TzInvoiceFilter except
		/// ourCustomerNum, which comes from TzInvoiceFrnFilter.
		/// </summary>
		public enum TzDTAJokers : int
		{
			/// <summary>
			/// Each attribute gives a numeric id (530300 to 530305, rising by one per member), a
			/// placeholder, a display label and the invoice field it refers to.
			/// </summary>
			[TzFieldJoker(530300, "$1", "Invoice Date", TzInvoiceFilter.invoiceDate)]invoiceDate = 1,
			[TzFieldJoker(530301, "$2", "Our Customer#", TzInvoiceFrnFilter.ourCustomerNum)]ourCustomerNum,
			[TzFieldJoker(530302, "$3", "Invoice Text", TzInvoiceFilter.text)]invoiceText,
			[TzFieldJoker(530303, "$4", "Supplier Invoice#", TzInvoiceFilter.freeInvoiceNum)]supplierInvoiceNum,
			[TzFieldJoker(530304, "$5", "Invoice#", TzInvoiceFilter.invoiceNum)]invoiceNum,
			[TzFieldJoker(530305, "$6", "Payslip Code", TzInvoiceFilter.payslipCode)]payslipCode
		}

		/// <summary>
		/// Members have implicit values NONE = 0 through SAVE = 4.
		/// </summary>
		public enum TzDVActionEnum
		{
			NONE,
			INIT,
			CHANGE,
			DELETE,
			SAVE
		}

		/// <summary>
		/// Members have implicit values No = 0 through Confirmed = 4.
		/// </summary>
		public enum TzDVStateEnum
		{
			No,
			Last,
			All,
			Open,
			Confirmed
		}

		/// <summary>
		/// Each member's attribute pairs a TzTable, the member itself and a *DataView enum type.
		/// Some tables back more than one view: Party backs Party, Debtor and Creditor, Payment
		/// backs all five payment views, and FRTreeView backs FRTreeView and CashFlow.
		/// </summary>
		public enum TzDataViewEnum
		{
			/// <summary>
			/// NONE is -1, so Bank is 0 and each later member counts up by one, up to StandingOrder
			/// at 33. Inserting a member in the middle renumbers every member after it.
			/// </summary>
			NONE = -1,
			[TzDataView(TzTable.Bank, TzDataViewEnum.Bank, typeof(TzBankDataView))]
			Bank,
			[TzDataView(TzTable.BankAccount, TzDataViewEnum.BankAccount, typeof(TzBankAccountDataView))]
			BankAccount,
			[TzDataView(TzTable.Country, TzDataViewEnum.Country, typeof(TzCountryDataView))]
			Country,
			[TzDataView(TzTable.Currency, TzDataViewEnum.Currency, typeof(TzCurrencyDataView))]
			Currency,
			[TzDataView(TzTable.Depreciation, TzDataViewEnum.Depreciation, typeof(TzDepreciationDataView))]
			Depreciation,
			[TzDataView(TzTable.Language, TzDataViewEnum.Language, typeof(TzLanguageDataView))]
			Language,
			[TzDataView(TzTable.NumRange, TzDataViewEnum.NumRange, typeof(TzNumRangeDataView))]
			NumRange,
			[TzDataView(TzTable.Partner, TzDataViewEnum.Partner, typeof(TzPartnerDataView))]
			Partner,
			[TzDataView(TzTable.ReminderFee, TzDataViewEnum.ReminderFee, typeof(TzReminderFeeDataView))]
			ReminderFee,
			[TzDataView(TzTable.VAT, TzDataViewEnum.VAT, typeof(TzVATDataView))]
			VAT,
			[TzDataView(TzTable.ZipCode, TzDataViewEnum.ZipCode, typeof(TzZipCodeDataView))]
			ZipCode,
			[TzDataView(TzTable.Client, TzDataViewEnum.Client, typeof(TzClientDataView))]
			Client,
			[TzDataView(TzTable.FiscalYear, TzDataViewEnum.FiscalYear, typeof(TzFiscalYearDataView))]
			FiscalYear,
			/// <summary>
			/// Posting, ReceivablesInvoice, PayablesInvoice and Reminder use parameterless
			/// attributes of their own instead of TzDataView, so no table or view type is given
			/// here.
			/// </summary>
			[TzDataViewPosting()]
			Posting,
			[TzDataView(TzTable.Account, TzDataViewEnum.Account, typeof(TzAccountDataView))]
			Account,
			[TzDataView(TzTable.Party, TzDataViewEnum.Party, typeof(TzPartyDataView))]
			Party,
			/// <summary>
			/// Debtor uses TzTable.Party, not TzTable.Debtor, which matches TzDebtorDataView
			/// drawing its items from the party filters.
			/// </summary>
			[TzDataView(TzTable.Party, TzDataViewEnum.Debtor, typeof(TzDebtorDataView))]
			Debtor,
			[TzDataView(TzTable.Party, TzDataViewEnum.Creditor, typeof(TzCreditorDataView))]
			Creditor,
			[TzDataViewReceivablesInvoice()]
			ReceivablesInvoice,
			[TzDataViewPayablesInvoice()]
			PayablesInvoice,
			[TzDataViewReminder()]
			Reminder,
			/// <summary>
			/// The payment views use TzDataViewPayment rather than TzDataView, with the same three
			/// arguments.
			/// </summary>
			[TzDataViewPayment(TzTable.Payment, TzDataViewEnum.ReceivablesManualPayment, typeof(TzReceivablesManualPaymentDataView))]
			ReceivablesManualPayment,
			[TzDataViewPayment(TzTable.Payment, TzDataViewEnum.PayablesManualPayment, typeof(TzPayablesManualPaymentDataView))]
			PayablesManualPayment,
			[TzDataViewPayment(TzTable.Payment, TzDataViewEnum.ReceivablesPaymentRun, typeof(TzReceivablesPaymentRunDataView))]
			ReceivablesPaymentRun,
			[TzDataViewPayment(TzTable.Payment, TzDataViewEnum.ReceivablesESRPayment, typeof(TzReceivablesESRPaymentDataView))]
			ReceivablesESRPayment,
			[TzDataViewPayment(TzTable.Payment, TzDataViewEnum.PayablesPaymentRun, typeof(TzPayablesPaymentRunDataView))]
			PayablesPaymentRun,
			[TzDataView(TzTable.Interest, TzDataViewEnum.Interest, typeof(TzInterestDataView))]
			Interest,
			[TzDataView(TzTable.PayType, TzDataViewEnum.PayType, typeof(TzPayTypeDataView))]
			PayType,
			[TzDataView(TzTable.PayTerm, TzDataViewEnum.PayTerm, typeof(TzPayTermDataView))]
			PayTerm,
			[TzDataView(TzTable.RecurrentPosting, TzDataViewEnum.RecurrentPosting, typeof(TzRecurrentPostingDataView))]
			RecurrentPosting,
			/// <summary>
			/// The three tree-style views pass a fourth argument, false, which no other TzDataView
			/// here passes.
			/// </summary>
			[TzDataView(TzTable.FRTreeView, TzDataViewEnum.FRTreeView, typeof(TzFRTreeViewDataView), false)]
			FRTreeView,
			[TzDataView(TzTable.COATreeView, TzDataViewEnum.COATreeView, typeof(TzCOATreeViewDataView), false)]
			COATreeView,
			/// <summary>
			/// CashFlow reuses TzTable.FRTreeView with its own view type.
			/// </summary>
			[TzDataView(TzTable.FRTreeView, TzDataViewEnum.CashFlow, typeof(TzCashFlowDataView), false)]
			CashFlow,
			[TzDataView(TzTable.StandingOrder, TzDataViewEnum.StandingOrder, typeof(TzStandingOrderDataView))]
			StandingOrder
		}

		/// <summary>
		/// Stores data view definitions per user and client. The ID is a Guid, while
		/// dataViewEnumFID is a plain Integer1m field.
		/// </summary>
		[TzSetupTable(TzTable.DataView)]
		public enum TzDataViewFilter : int
		{
			[TzField("dataViewID", TzFieldType.Guid)]dataViewID=0,
			/// <summary>
			/// userFID and clientFID both join with TzRemoveConstraint.Auto.
			/// </summary>
			[TzField("userFID", TzFieldType.Integer1m)][TzJoin( TzUserAccountFilter.userID, TzRemoveConstraint.Auto)]userFID,
			[TzField("clientFID", TzFieldType.Integer1m)][TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]clientFID,
			[TzField("dataViewEnumFID", TzFieldType.Integer1m)]dataViewEnumFID,
			[TzField("name", TzFieldType.String, 1, 32)]name,
			[TzField("comment", TzFieldType.String, 0, 128)]comment,
			/// <summary>
			/// topValue is the only field typed Integer0; isDefault and useImmediate use
			/// TzFieldType.True, where the companion enums' flags use False.
			/// </summary>
			[TzField("topValue", TzFieldType.Integer0)]topValue,
			[TzField("isDefault", TzFieldType.True)]isDefault,
			[TzField("state", TzFieldType.Integer1m)]state,
			[TzField("useImmediate", TzFieldType.True)]useImmediate
		}

		/// <summary>
		/// Values are explicit, 0 to 3, so NONE is also the enum's default value.
		/// </summary>
		public enum TzDataViewMode
		{
			NONE = 0,
			GRID = 1,
			VIRTUAL_GRID = 2,
			PROPERTY_WINDOW = 3
		}

		/// <summary>
		/// Links a data view type to a report body per user and client, in TzTable.DataViewReport.
		/// </summary>
		[TzSetupTable(TzTable.DataViewReport)]
		public enum TzDataViewReportFilter : int
		{
			[TzField("dataViewReportID", TzFieldType.Guid)]dataViewReportID=0,
			[TzField("userFID", TzFieldType.Integer1m)][TzJoin( TzUserAccountFilter.userID, TzRemoveConstraint.Auto)]userFID,
			[TzField("clientFID", TzFieldType.Integer1m)][TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]clientFID,
			/// <summary>
			/// dataViewEnumFID joins to TzDataViewFilter.dataViewEnumFID, a non-ID field, rather
			/// than to an ID, unlike reportBodyFID.
			/// </summary>
			[TzField("dataViewEnumFID", TzFieldType.Integer1m)][TzJoin(TzDataViewFilter.dataViewEnumFID)]dataViewEnumFID,
			[TzField("reportBodyFID", TzFieldType.Integer1m)][TzJoin(TzReportBodyFilter.reportBodyID)]reportBodyFID
		}

		/// <summary>
		/// Companion of TzDataViewReportFilter; it holds only references, all reached through
		/// reportBodyFID.
		/// </summary>
		[TzSetupTable(TzTable.DataViewReport, true)]
		public enum TzDataViewReportFrnFilter : int
		{
			/// <summary>
			/// The first three references end in TzReportBodyFilter fields; reportType ends in
			/// TzReportBodyFrnFilter.
			/// </summary>
			[TzReference( "reportName", TzDataViewReportFilter.reportBodyFID, TzReportBodyFilter.name)]reportName = 0,
			[TzReference( "reportFID", TzDataViewReportFilter.reportBodyFID, TzReportBodyFilter.reportFID)]reportFID,
			[TzReference( "repLanguageFID", TzDataViewReportFilter.reportBodyFID, TzReportBodyFilter.repLanguageFID)]repLanguageFID,
			[TzReference( "reportType", TzDataViewReportFilter.reportBodyFID, TzReportBodyFrnFilter.reportType)]reportType
		}

		/// <summary>
		/// Values are distinct powers of two (1, 2, 4, 8), each occupying its own bit, with no
		/// member at 0.
		/// </summary>
		public enum TzDataViewState
		{
			USER_DEF = 1,
			NONE = 2,
			TEMP = 4,
			STATIC = 8
		}

		/// <summary>
		/// Debtor view: items come from TzPartyFilter and TzPartyFrnFilter, not from
		/// TzDebtorFilter, with partyID as the supporting key at 0.
		/// </summary>
		public enum TzDebtorDataView : int
		{
		    //Support Attributes
			[TzItem(TzPartyFilter.partyID)][TzSelectField(true)]partyID=0,
		    //Standard Attributes
			[TzItem(TzPartyFilter.partyNum)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 0)]partyNum,
			[TzItem(TzPartyFilter.freePartyNum)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 1)]freePartyNum,
			/// <summary>
			/// shortName is the only member with TzOrderField(true, true); the others use
			/// TzOrderField with no arguments.
			/// </summary>
			[TzItem(TzPartyFilter.shortName)][TzOrderField(true, true)][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 2)]shortName,
			[TzItem(TzPartyFilter.name)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 3)]name,
			[TzItem(TzPartyFilter.address1)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 4)]address1,
			[TzItem(TzPartyFrnFilter.country)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 5)]country,
			[TzItem(TzPartyFilter.zip)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 6)]zip,
			[TzItem(TzPartyFilter.city)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 7)]city,
			/// <summary>
			/// isHaveDebtor is the only criteria field here with a second argument, true.
			/// </summary>
			[TzItem(TzPartyFrnFilter.isHaveDebtor)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client, true)][TzSelectField(false, 8)]isHaveDebtor,
			[TzItem(TzPartyFrnFilter.isHaveCreditor)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(false, 9)]isHaveCreditor,
			[TzItem(TzPartyFilter.isPrivate)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(false, 10)]isPrivate,
			[TzItem(TzPartyFrnFilter.language)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 11)]language,
			[TzItem(TzPartyFilter.telephone)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 12)]telephone,
			[TzItem(TzPartyFilter.telefax)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 13)]telefax,
			[TzItem(TzPartyFilter.email)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 14)]email,
			[TzItem(TzPartyFilter.remarks)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 15)]remarks,			
			/// <summary>
			/// address2, web, addressBlock, line1, line2 and ourCustomerNum carry TzSelectField
			/// without a position, while the others carry one.
			/// </summary>
			[TzItem(TzPartyFilter.address2)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false)]address2,
			[TzItem(TzPartyFilter.web)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true)]web,
			[TzItem(TzPartyFilter.addressBlock)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true)]addressBlock,
			[TzItem(TzPartyFilter.line1)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true)]line1,
			[TzItem(TzPartyFilter.line2)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true)]line2,			
			[TzItem(TzPartyFrnFilter.ourCustomerNum)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true)]ourCustomerNum,
            [TzItem(TzPartyFilter.modifyDate)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 16)]modifyDate,
			[TzItem(TzPartyFrnFilter.userName)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 17)]userName,
			/// <summary>
			/// Select positions do not follow declaration order: the person fields run 19, 20, 21,
			/// 23 to 27, and personTitle and personTitleSuffix below fill 18 and 22.
			/// </summary>
			[TzItem(TzPartyFrnFilter.personFirstName)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 19)]personFirstName,
			[TzItem(TzPartyFrnFilter.personMiddleName)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 20)]personMiddleName,
			[TzItem(TzPartyFrnFilter.personLastName)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 21)]personLastName,
			[TzItem(TzPartyFrnFilter.personJobTitle)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 23)]personJobTitle,
			[TzItem(TzPartyFrnFilter.personTelephone)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 24)]personTelephone,
			[TzItem(TzPartyFrnFilter.personMobile)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 25)]personMobile,
			[TzItem(TzPartyFrnFilter.personEmail)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 26)]personEmail,
			[TzItem(TzPartyFrnFilter.personSalutation)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 27)]personSalutation,
			/// <summary>
			/// personTitle carries 18, placing its number between userName (17) and personFirstName
			/// (19) even though it is declared later.
			/// </summary>
			[TzItem(TzPartyFrnFilter.personTitle)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 18)]personTitle,
			[TzItem(TzPartyFrnFilter.personTitleSuffix)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(false, 22)]personTitleSuffix,
		}

		/// <summary>
		/// Debtor table: each debtor row links to one party through partyFID, the only
		/// TzCoincedenceField member here.
		/// </summary>
		[TzSetupTable(TzTable.Debtor)]
		public enum TzDebtorFilter : int
		{
		    //Support Attributes
			[TzDescription("Debtor unique identifier",TzRequieredState.optional)][TzField("debtorID",TzFieldType.Integer1m)]debtorID=0,
			/// <summary>
			/// The joins differ in constraint: partyFID uses Auto, payMethodFID and userFID use
			/// Resolve, and accountFID and payTermFID give none.
			/// </summary>
			[TzDescription("Link to party",TzRequieredState.requiered)][TzCoincedenceField][TzField("partyFID",TzFieldType.Integer1m)][TzJoin(TzPartyFilter.partyID, TzRemoveConstraint.Auto)]partyFID,
			[TzDescription("Link to account",TzRequieredState.optional)][TzField("accountFID",TzFieldType.Integer1m)][TzJoin(TzAccountFilter.accountID)]accountFID,
			[TzDescription("Link to Payment Term",TzRequieredState.requiered)][TzDebtorCreditorValidationInfo()][TzField("payTermFID",TzFieldType.Integer1m)][TzJoin(TzPayTermFilter.payTermID)]payTermFID,
			/// <summary>
			/// payTermFID above also carries TzDebtorCreditorValidationInfo, the only field here
			/// with that attribute.
			/// </summary>
			[TzDescription("Link to default debtor payment method",TzRequieredState.requiered)][TzField("payMethodFID",TzFieldType.Integer1m)][TzJoin(TzPayMethodFilter.payMethodID, TzRemoveConstraint.Resolve)]payMethodFID,
			[TzDescription("Debtor Credit Line(limit)",TzRequieredState.optional)][TzField("creditLine",TzFieldType.Decimal0)]creditLine,	
			[TzDescription("Debtor Free Code user defined",TzRequieredState.optional)][TzField("freeCode",TzFieldType.String,0,13)]freeCode,
			[TzDescription("Default flag which is set for invoice",TzRequieredState.optional)][TzField("noReminders",TzFieldType.False)]noReminders,
			[TzDescription("Reserved",TzRequieredState.optional)][TzField("noRemindersFee",TzFieldType.False)]noRemindersFee,
			[TzDescription("Whether Debtor will appear in invoice window (if true then will not appear)",TzRequieredState.optional)][TzField("isInactiv",TzFieldType.False)]isInactiv,
			[TzDescription("Link to user which edit instance last time",TzRequieredState.optional)][TzField("userFID",TzFieldType.Integer1m)][TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]userFID,
			[TzDescription("Date of last instance modifying",TzRequieredState.optional)][TzField("modifyDate",TzFieldType.DateTime)]modifyDate
		}

		/// <summary>
		/// Companion of TzDebtorFilter: references through partyFID, accountFID, payMethodFID,
		/// payTermFID and userFID, plus two computed flags.
		/// </summary>
		[TzSetupTable(TzTable.Debtor, true)]
		public enum TzDebtorFrnFilter : int
		{
			/// <summary>
			/// The debtor has no clientFID column of its own, so clientFID is reached through
			/// partyFID to TzPartyFilter.clientFID.
			/// </summary>
			[TzReference( "clientFID", TzDebtorFilter.partyFID, TzPartyFilter.clientFID)]clientFID = 0,
			/// <summary>
			/// partyNum = 1 is explicit but equals the implicit value it would get after clientFID
			/// = 0.
			/// </summary>
			[TzDescription("Number of party to which creditor is linked")][TzReference( "partyNum", TzDebtorFilter.partyFID, TzPartyFilter.partyNum)][TzLocalizationAttribute(26800, "Party#")][TzValidationField]partyNum = 1,
			[TzDescription("Free number of party to which creditor is linked")][TzReference( "freePartyNum", TzDebtorFilter.partyFID, TzPartyFilter.freePartyNum)][TzLocalizationAttribute(26840, "Free#")][TzValidationField]freePartyNum,
			[TzDescription("Code of linked account")][TzReference( "contraAccountCode", TzDebtorFilter.accountFID, TzAccountFrnFilter.code)][TzValidationField]contraAccountCode,
			[TzDescription("Name of linked default paymethod")][TzReference( "payMethodName", TzDebtorFilter.payMethodFID, TzPayMethodFilter.name)][TzValidationField]payMethodName,
			[TzDescription("Account code of linked default paymethod")][TzReference( "payMethodAccountCode", TzDebtorFilter.payMethodFID, TzPayMethodFrnFilter.accountCode)][TzValidationField]payMethodAccountCode,
			[TzDescription("Bank code of linked default paymethod")][TzReference( "payMethodBankCode", TzDebtorFilter.payMethodFID, TzPayMethodFrnFilter.bankCode)][TzValidationField]payMethodBankCode,
			[TzDescription("Account number of linked default paymethod")][TzReference( "payMethodAccountNum", TzDebtorFilter.payMethodFID, TzPayMethodFilter.accountNum)][TzValidationField]payMethodAccountNum,
			[TzDescription("Code of linked payterm")][TzReference("payTermCode", TzDebtorFilter.payTermFID, TzPayTermFilter.code)][TzValidationField]payTermCode,
			[TzDescription("Name of linked user")][TzReference( "userName", TzDebtorFilter.userFID, TzUserAccountFilter.name)][TzValidationField]userName,
			/// <summary>
			/// isUsed and isHavePerson use TzFieldType.False with their own TzCriteriaFilter
			/// members, like the computed flags in TzCurrencyFrnFilter.
			/// </summary>
			[TzField("isUsed", TzFieldType.False, TzCriteriaFilter.isUsed_Debtor)]isUsed,
			[TzField("isHavePerson", TzFieldType.False, TzCriteriaFilter.debtorIsHavePerson)]isHavePerson
		}

		/// <summary>
		/// Default text table keyed by a Guid. clientFID, jokerTypeFID and textIndex carry
		/// TzCoincedenceField together.
		/// </summary>
		[TzSetupTable(TzTable.DefaultText)]
		public enum TzDefaultTextFilter : int
		{
			[TzField("defaultTextID", TzFieldType.Guid)][TzDescription("DefaultText unique identifier", TzRequieredState.requiered)]defaultTextID = 0,
			[TzField("clientFID", TzFieldType.Integer1m)][TzDescription("Link to client", TzRequieredState.requiered)][TzCoincedenceField][TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]clientFID,
			/// <summary>
			/// jokerTypeFID, textIndex and text carry TzDefaultField; clientFID and defaultTextID
			/// do not.
			/// </summary>
			[TzDefaultField()][TzDescription("Type of joker(Invoice = 1, Payment = 2, PaymentRun = 3, ESR = 4, DTA = 5, EZAG = 6, LSV = 7)", TzRequieredState.requiered)][TzField("jokerTypeFID", TzFieldType.Integer1m)][TzCoincedenceField]jokerTypeFID,
			[TzDefaultField()][TzDescription("Contain index of text within current joker type", TzRequieredState.requiered)][TzField("textIndex", TzFieldType.Integer1m)][TzCoincedenceField]textIndex,
			[TzDefaultField()][TzDescription("Default text", TzRequieredState.optional)][TzField("text", TzFieldType.String, 1, 64)]text
		}

		/// <summary>
		/// Depreciation view over TzDepreciationFilter, with depreciationID as the supporting key.
		/// </summary>
		public enum TzDepreciationDataView : int
		{
		    //Support Attributes
			[TzItem(TzDepreciationFilter.depreciationID)][TzSelectField(true)]depreciationID=0,
			/// <summary>
			/// clientFID = 1 is explicit but equals its implicit value; name and rate follow as 2
			/// and 3.
			/// </summary>
			[TzItem(TzDepreciationFilter.clientFID)]clientFID=1,
		    //Standard Attributes
			[TzItem(TzDepreciationFilter.name)][TzOrderField][TzTextCriteria(TzFilterDependentType.Client)][TzSelectField(true, 0)]name,
			[TzItem(TzDepreciationFilter.rate)][TzOrderField][TzCriteriaField(TzFilterDependentType.Client)][TzSelectField(true, 1)]rate
		}

		/// <summary>
		/// Depreciation table; clientFID and name carry TzCoincedenceField.
		/// </summary>
		[TzSetupTable(TzTable.Depreciation)]
		public enum TzDepreciationFilter : int
		{
		    //Support Attributes
			[TzDescription("Depreciation unique identifier", TzRequieredState.requiered)][TzField("depreciationID",TzFieldType.Integer1m)]depreciationID=0,
			[TzDescription("Link to client", TzRequieredState.requiered)][TzCoincedenceField][TzField("clientFID",TzFieldType.Integer1m)][TzJoin(TzClientFilter.clientID)]clientFID=1,
			[TzDescription("Depreciation name", TzRequieredState.requiered)][TzCoincedenceField][TzField("name",TzFieldType.String, 1, 22)][TzLocalizationAttribute(7900, "name")]name,
			[TzDescription("Depreciation rate", TzRequieredState.requiered)][TzField("rate",TzFieldType.Decimal0)]rate
		}

		/// <summary>
		/// Values are explicit, New = 0 through Ignore = 3, so New is also the enum's default
		/// value.
		/// </summary>
		public enum TzDocHandlingKind
		{
			New = 0,
			Override = 1,
			UseExisting = 2,
			Ignore = 3
		}
}
