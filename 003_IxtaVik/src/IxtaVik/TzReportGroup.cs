namespace IxtaVik
{
  /// <summary>
  /// Enumator for read data from select reports in UI.
  /// </summary>
  public enum TzReportGroup
  {
    /// <summary>
    /// None
    /// </summary>
    NONE = 0,

    /// <summary>
    /// Chart of Accounts
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.COAReports, TzAccessArea.COA_REPORTS)]
    [TzLocalization(530700, "Chart of Accounts")]
    COA = 2,

    /// <summary>
    /// Receivables
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.ReceivablesReports, TzAccessArea.RECEIVABLES_REPORTS)]
    [TzLocalization(530701, "Receivables")]
    RECEIVABLES = 4,

    /// <summary>
    /// Payables
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.PayablesReports, TzAccessArea.PAYABLES_REPORTS)]
    [TzLocalization(530702, "Payables")]
    PAYABLES = 8,

    /// <summary>
    /// General Ledger
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.GLReports, TzAccessArea.GENERAL_LEDGER_REPORTS)]
    [TzLocalization(530703, "General Ledger")]
    GL = 16,

    /// <summary>
    /// Party
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.PartyAddressReports, TzAccessArea.PARTY_ADDRESS_REPORTS)]
    [TzLocalization(530704, "Party")]
    PARTY = 32,

    /// <summary>
    /// Master Data
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.MDReports, TzAccessArea.MASTER_DATA_REPORTS)]
    [TzLocalization(530705, "Master Data")]
    MASTERDATA = 64,

    /// <summary>
    /// Other
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.OtherReports, TzAccessArea.REPORT_DESIGNER)]
    [TzLocalization(530706, "Other")]
    OTHER = 128,

    /// <summary>
    /// Client
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.ClientReports, TzAccessArea.CLIENT_REPORTS)]
    [TzLocalization(530707, "Client")]
    CLIENT = 256,

    /// <summary>
    /// Budget
    /// </summary>
    [TzLicenseEnum(TzLicenseItemType.BudgetingReports, TzAccessArea.BUDGETING_REPORTS)]
    [TzLocalization(530865, "Budget")]
    BUDGET = 512,

    /// <summary>
    /// All
    /// </summary>
    ALL = COA | RECEIVABLES | PAYABLES | GL | PARTY | MASTERDATA | OTHER | CLIENT | BUDGET
  }

  /// <summary>
  /// Enumeator for setup dialogs for select reports in UI.
  /// </summary>
  public enum TzReportSettingsType
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Chart of Accounts
    /// </summary>
    COA,

    /// <summary>
    /// VAT official
    /// </summary>
    VATOfficial,

    /// <summary>
    /// VAT control
    /// </summary>
    VATControl,

    /// <summary>
    /// Chart of Accounts with budget
    /// </summary>
    COA_Budget,

    /// <summary>
    /// Chart of Accounts technical
    /// </summary>
    COA_Technical,

    /// <summary>
    /// Chart of Accounts starting balance
    /// </summary>
    COA_StartingBalance,

    /// <summary>
    /// Payables invoices
    /// </summary>
    PayablesInvoices,

    /// <summary>
    /// Payables invoices with due date
    /// </summary>
    PayablesInvoicesWithDueDate,

    /// <summary>
    /// Payables journal list
    /// </summary>
    PayablesJournalList,

    /// <summary>
    /// Receivables invoices
    /// </summary>
    ReceivablesInvoices,

    /// <summary>
    /// Receivables invoices with due date
    /// </summary>
    ReceivablesInvoicesWithDueDate,

    /// <summary>
    /// Receivables journal list
    /// </summary>
    ReceivablesJournalList,

    /// <summary>
    /// Party
    /// </summary>
    Party,

    /// <summary>
    /// Party adress labels
    /// </summary>
    PartyAdressLabels,

    /// <summary>
    /// Client list
    /// </summary>
    ClientList,

    /// <summary>
    /// Transaction list
    /// </summary>
    TransactionList,

    /// <summary>
    /// Account statement
    /// </summary>
    AccountStatement,

    /// <summary>
    /// Payment
    /// </summary>
    Payment,

    /// <summary>
    /// Payment ESR
    /// </summary>
    PaymentESR,

    /// <summary>
    /// Accounting balance
    /// </summary>
    TurnOver,

    /// <summary>
    /// Cost center
    /// </summary>
    CostCenter,

    /// <summary>
    /// Cost center single
    /// </summary>
    CostCenterSingle,

    /// <summary>
    /// Cost center statement
    /// </summary>
    CostCenterStatement,

    /// <summary>
    /// Payables order
    /// </summary>
    PayablesOrder,

    /// <summary>
    /// Payment run
    /// </summary>
    PaymentRun,

    /// <summary>
    /// Payment run with details
    /// </summary>
    PaymentRunWithDetails,

    /// <summary>
    /// Party statement - Payables
    /// </summary>
    PartyStatementPayables,

    /// <summary>
    /// Party statement - Receivables
    /// </summary>
    PartyStatementReceivables,

    /// <summary>
    /// Interest computation
    /// </summary>
    InterestComputation,

    /// <summary>
    /// Depreciation table
    /// </summary>
    DepreciationTable,

    /// <summary>
    /// Liquidity levels
    /// </summary>
    LiquidityLevels,

    /// <summary>
    /// Capital statement
    /// </summary>
    CapitalStatement,

    /// <summary>
    /// Financial ratio
    /// </summary>
    FinancialRatio,

    /// <summary>
    /// Cash flow
    /// </summary>
    CashFlow,

    /// <summary>
    /// Chart of Accounts periods
    /// </summary>
    COA_Periods,

    /// <summary>
    /// Liquidity planning
    /// </summary>
    LiquidityPlanning,

    /// <summary>
    /// Multi amount
    /// </summary>
    COA_MultiAmount,

    /// <summary>
    /// Cost center amount
    /// </summary>
    COA_CostCenterAmount,
  }
}
