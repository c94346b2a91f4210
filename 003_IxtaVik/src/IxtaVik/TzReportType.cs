/*
 * Catalogues the program's reports as an enum, with each member's metadata held in attributes
 * rather than in code. Most report members carry a localization id and text, and a TzReport entry
 * that names the member itself, its report group and, optionally, one or more data views and a
 * settings type. They also carry a TzAccessItem that names a license item and an access area. Some
 * members add a marker attribute from the DS string builder family. Numeric values are mostly
 * implicit, so declaration order fixes each member's number, and the #region blocks group lines
 * for the editor without changing any value.
 */
using System;
using System.Reflection;

namespace IxtaVik 
{
	/// <summary>
	/// The underlying type is int by default, so every value, including ALL, must fit in a signed
	/// 32-bit integer. Numbering runs NONE=0 and MD_BANK=1, then rises by one per member, apart
	/// from the jump to 40 at PARTY_DEBTORS.
	/// </summary>
	public enum TzReportType
	{
		/// <summary>
		/// NONE has only a TzReport attribute, with no TzLocalization or TzAccessItem, so a
		/// reflection lookup for either of those on NONE finds none.
		/// </summary>
		[TzReport(TzReportType.NONE,TzReportGroup.NONE)]
		NONE=0,
		/// <summary>
		/// ALL is set to int.MaxValue, the largest value in the enum, and stays out of the implicit
		/// numbering. Because MD_BANK is set explicitly to 1, the members after it count from 1;
		/// without that, MD_BANK would become int.MaxValue + 1, which overflows and fails to
		/// compile.
		/// </summary>
		[TzReport(TzReportType.ALL,TzReportGroup.ALL)]
		ALL=int.MaxValue,

		#region Masterdata Reports
		/// <summary>
		/// Localization ids rise from 530800 in declaration order, each paired with the text shown.
		/// Every TzReport names the member it sits on, so a copied entry must change both the
		/// member and that first argument.
		/// </summary>
		[TzLocalization(530800,"Bank")]
		[TzReport(TzReportType.MD_BANK,TzReportGroup.MASTERDATA,TzDataViewEnum.Bank)]
		[TzAccessItem(TzLicenseItemType.Bank,TzAccessArea.BANK)]
		MD_BANK=1,

		/// <summary>
		/// Master data members share one pattern: their own name in TzReport, group MASTERDATA, a
		/// single data view, no settings type, and a matching license item and access area.
		/// </summary>
		[TzLocalization(530801,"Bank Account")]
		[TzReport(TzReportType.MD_BANK_ACCOUNT,TzReportGroup.MASTERDATA,TzDataViewEnum.BankAccount)]
		[TzAccessItem(TzLicenseItemType.BankAccount,TzAccessArea.BANK_ACCOUNT)]
        MD_BANK_ACCOUNT,

		/// <summary>
		/// MD_COUNTRY takes the value 3 implicitly; inserting a member above it would shift this
		/// value and every later implicit value by one.
		/// </summary>
		[TzLocalization(530802,"Country")]
		[TzReport(TzReportType.MD_COUNTRY,TzReportGroup.MASTERDATA,TzDataViewEnum.Country)]
		[TzAccessItem(TzLicenseItemType.Country,TzAccessArea.COUNTRY)]
        MD_COUNTRY,

		[TzLocalization(530803,"Currency")]
		[TzReport(TzReportType.MD_CURRENCY,TzReportGroup.MASTERDATA,TzDataViewEnum.Currency)]
		[TzAccessItem(TzLicenseItemType.Currency,TzAccessArea.CURRENCY)]
        MD_CURRENCY,

		[TzLocalization(530804,"Depreciation")]
		[TzReport(TzReportType.MD_DEPRECIATION,TzReportGroup.MASTERDATA,TzDataViewEnum.Depreciation)]
		[TzAccessItem(TzLicenseItemType.Depreciation,TzAccessArea.DEPRECIATION)]
        MD_DEPRECIATION,

		[TzLocalization(530805,"Language")]
		[TzReport(TzReportType.MD_LANGUAGE,TzReportGroup.MASTERDATA,TzDataViewEnum.Language)]
		[TzAccessItem(TzLicenseItemType.Language,TzAccessArea.LANGUAGE)]
        MD_LANGUAGE,

		[TzLocalization(530806,"Number Range")]
		[TzReport(TzReportType.MD_NUMBER_RANGE,TzReportGroup.MASTERDATA,TzDataViewEnum.NumRange)]
		[TzAccessItem(TzLicenseItemType.NumberRange,TzAccessArea.NUM_RANGE)]
        MD_NUMBER_RANGE,

