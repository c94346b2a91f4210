/*
 * Lists the access areas that rights can be attached to. Each member carries two attributes: a
 * localization entry, which is a numeric text ID with a default English text, and a TzAccessArea
 * attribute. That attribute names the member's TzGroupAccessArea group, the member itself, the
 * TzAccessModule it belongs to and a TzSarKind. Members are laid out in blocks, and every member
 * of a block passes the same group argument. All metadata lives in the attributes; the enum holds
 * no logic of its own.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Values are implicit from SYSTEM = 0 upward, so inserting a member mid-list renumbers every
    /// member after it. For example, COUNTRY is 21 and REPORT_DESIGNER, the last, is 80. Appending
    /// after REPORT_DESIGNER is the only place a new member leaves every existing number unchanged.
    /// </summary>
    public enum TzAccessArea
    {
        /// <summary>
        /// NONE sits at -1, outside the implicit range, and points every attribute argument at a
        /// NONE or None value, so it maps to no real group, module or rights kind.
        /// </summary>
        [TzLocalization(533700, "None"), TzAccessArea(TzGroupAccessArea.NONE, TzAccessArea.NONE, TzAccessModule.NONE, TzSarKind.None)]
        NONE = -1,

        /// <summary>
        /// SYSTEM block, values 0 to 11; the explicit 0 anchors the implicit numbering for the
        /// whole enum. Every member from here through LICENSING (0 to 16) passes
        /// TzSarKind.UserRights, and every area from CLIENT onward passes ClientRights.
        /// </summary>
        [TzLocalization(533701, "System"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.SYSTEM, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        SYSTEM = 0,
        /// <summary>
        /// The second attribute argument always repeats the member being declared. If a copied line
        /// kept the previous member's name there, the metadata would be attached to the wrong area
        /// and the compiler would not object.
        /// </summary>
        [TzLocalization(533702, "Export"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.EXPORT, TzAccessModule.BASIC_PACK,TzSarKind.UserRights)]
        EXPORT,
        [TzLocalization(533703, "Import"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.IMPORT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        IMPORT,
        [TzLocalization(533704, "Insertion Rules"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.INSERTION_RULES, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        INSERTION_RULES,
        [TzLocalization(533705, "Database Backup"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.DB_BACKUP, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DB_BACKUP,
        [TzLocalization(533706, "Database Restore"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.DB_RESTORE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        DB_RESTORE,
        /// <summary>
        /// Localization IDs do not follow declaration order: XML_BACKUP has value 6 but ID 533771,
        /// while DB_RESTORE just above has 533706. The text ID therefore cannot be computed from
        /// the enum value and has to be read from the attribute.
        /// </summary>
        [TzLocalization(533771, "XML Backup"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.XML_BACKUP, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        XML_BACKUP,
        [TzLocalization(533772, "XML Restore"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.XML_RESTORE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        XML_RESTORE,
        [TzLocalization(533707, "Recalculate Invoices"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.RECALC_INVOICE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        RECALC_INVOICE,
        [TzLocalization(533708, "Schema"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.SCHEMA, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        SCHEMA,
        [TzLocalization(533709, "Report Design Language"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.REP_DESIGN_LANGUAGE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        REP_DESIGN_LANGUAGE,
        /// <summary>
        /// CLIENT_MANAGEMENT is in the SYSTEM group with UserRights, unlike the CLIENT area further
        /// down, which is in the CLIENT group with ClientRights.
        /// </summary>
        [TzLocalization(533770, "Client Management"), TzAccessArea(TzGroupAccessArea.SYSTEM, TzAccessArea.CLIENT_MANAGEMENT, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        CLIENT_MANAGEMENT,


        /// <summary>
        /// SECURITY block, values 12 to 16, still UserRights and BASIC_PACK. It is the last block
        /// before the switch to ClientRights, and neither it nor SYSTEM has a reports member.
        /// </summary>
        [TzLocalization(533712, "User Accounts"), TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.USER_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        USER_ACCOUNTS,
        [TzLocalization(533713, "Group Accounts"), TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.GROUP_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        GROUP_ACCOUNTS,
        [TzLocalization(533714, "User Profile (PW)"), TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.USER_PROFILE, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        USER_PROFILE,
        [TzLocalization(533715, "Check Updates"), TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.CHECK_UPDATES, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        CHECK_UPDATES,
        [TzLocalization(533716, "Licensing"), TzAccessArea(TzGroupAccessArea.SECURITY, TzAccessArea.LICENSING, TzAccessModule.BASIC_PACK, TzSarKind.UserRights)]
        LICENSING,

        /// <summary>
        /// CLIENT block, values 17 to 20, opens the ClientRights range. From here to the end, every
        /// member passes TzSarKind.ClientRights.
        /// </summary>
        [TzLocalization(533717, "Client"), TzAccessArea(TzGroupAccessArea.CLIENT, TzAccessArea.CLIENT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        CLIENT,
        [TzLocalization(533718, "Fiscal Year"), TzAccessArea(TzGroupAccessArea.CLIENT, TzAccessArea.FISCAL_YEAR, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        FISCAL_YEAR,
        [TzLocalization(533719, "VAT Period"), TzAccessArea(TzGroupAccessArea.CLIENT, TzAccessArea.VAT_PERIOD, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        VAT_PERIOD,
        /// <summary>
        /// Each block from CLIENT through BUDGETING ends with a reports area tied to
        /// TzAccessModule.REPORTING instead of the block's usual module. For example,
        /// CLIENT_REPORTS (20) is in the CLIENT group but under the REPORTING module.
        /// </summary>
        [TzLocalization(533776, "Client Reports"), TzAccessArea(TzGroupAccessArea.CLIENT, TzAccessArea.CLIENT_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        CLIENT_REPORTS,

        /// <summary>
        /// MASTER_DATA block, values 21 to 35. All of its members use BASIC_PACK except CURRENCY
        /// and the closing MASTER_DATA_REPORTS.
        /// </summary>
        [TzLocalization(533720, "Country"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.COUNTRY, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        COUNTRY,
        /// <summary>
        /// CURRENCY is the only master-data area tied to a module of its own,
        /// TzAccessModule.CURRENCY.
        /// </summary>
        [TzLocalization(533721, "Currency"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.CURRENCY, TzAccessModule.CURRENCY, TzSarKind.ClientRights)]
        CURRENCY,
        [TzLocalization(533722, "Language"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.LANGUAGE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        LANGUAGE, 
        [TzLocalization(533723, "Bank"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.BANK, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        BANK,
        [TzLocalization(533724, "Bank Account"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.BANK_ACCOUNT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        BANK_ACCOUNT,
        [TzLocalization(533725, "Depreciation"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.DEPRECIATION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        DEPRECIATION,
        [TzLocalization(533726, "Interest"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.INTEREST, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        INTEREST,
        [TzLocalization(533727, "Number Range"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.NUM_RANGE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        NUM_RANGE,
        [TzLocalization(533728, "Partner"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.PARTNER, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        PARTNER,
        [TzLocalization(533729, "Payment Type"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.PAY_TYPE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        PAY_TYPE,
        [TzLocalization(533730, "Payment Term"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.PAY_TERM, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        PAY_TERM,
        [TzLocalization(533731, "Reminder Level"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.REMINDER_LEVEL, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        REMINDER_LEVEL,
        [TzLocalization(533732, "VAT Code"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.VAT_CODE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        VAT_CODE,
        [TzLocalization(533733, "Zip Code"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.ZIP_CODE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        ZIP_CODE,
        [TzLocalization(533777, "Master Data Reports"), TzAccessArea(TzGroupAccessArea.MASTER_DATA, TzAccessArea.MASTER_DATA_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        MASTER_DATA_REPORTS,


        /// <summary>
        /// COA block, values 36 to 51. The group and the first member are both named COA, but they
        /// belong to two different enum types, so the two arguments name different values.
        /// </summary>
        [TzLocalization(533734, "COA"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COA, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        COA,
        [TzLocalization(533735, "CoaView"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COA_VIEW, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        COA_VIEW,
        [TzLocalization(533736, "CoaTreeView"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COA_TREE_VIEW, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        COA_TREE_VIEW,
        [TzLocalization(533737, "Account Area"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_AREA, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        ACCOUNT_AREA,
        [TzLocalization(533738, "Account"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        ACCOUNT,
        [TzLocalization(533739, "Account Group"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_GROUP, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        ACCOUNT_GROUP,
        [TzLocalization(533740, "Account Copy"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_COPY, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        ACCOUNT_COPY,
        [TzLocalization(533741, "Mirror Account"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.ACCOUNT_MIRROR, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        ACCOUNT_MIRROR,
        [TzLocalization(533742, "Commentary Line"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COMMENTARY_LINE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        COMMENTARY_LINE,
        [TzLocalization(533743, "Counter"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COUNTER, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        COUNTER, 
        [TzLocalization(533744, "Result"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.RESULT, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        RESULT, 
        /// <summary>
        /// COST_CENTER (47) is the only COA area under the COSTCENTER module. The other COA members
        /// are BASIC_PACK apart from COA_REPORTS.
        /// </summary>
        [TzLocalization(533745, "Cost Center"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COST_CENTER, TzAccessModule.COSTCENTER, TzSarKind.ClientRights)]
        COST_CENTER,
        [TzLocalization(533774, "Financial Ratio"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.FINANCIAL_RATIO, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        FINANCIAL_RATIO,
        [TzLocalization(533746, "Recalculate COA balance"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.RECALC_BALANCE, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        RECALC_BALANCE,
        [TzLocalization(533747, "Authorization for balance visibility"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.BALANCE_AUTHORIZATION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        BALANCE_AUTHORIZATION,
        [TzLocalization(533778, "COA Reports"), TzAccessArea(TzGroupAccessArea.COA, TzAccessArea.COA_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        COA_REPORTS,


        /// <summary>
        /// PARTY_ADDRESS block, values 52 to 57; PARTY, PERSON and TRANSACTION_METHOD stay in
        /// BASIC_PACK.
        /// </summary>
        [TzLocalization(533748, "Party"), TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.PARTY, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        PARTY,
        /// <summary>
        /// DEBTOR and CREDITOR take the DEBTOR and CREDITOR modules. Reports aside, these are the
        /// same modules used by the whole RECEIVABLES and PAYABLES blocks further down.
        /// </summary>
        [TzLocalization(533749, "Debtor / AR Det."), TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.DEBTOR, TzAccessModule.DEBTOR, TzSarKind.ClientRights)]
        DEBTOR,
        [TzLocalization(533750, "Creditor / AR Det."), TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.CREDITOR, TzAccessModule.CREDITOR, TzSarKind.ClientRights)]
        CREDITOR,
        [TzLocalization(533751, "Person"), TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.PERSON, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        PERSON, 
        [TzLocalization(533752, "Transact. Methods"), TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.TRANSACTION_METHOD, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        TRANSACTION_METHOD,
        [TzLocalization(533779, "Party Address Reports"), TzAccessArea(TzGroupAccessArea.PARTY_ADDRESS, TzAccessArea.PARTY_ADDRESS_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        PARTY_ADDRESS_REPORTS,


        /// <summary>
        /// GENERAL_LEDGER block, values 58 to 66, mostly BASIC_PACK.
        /// </summary>
        [TzLocalization(533753, "Transactions"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.TRANSACTION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        TRANSACTION,
        [TzLocalization(533754, "Money Transactions"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.MONEY_TRANSACTION, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        MONEY_TRANSACTION,
        [TzLocalization(533755, "Valuation GL Acc."), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.VALUATION_GL_ACCOUNTS, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        VALUATION_GL_ACCOUNTS,
        [TzLocalization(533756, "Templates"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.TRANSACTION_TEMPLATES, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        TRANSACTION_TEMPLATES, 
        [TzLocalization(533773, "Options"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.TRANSACTION_OPTIONS, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        TRANSACTION_OPTIONS, 
        /// <summary>
        /// RECURRENT_TRANSACTION (63) uses the module of the same name rather than BASIC_PACK.
        /// </summary>
        [TzLocalization(533758, "Recurrent Transaction"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.RECURRENT_TRANSACTION, TzAccessModule.RECURRENT_TRANSACTION, TzSarKind.ClientRights)]
        RECURRENT_TRANSACTION,
        /// <summary>
        /// STANDING_ORDER is not named as a reports area, yet it is declared under
        /// TzAccessModule.REPORTING, while BALANCE_SHEET right after it is BASIC_PACK. When
        /// reasoning about licensing, read the module argument rather than the member name.
        /// </summary>
        [TzLocalization(533784, "Standing Order"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.STANDING_ORDER, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        STANDING_ORDER,
        [TzLocalization(533785, "Balance Sheet"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.BALANCE_SHEET, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        BALANCE_SHEET,
        [TzLocalization(533780, "General Ledger Reports"), TzAccessArea(TzGroupAccessArea.GENERAL_LEDGER, TzAccessArea.GENERAL_LEDGER_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        GENERAL_LEDGER_REPORTS,


        /// <summary>
        /// RECEIVABLES block, values 67 to 72. All of its members are under the DEBTOR module
        /// except RECEIVABLES_REPORTS.
        /// </summary>
        [TzLocalization(533759, "Sales Invoices"), TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_INVOICES, TzAccessModule.DEBTOR, TzSarKind.ClientRights)]
        SALES_INVOICES,
        /// <summary>
        /// The default text "Manual Payments", and "Payment Runs" next to it, also appear in the
        /// PAYABLES block under different IDs (533760 here, 533765 there). The text alone therefore
        /// does not identify the area; the group argument supplies the context.
        /// </summary>
        [TzLocalization(533760, "Manual Payments"), TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessModule.DEBTOR, TzSarKind.ClientRights)]
        SALES_MANUAL_PAYMENTS,
        [TzLocalization(533761, "Payment Runs"), TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.SALES_PAYMENT_RUNS, TzAccessModule.DEBTOR, TzSarKind.ClientRights)]
        SALES_PAYMENT_RUNS,
        [TzLocalization(533762, "ESR Payments"), TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.ESR_PAYMENTS, TzAccessModule.DEBTOR, TzSarKind.ClientRights)]
        ESR_PAYMENTS,
        [TzLocalization(533763, "Reminders"), TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.REMINDERS, TzAccessModule.DEBTOR, TzSarKind.ClientRights)]
        REMINDERS,
        [TzLocalization(533781, "Receivables Reports"), TzAccessArea(TzGroupAccessArea.RECEIVABLES, TzAccessArea.RECEIVABLES_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        RECEIVABLES_REPORTS,


        /// <summary>
        /// PAYABLES block, values 73 to 76: the CREDITOR-module counterpart of RECEIVABLES, with no
        /// ESR or reminders area.
        /// </summary>
        [TzLocalization(533764, "Purchase Invoices"), TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PURCHASE_INVOICES, TzAccessModule.CREDITOR, TzSarKind.ClientRights)]
        PURCHASE_INVOICES,
        [TzLocalization(533765, "Manual Payments"), TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessModule.CREDITOR, TzSarKind.ClientRights)]
        PURCHASE_MANUAL_PAYMENTS,
        [TzLocalization(533766, "Payment Runs"), TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PURCHASE_PAYMENT_RUNS, TzAccessModule.CREDITOR, TzSarKind.ClientRights)]
        PURCHASE_PAYMENT_RUNS,
        [TzLocalization(533782, "Payables Reports"), TzAccessArea(TzGroupAccessArea.PAYABLES, TzAccessArea.PAYABLES_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        PAYABLES_REPORTS,


        /// <summary>
        /// BUDGETING block, values 77 and 78. BUDGETING uses the BUDGETING module, and its reports
        /// area uses REPORTING.
        /// </summary>
        [TzLocalization(533767, "Budgeting"), TzAccessArea(TzGroupAccessArea.BUDGETING, TzAccessArea.BUDGETING, TzAccessModule.BUDGETING, TzSarKind.ClientRights)]
        BUDGETING,
        [TzLocalization(533783, "Budgeting Reports"), TzAccessArea(TzGroupAccessArea.BUDGETING, TzAccessArea.BUDGETING_REPORTS, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        BUDGETING_REPORTS,


        /// <summary>
        /// REPORTING block: the REPORTING area itself stays in BASIC_PACK, while REPORT_DESIGNER
        /// needs the REPORTING module.
        /// </summary>
        [TzLocalization(533768, "Reporting"), TzAccessArea(TzGroupAccessArea.REPORTING, TzAccessArea.REPORTING, TzAccessModule.BASIC_PACK, TzSarKind.ClientRights)]
        REPORTING,
        /// <summary>
        /// REPORT_DESIGNER is declared last, so it holds the highest value, 80. A member appended
        /// after it would become 81 without shifting anything.
        /// </summary>
        [TzLocalization(533769, "Report Designer"), TzAccessArea(TzGroupAccessArea.REPORTING, TzAccessArea.REPORT_DESIGNER, TzAccessModule.REPORTING, TzSarKind.ClientRights)]
        REPORT_DESIGNER
        
    }
}