		[TzLocalization(530807,"Partner")]
		[TzReport(TzReportType.MD_PARTNER,TzReportGroup.MASTERDATA,TzDataViewEnum.Partner)]
		[TzAccessItem(TzLicenseItemType.Partner,TzAccessArea.PARTNER)]
        MD_PARTNER,

		[TzLocalization(530808,"Payment Type")]
		[TzReport(TzReportType.MD_PAYMENT_TYPE,TzReportGroup.MASTERDATA,TzDataViewEnum.PayType)]
		[TzAccessItem(TzLicenseItemType.PaymentType,TzAccessArea.PAY_TYPE)]
        MD_PAYMENT_TYPE,

		[TzLocalization(530809,"Payment Term")]
		[TzReport(TzReportType.MD_PAYMENT_TERM,TzReportGroup.MASTERDATA,TzDataViewEnum.PayTerm)]
		[TzAccessItem(TzLicenseItemType.PaymentTerm,TzAccessArea.PAY_TERM)]
        MD_PAYMENT_TERM,

		/// <summary>
		/// MD_REMINDER_FEE is licensed through ReminderLevel and REMINDER_LEVEL, so access to this
		/// report follows the reminder level entry.
		/// </summary>
		[TzLocalization(530810,"Reminder Fee")]
		[TzReport(TzReportType.MD_REMINDER_FEE,TzReportGroup.MASTERDATA,TzDataViewEnum.ReminderFee)]
		[TzAccessItem(TzLicenseItemType.ReminderLevel,TzAccessArea.REMINDER_LEVEL)]
        MD_REMINDER_FEE,

		[TzLocalization(530811,"VAT Code")]
		[TzReport(TzReportType.MD_VAT_CODE,TzReportGroup.MASTERDATA,TzDataViewEnum.VAT)]
		[TzAccessItem(TzLicenseItemType.VATCode,TzAccessArea.VAT_CODE)]
        MD_VAT_CODE,

		[TzLocalization(530812,"Zip Code")]
		[TzReport(TzReportType.MD_ZIP_CODE,TzReportGroup.MASTERDATA,TzDataViewEnum.ZipCode)]
		[TzAccessItem(TzLicenseItemType.ZipCode,TzAccessArea.ZIP_CODE)]
        MD_ZIP_CODE,

		/// <summary>
		/// MD_INTEREST_RATE, value 14, closes the master data block, with the Interest view and the
		/// INTEREST area.
		/// </summary>
		[TzLocalization(530813,"Interest Rate")]
		[TzReport(TzReportType.MD_INTEREST_RATE,TzReportGroup.MASTERDATA,TzDataViewEnum.Interest)]
		[TzAccessItem(TzLicenseItemType.InterestRate, TzAccessArea.INTEREST)]
        MD_INTEREST_RATE,
		#endregion

		#region COA Module
		/// <summary>
		/// COA and COA_TECHNICAL share the COATreeView view, the COA_Technical settings type and
		/// the same access item; they differ only in value (15 and 16) and localization text.
		/// </summary>
		[TzLocalization(530814,"COA")]
		[TzReport(TzReportType.COA,TzReportGroup.COA,TzDataViewEnum.COATreeView,TzReportSettingsType.COA_Technical)]
		[TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
		COA,

		[TzLocalization(530815,"COA Technical")]
		[TzReport(TzReportType.COA_TECHNICAL,TzReportGroup.COA,TzDataViewEnum.COATreeView,TzReportSettingsType.COA_Technical)]
		[TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
		COA_TECHNICAL,
		#endregion
		
		#region Receivables Module
		/// <summary>
		/// Receivables reports here use the four-argument TzReport form, which adds a settings
		/// type. The due-date and plain open-invoice reports share the ReceivablesInvoice view but
		/// choose different settings types.
		/// </summary>
		[TzLocalization(530816,"Receivables open invoices due date")]
		[TzReport(TzReportType.RECEIVABLES_OPEN_INVOICES_DUE_DATE,TzReportGroup.RECEIVABLES,TzDataViewEnum.ReceivablesInvoice,
            TzReportSettingsType.ReceivablesInvoicesWithDueDate)]
		[TzAccessItem(TzLicenseItemType.SalesInvoice,TzAccessArea.SALES_INVOICES)]
        RECEIVABLES_OPEN_INVOICES_DUE_DATE,

		/// <summary>
		/// The journal list shares its view and access with the open invoice reports; only the
		/// ReceivablesJournalList settings type sets it apart.
		/// </summary>
		[TzLocalization(530817,"Receivables invoices journal")]
		[TzReport(TzReportType.RECEIVABLES_INVOICES_JOURNAL,TzReportGroup.RECEIVABLES,TzDataViewEnum.ReceivablesInvoice,
            TzReportSettingsType.ReceivablesJournalList)]
		[TzAccessItem(TzLicenseItemType.SalesInvoice, TzAccessArea.SALES_INVOICES)]
        RECEIVABLES_INVOICES_JOURNAL,

		[TzLocalization(530818,"Receivables paiment journal")]
		[TzReport(TzReportType.RECEIVABLES_PAIMENT_JOURNAL,TzReportGroup.RECEIVABLES,TzDataViewEnum.ReceivablesManualPayment, 
            TzReportSettingsType.Payment)]
		[TzAccessItem(TzLicenseItemType.SalesManualPayment, TzAccessArea.SALES_MANUAL_PAYMENTS)]
        RECEIVABLES_PAIMENT_JOURNAL,

		/// <summary>
		/// Payment run reports use PaymentRunWithDetails, while RECEIVABLES_LSV and
		/// PAYABLES_ADVICE_OF_SETTLEMENT use plain PaymentRun.
		/// </summary>
		[TzLocalization(530819,"Receivables paiment run")]
		[TzReport(TzReportType.RECEIVABLES_PAIMENT_RUN,TzReportGroup.RECEIVABLES,TzDataViewEnum.ReceivablesPaymentRun, 
            TzReportSettingsType.PaymentRunWithDetails)]
		[TzAccessItem(TzLicenseItemType.SalesPaymentRun, TzAccessArea.SALES_PAYMENT_RUNS)]
        RECEIVABLES_PAIMENT_RUN,

		/// <summary>
		/// RECEIVABLES_ESR passes only type and group, so it declares neither a data view nor a
		/// settings type. It shares the ESR license item and the ESR_PAYMENTS area with
		/// RECEIVABLES_ESR_JOURNAL.
		/// </summary>
		[TzLocalization(530820,"Receivables ESR")]
		[TzReport(TzReportType.RECEIVABLES_ESR,TzReportGroup.RECEIVABLES)]
		[TzAccessItem(TzLicenseItemType.ESR, TzAccessArea.ESR_PAYMENTS)]
        RECEIVABLES_ESR,

		/// <summary>
		/// RECEIVABLES_LSV passes TzDataViewEnum.NONE to reach the overload that takes a settings
		/// type, so it has PaymentRun settings but no data view. Its licensing matches the
		/// receivables payment run.
		/// </summary>
		[TzLocalization(530821,"Receivables LSV")]
		[TzReport(TzReportType.RECEIVABLES_LSV,TzReportGroup.RECEIVABLES, TzDataViewEnum.NONE, TzReportSettingsType.PaymentRun)]
		[TzAccessItem(TzLicenseItemType.SalesPaymentRun, TzAccessArea.SALES_PAYMENT_RUNS)]
        RECEIVABLES_LSV,

		/// <summary>
		/// REMINDER_RUN and REMINDERS carry the same view, license item and area; only their values
		/// (23 and 24) and localization text tell them apart.
		/// </summary>
		[TzLocalization(530822,"Receivables reminder run")]
		[TzReport(TzReportType.RECEIVABLES_REMINDER_RUN, TzReportGroup.RECEIVABLES, TzDataViewEnum.Reminder)]
		[TzAccessItem(TzLicenseItemType.ReminderRun, TzAccessArea.REMINDERS)]
        RECEIVABLES_REMINDER_RUN,

		[TzLocalization(530823,"Receivables reminders")]
		[TzReport(TzReportType.RECEIVABLES_REMINDERS, TzReportGroup.RECEIVABLES, TzDataViewEnum.Reminder)]
		[TzAccessItem(TzLicenseItemType.ReminderRun, TzAccessArea.REMINDERS)]
        RECEIVABLES_REMINDERS,

		/// <summary>
		/// RECEIVABLES_OPEN_INVOICES, value 25, ends the receivables block.
		/// </summary>
		[TzLocalization(530824,"Receivables open invoices")]
		[TzReport(TzReportType.RECEIVABLES_OPEN_INVOICES, TzReportGroup.RECEIVABLES, TzDataViewEnum.ReceivablesInvoice, 
            TzReportSettingsType.ReceivablesInvoices)]
        [TzAccessItem(TzLicenseItemType.SalesInvoice, TzAccessArea.SALES_INVOICES)]
        RECEIVABLES_OPEN_INVOICES,
		#endregion

		#region Payables Module
		/// <summary>
		/// Payables mirror receivables member for member, using the PayablesInvoice,
		/// PayablesManualPayment and PayablesPaymentRun views with purchase license items. They
		/// reuse the shared Payment and PaymentRunWithDetails settings types.
		/// </summary>
		[TzLocalization(530825,"Payables open invoices due date")]
		[TzReport(TzReportType.PAYABLES_OPEN_INVOICES_DUE_DATE, TzReportGroup.PAYABLES, TzDataViewEnum.PayablesInvoice, 
            TzReportSettingsType.PayablesInvoicesWithDueDate)]
		[TzAccessItem(TzLicenseItemType.PurchaseInvoice, TzAccessArea.PURCHASE_INVOICES)]
        PAYABLES_OPEN_INVOICES_DUE_DATE,

		[TzLocalization(530826,"Payables invoices journal")]
		[TzReport(TzReportType.PAYABLES_INVOICES_JOURNAL,TzReportGroup.PAYABLES,TzDataViewEnum.PayablesInvoice, 
            TzReportSettingsType.PayablesJournalList)]
		[TzAccessItem(TzLicenseItemType.PurchaseInvoice, TzAccessArea.PURCHASE_INVOICES)]
        PAYABLES_INVOICES_JOURNAL,

		[TzLocalization(530827,"Payables paiment journal")]
		[TzReport(TzReportType.PAYABLES_PAIMENT_JOURNAL,TzReportGroup.PAYABLES,TzDataViewEnum.PayablesManualPayment, 
            TzReportSettingsType.Payment)]
		[TzAccessItem(TzLicenseItemType.PurchaseManualPayment, TzAccessArea.PURCHASE_MANUAL_PAYMENTS)]
        PAYABLES_PAIMENT_JOURNAL,

		[TzLocalization(530828,"Payables paiment run")]
		[TzReport(TzReportType.PAYABLES_PAIMENT_RUN,TzReportGroup.PAYABLES, TzDataViewEnum.PayablesPaymentRun, 
            TzReportSettingsType.PaymentRunWithDetails)]
		[TzAccessItem(TzLicenseItemType.PurchasePaymentRun, TzAccessArea.PURCHASE_PAYMENT_RUNS)]
        PAYABLES_PAIMENT_RUN,

		/// <summary>
		/// PAYABLES_DTA_JOURNAL, like PAYABLES_EZAG_JOURNAL further down, uses the two-argument
		/// TzReport form and is licensed under PurchasePaymentRun.
		/// </summary>
		[TzLocalization(530829,"Payables DTA journal")]
		[TzReport(TzReportType.PAYABLES_DTA_JOURNAL, TzReportGroup.PAYABLES)]
		[TzAccessItem(TzLicenseItemType.PurchasePaymentRun, TzAccessArea.PURCHASE_PAYMENT_RUNS)]
        PAYABLES_DTA_JOURNAL,

		[TzLocalization(530830,"Payables open invoices")]
		[TzReport(TzReportType.PAYABLES_OPEN_INVOICES, TzReportGroup.PAYABLES, TzDataViewEnum.PayablesInvoice, 
            TzReportSettingsType.PayablesInvoices)]
		[TzAccessItem(TzLicenseItemType.PurchaseInvoice, TzAccessArea.PURCHASE_INVOICES)]
        PAYABLES_OPEN_INVOICES,
		#endregion

		#region GL Module
		/// <summary>
		/// These GL reports all read the Posting view and are licensed as GeneralTransaction in
		/// area TRANSACTION. Only the settings type separates VAT official, VAT control,
		/// transaction list and account statements.
		/// </summary>
		[TzLocalization(530831,"GL VAT official")]
		[TzReport(TzReportType.GL_VAT_OFFICIAL, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.VATOfficial)]
		[TzAccessItem(TzLicenseItemType.GeneralTransaction, TzAccessArea.TRANSACTION)]
        GL_VAT_OFFICIAL,

		[TzLocalization(530832,"GL VAT Control")]
		[TzReport(TzReportType.GL_VAT_CONTROL,TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.VATControl)]
		[TzAccessItem(TzLicenseItemType.GeneralTransaction, TzAccessArea.TRANSACTION)]
        GL_VAT_CONTROL,

		[TzLocalization(530833,"GL transaction list")]
		[TzReport(TzReportType.GL_TRANSACTION_LIST,TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.TransactionList)]
		[TzAccessItem(TzLicenseItemType.GeneralTransaction, TzAccessArea.TRANSACTION)]
        GL_TRANSACTION_LIST,

		[TzLocalization(530834,"GL account statements")]
		[TzReport(TzReportType.GL_ACCOUNT_STATEMENTS,TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.AccountStatement)]
		[TzAccessItem(TzLicenseItemType.GeneralTransaction, TzAccessArea.TRANSACTION)]
        GL_ACCOUNT_STATEMENTS,

		/// <summary>
		/// GL_BALANCE_SHEET adds the TzCOADSStringBuilder marker and moves licensing to
		/// ChartOfAccounts and COA. Every member in this enum with COA settings carries this
		/// marker.
		/// </summary>
		[TzLocalization(530835,"GL balance sheet")]
		[TzReport(TzReportType.GL_BALANCE_SHEET,TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
		[TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        GL_BALANCE_SHEET,

		[TzLocalization(530836,"GL profit loss")]
		[TzReport(TzReportType.GL_PROFIT_LOSS,TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        GL_PROFIT_LOSS,

		[TzLocalization(530837,"GL simple balance")]
		[TzReport(TzReportType.GL_SIMPLE_BALANCE,TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        GL_SIMPLE_BALANCE,

		#endregion

		#region Party Module
		/// <summary>
		/// PARTY_DEBTORS is pinned to 40, after GL_SIMPLE_BALANCE at 38, so no member has the value
		/// 39; later members continue 41, 42 and onward. Localization ids resume at 530839. The
		/// member's group is RECEIVABLES: the region name only groups source lines, and the group
		/// in TzReport is what the metadata carries.
		/// </summary>
		[TzLocalization(530839,"Party debtors")]
		[TzReport(TzReportType.PARTY_DEBTORS, TzReportGroup.RECEIVABLES)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.DEBTOR)]
        PARTY_DEBTORS=40,

		/// <summary>
		/// PARTY_CREDITORS likewise sits in the PAYABLES group, not PARTY.
		/// </summary>
		[TzLocalization(530840,"Party creditors")]
		[TzReport(TzReportType.PARTY_CREDITORS,TzReportGroup.PAYABLES)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.CREDITOR)]
        PARTY_CREDITORS,

		[TzLocalization(530841,"Party")]
		[TzReport(TzReportType.PARTY,TzReportGroup.PARTY)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.PARTY)]
        PARTY,

		[TzLocalization(530842,"Party address list")]
		[TzReport(TzReportType.PARTY_ADDRESS_LIST,TzReportGroup.PARTY)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.PARTY)]
        PARTY_ADDRESS_LIST,

		/// <summary>
		/// PARTY_ADDRESS_LABELS uses the overload that takes an array of data views, listing Party,
		/// Debtor and Creditor, with PartyAdressLabels settings.
		/// </summary>
		[TzLocalization(530843,"Party address labels")]
		[TzReport(TzReportType.PARTY_ADDRESS_LABELS,TzReportGroup.PARTY,
			new TzDataViewEnum[]{TzDataViewEnum.Party,TzDataViewEnum.Debtor,TzDataViewEnum.Creditor},TzReportSettingsType.PartyAdressLabels)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.PARTY)]
        PARTY_ADDRESS_LABELS,
		#endregion

		#region GL Module 
		
		/// <summary>
		/// A second GL region resumes at value 45. All six balance sheet and profit loss variants
		/// here share Posting, COA settings, the marker and COA licensing, so only the member and
		/// its text say which variant is meant.
		/// </summary>
		[TzLocalization(530844,"Balance sheet with py")]
		[TzReport(TzReportType.BALANCE_SHEET_WITH_PY, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
		[TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        BALANCE_SHEET_WITH_PY,

		[TzLocalization(530845,"Balance sheet with py and difference")]
		[TzReport(TzReportType.BALANCE_SHEET_WITH_PY_AND_DIFFERENCE, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        BALANCE_SHEET_WITH_PY_AND_DIFFERENCE,
		
        [TzLocalization(530846,"Profit loss")]
		[TzReport(TzReportType.PROFIT_LOSS, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        PROFIT_LOSS,

		[TzLocalization(530847,"Profit loss with py")]
		[TzReport(TzReportType.PROFIT_LOSS_WITH_PY, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        PROFIT_LOSS_WITH_PY,

		[TzLocalization(530848,"Profit loss with py and difference")]
		[TzReport(TzReportType.PROFIT_LOSS_WITH_PY_AND_DIFFERENCE, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        PROFIT_LOSS_WITH_PY_AND_DIFFERENCE,
		
        [TzLocalization(530849,"Profit loss with py and budget")]
		[TzReport(TzReportType.PROFIT_LOSS_WITH_PY_AND_BUDGET, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        PROFIT_LOSS_WITH_PY_AND_BUDGET,

		[TzLocalization(530850,"Profit loss with py and budget and difference")]
		[TzReport(TzReportType.PROFIT_LOSS_WITH_PY_AND_BUDGET_AND_DIFFERENCE, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        PROFIT_LOSS_WITH_PY_AND_BUDGET_AND_DIFFERENCE,
		
        /// <summary>
        /// The cost center reports switch to CostCenter licensing and to the CostCenterSingle and
        /// CostCenter settings, with no marker.
        /// </summary>
        [TzLocalization(530851,"Costcenter single")]
		[TzReport(TzReportType.COSTCENTER_SINGLE, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.CostCenterSingle)]
		[TzAccessItem(TzLicenseItemType.CostCenter, TzAccessArea.COST_CENTER)]
        COSTCENTER_SINGLE,

		[TzLocalization(530852,"Costcenters")]
		[TzReport(TzReportType.COSTCENTERS, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.CostCenter)]
		[TzAccessItem(TzLicenseItemType.CostCenter, TzAccessArea.COST_CENTER)]
        COSTCENTERS, 		

		/// <summary>
		/// MANADGMENT passes only type and group, yet still carries the marker and COA licensing.
		/// </summary>
		[TzLocalization(530853,"Manadgment")]
		[TzReport(TzReportType.MANADGMENT, TzReportGroup.GL)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        MANADGMENT,

        /// <summary>
        /// CASH_FLOW has its own CashFlow view and settings. It is licensed as OtherReports with
        /// area FINANCIAL_RATIO, the same area as the FINANCIAL_RATIO report.
        /// </summary>
        [TzLocalization(530854, "Cash flow")]
        [TzReport(TzReportType.CASH_FLOW, TzReportGroup.GL, TzDataViewEnum.CashFlow,TzReportSettingsType.CashFlow)]
        [TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.OtherReports, TzAccessArea.FINANCIAL_RATIO)]
        CASH_FLOW,
		#endregion

        /// <summary>
        /// BALANCE_SHEET, value 56, sits outside any region and follows the same COA pattern as
        /// GL_BALANCE_SHEET.
        /// </summary>
        [TzLocalization(530855, "Balance sheet")]
		[TzReport(TzReportType.BALANCE_SHEET, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA)]
		[TzCOADSStringBuilder]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        BALANCE_SHEET,


		#region Client Module
		/// <summary>
		/// CLIENTS uses the three-argument form; CLIENT_ADDRESS_LABELS adds ClientList settings
		/// over the same Client view and access.
		/// </summary>
		[TzLocalization(530856,"Clients")]
		[TzReport(TzReportType.CLIENTS,TzReportGroup.CLIENT,TzDataViewEnum.Client)]
		[TzAccessItem(TzLicenseItemType.Client, TzAccessArea.CLIENT)]
        CLIENTS,

		[TzLocalization(530857,"Client address labels")]
		[TzReport(TzReportType.CLIENT_ADDRESS_LABELS,TzReportGroup.CLIENT,TzDataViewEnum.Client,TzReportSettingsType.ClientList)]
		[TzAccessItem(TzLicenseItemType.Client, TzAccessArea.CLIENT)]
        CLIENT_ADDRESS_LABELS,
		#endregion


		#region GL Module 2
		/// <summary>
		/// GL_VAT_OFFICIAL_SAVED shares its licensing with GL_VAT_OFFICIAL but declares no view or
		/// settings.
		/// </summary>
		[TzLocalization(530858,"GL VAT official saved")]
		[TzReport(TzReportType.GL_VAT_OFFICIAL_SAVED,TzReportGroup.GL)]
		[TzAccessItem(TzLicenseItemType.GeneralTransaction, TzAccessArea.TRANSACTION)]
        GL_VAT_OFFICIAL_SAVED,
		#endregion


		#region Payable Module 2
		[TzLocalization(530859,"Payables EZAG journal")]
		[TzReport(TzReportType.PAYABLES_EZAG_JOURNAL,TzReportGroup.PAYABLES)]
		[TzAccessItem(TzLicenseItemType.PurchasePaymentRun, TzAccessArea.PURCHASE_PAYMENT_RUNS)]
        PAYABLES_EZAG_JOURNAL,
		#endregion


		#region Receivable Module 2
		/// <summary>
		/// RECEIVABLES_ESR_JOURNAL, value 61, is the only member with the ReceivablesESRPayment
		/// view and PaymentESR settings.
		/// </summary>
		[TzLocalization(530860,"Receivables ESR journal")]
		[TzReport(TzReportType.RECEIVABLES_ESR_JOURNAL,TzReportGroup.RECEIVABLES,TzDataViewEnum.ReceivablesESRPayment, 
            TzReportSettingsType.PaymentESR)]
		[TzAccessItem(TzLicenseItemType.ESR, TzAccessArea.ESR_PAYMENTS)]
        RECEIVABLES_ESR_JOURNAL,
		#endregion

		#region
		/// <summary>
		/// Turnover reports take a two-element view array, Party plus Debtor or Creditor, and share
		/// the TurnOver settings type. Their access follows the DEBTOR or CREDITOR area.
		/// </summary>
		[TzLocalization(530861,"Debtor turnover")]
		[TzReport(TzReportType.DEBTOR_TURNOVER,TzReportGroup.RECEIVABLES,
            new TzDataViewEnum[]{TzDataViewEnum.Party,TzDataViewEnum.Debtor},TzReportSettingsType.TurnOver)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.DEBTOR)]
        DEBTOR_TURNOVER,

		[TzLocalization(530862,"Creditor turnover")]
		[TzReport(TzReportType.CREDITOR_TURNOVER,TzReportGroup.PAYABLES,
			new TzDataViewEnum[]{TzDataViewEnum.Party,TzDataViewEnum.Creditor},TzReportSettingsType.TurnOver)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.CREDITOR)]
        CREDITOR_TURNOVER,

		/// <summary>
		/// Both payables run documents read PayablesPaymentRun; order for remittance uses
		/// PayablesOrder settings, while advice of settlement uses PaymentRun.
		/// </summary>
		[TzLocalization(530863,"Order for Remittance")]
		[TzReport(TzReportType.PAYABLES_ORDER_FOR_REMITANCE,TzReportGroup.PAYABLES,TzDataViewEnum.PayablesPaymentRun,
            TzReportSettingsType.PayablesOrder)]
		[TzAccessItem(TzLicenseItemType.PurchasePaymentRun, TzAccessArea.PURCHASE_PAYMENT_RUNS)]
        PAYABLES_ORDER_FOR_REMITANCE,

		[TzLocalization(530864,"Advice of settlement")]
		[TzReport(TzReportType.PAYABLES_ADVICE_OF_SETTLEMENT, TzReportGroup.PAYABLES,TzDataViewEnum.PayablesPaymentRun, 
            TzReportSettingsType.PaymentRun)]
		[TzAccessItem(TzLicenseItemType.PurchasePaymentRun, TzAccessArea.PURCHASE_PAYMENT_RUNS)]
        PAYABLES_ADVICE_OF_SETTLEMENT,
		#endregion

		#region Budgeting
		/// <summary>
		/// BUDGET is the only member in group BUDGET and the only one licensed as Budgeting. It has
		/// no data view and uses COA_Budget settings.
		/// </summary>
		[TzLocalization(530865,"Budget")]
		[TzReport(TzReportType.BUDGET, TzReportGroup.BUDGET,
			TzDataViewEnum.NONE, TzReportSettingsType.COA_Budget)]
		[TzAccessItem(TzLicenseItemType.Budgeting, TzAccessArea.BUDGETING)]
		BUDGET,

		#endregion


        /// <summary>
        /// The statement members pair a view array with group-specific settings:
        /// PartyStatementPayables for creditors and PartyStatementReceivables for debtors.
        /// </summary>
        [TzLocalization(530866, "Creditor Statement")]
		[TzReport(TzReportType.CREDITOR_STATEMENT,TzReportGroup.PAYABLES,
            new TzDataViewEnum[]{TzDataViewEnum.Party,TzDataViewEnum.Creditor}, TzReportSettingsType.PartyStatementPayables)]
		[TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.CREDITOR)]
        CREDITOR_STATEMENT,

        [TzLocalization(530867, "Debtor Statement")]
        [TzReport(TzReportType.DEBTOR_STATEMENT, TzReportGroup.RECEIVABLES,
            new TzDataViewEnum[]{TzDataViewEnum.Party,TzDataViewEnum.Debtor}, TzReportSettingsType.PartyStatementReceivables)]
        [TzAccessItem(TzLicenseItemType.PartyAddress, TzAccessArea.DEBTOR)]
        DEBTOR_STATEMENT,

        /// <summary>
        /// GL_COST_CENTER_STATEMENT, value 69, uses no data view and reaches its settings type
        /// through TzDataViewEnum.NONE.
        /// </summary>
        [TzLocalization(530868, "Cost Center Statement")]
		[TzReport(TzReportType.GL_COST_CENTER_STATEMENT,TzReportGroup.GL, TzDataViewEnum.NONE, TzReportSettingsType.CostCenterStatement)]
        [TzAccessItem(TzLicenseItemType.CostCenter, TzAccessArea.COST_CENTER)]
        GL_COST_CENTER_STATEMENT,


        #region Management Modual Reports

        /// <summary>
        /// The interest, liquidity level and depreciation table reports are licensed as
        /// OtherReports under TRANSACTION. Each has a settings type of its own and no data view.
        /// </summary>
        [TzLocalization(530869, "Interest Computation")]
        [TzReport(TzReportType.INTEREST, TzReportGroup.GL, TzDataViewEnum.NONE, TzReportSettingsType.InterestComputation)]
        [TzAccessItem(TzLicenseItemType.OtherReports, TzAccessArea.TRANSACTION)]
        INTEREST,

        [TzLocalization(530870, "Liquidity Level")]
        [TzReport(TzReportType.LIQUIDITY_LEVELS, TzReportGroup.GL, TzDataViewEnum.NONE,TzReportSettingsType.LiquidityLevels)]
        [TzAccessItem(TzLicenseItemType.OtherReports, TzAccessArea.TRANSACTION)]
        LIQUIDITY_LEVELS,

        [TzLocalization(530871, "Depreciation Table")]
        [TzReport(TzReportType.DEPRECIATION_TABLE, TzReportGroup.GL, TzDataViewEnum.NONE, TzReportSettingsType.DepreciationTable)]
        [TzAccessItem(TzLicenseItemType.OtherReports, TzAccessArea.TRANSACTION)]
        DEPRECIATION_TABLE,

        /// <summary>
        /// STARTING_BALANCE lists its marker after the access item; the order of attribute lines
        /// carries no meaning in C#, so it is marked the same way as the balance sheet members.
        /// </summary>
        [TzLocalization(530872, "COA Starting Balance")]
        [TzReport(TzReportType.STARTING_BALANCE, TzReportGroup.GL, TzDataViewEnum.NONE, TzReportSettingsType.COA_StartingBalance)]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        [TzCOADSStringBuilder]
        STARTING_BALANCE,

        
        /// <summary>
        /// CAPITAL_STATEMENT reads the Partner view and is licensed as OtherReports with area
        /// PARTNER, the area MD_PARTNER also uses.
        /// </summary>
        [TzLocalization(530873, "Capital Statement")]
        [TzReport(TzReportType.CAPITAL_STATEMENT, TzReportGroup.GL, TzDataViewEnum.Partner, TzReportSettingsType.CapitalStatement)]
        [TzAccessItem(TzLicenseItemType.OtherReports, TzAccessArea.PARTNER)]
        CAPITAL_STATEMENT,

        /// <summary>
        /// FINANCIAL_RATIO reads the FRTreeView view and carries the TzCOADSStringBuilder marker.
        /// </summary>
        [TzLocalization(530874, "Financial Ratio")]
        [TzReport(TzReportType.FINANCIAL_RATIO, TzReportGroup.GL, TzDataViewEnum.FRTreeView, TzReportSettingsType.FinancialRatio)]
        [TzAccessItem(TzLicenseItemType.OtherReports, TzAccessArea.FINANCIAL_RATIO)]
        [TzCOADSStringBuilder]
        FINANCIAL_RATIO,

        /// <summary>
        /// COA_PERIODS uses TzCOAPeriodsDSStringBuilder in place of TzCOADSStringBuilder; it is one
        /// of three variant markers, with the amount and cost center amount ones below.
        /// </summary>
        [TzLocalization(530875, "COA Periods")]
        [TzReport(TzReportType.COA_PERIODS, TzReportGroup.GL, TzDataViewEnum.NONE, TzReportSettingsType.COA_Periods)]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        [TzCOAPeriodsDSStringBuilder]
        COA_PERIODS,

        /// <summary>
        /// LIQUIDITY_PLANING is licensed as GeneralTransaction under the STANDING_ORDER area.
        /// </summary>
        [TzLocalization(530876, "Liquidity Planing")]
        [TzReport(TzReportType.LIQUIDITY_PLANING, TzReportGroup.GL, TzDataViewEnum.NONE, TzReportSettingsType.LiquidityPlanning)]
        [TzAccessItem(TzLicenseItemType.GeneralTransaction, TzAccessArea.STANDING_ORDER)]
        LIQUIDITY_PLANING,
        #endregion

        /// <summary>
        /// MULTI_AMOUNT, value 78, pairs COA_MultiAmount settings with TzCOAAmountDSStringBuilder.
        /// </summary>
        [TzLocalization(530877, "Multy Amount")]
        [TzReport(TzReportType.MULTI_AMOUNT, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA_MultiAmount)]
        [TzAccessItem(TzLicenseItemType.ChartOfAccounts, TzAccessArea.COA)]
        [TzCOAAmountDSStringBuilder]
        MULTI_AMOUNT,

        #region CostCenterAmount Additions
        /// <summary>
        /// MULTI_COSTCENTER, the last member at value 79, is licensed as CostCenter with area COA
        /// and carries TzCostCenterAmountDSStringBuilder. A member appended after it would take 80.
        /// </summary>
        [TzLocalization(530878, "Multy Cost Center")]
        [TzReport(TzReportType.MULTI_COSTCENTER, TzReportGroup.GL, TzDataViewEnum.Posting, TzReportSettingsType.COA_CostCenterAmount)]
        [TzAccessItem(TzLicenseItemType.CostCenter, TzAccessArea.COA)]
        [TzCostCenterAmountDSStringBuilder]
        MULTI_COSTCENTER, 
        #endregion

	}
}
