using System;
using System.Xml.XPath;
using System.Windows.Forms;

namespace IxtaVik
{
    /// <summary>
    /// Enum of fields using in paid view in paid manual
    /// </summary>
    public enum TzPayablesManualPaymentDataView
    {
        /// <summary>
        /// The payment ID
        /// </summary>
        [TzItem(TzPaymentFilter.paymentID),
        TzSelectField(true),
        TzCriteriaField(TzFilterDependentType.Client)]
        paymentID,
        /// <summary>
        /// The currency F ID
        /// </summary>
        [TzItem(TzPaymentFrnFilter.currencyFID),
        TzSelectField(true)]
        currencyFID,
        /// <summary>
        /// The personRoleFID
        /// </summary>
        [TzItem(TzPaymentFilter.personRoleFID),
        TzCriteriaField(TzFilterDependentType.Client, TzPersonRole.CreditorPerson)]
        personRoleFID,
        /// <summary>
        /// The paymentTransactionTypeFID
        /// </summary>
        [TzItem(TzPaymentFilter.paymentTransactionTypeFID),
        TzCriteriaField(TzFilterDependentType.Client, TzPaymentTransactionType.Manual)]
        paymentTransactionTypeFID,
        /// <summary>
        /// The payment number
        /// </summary>
        [TzItem(TzPaymentFrnFilter.paymentNum),
        TzSelectField(true, 0),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.FiscalYear)]
        paymentNum,
        /// <summary>
        /// The person number
        /// </summary>
        [TzItem(TzPaymentFrnFilter.partyNum),
        TzSelectField(true, 1),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        partyNum,
        /// <summary>
        /// The party short name
        /// </summary>
        [TzItem(TzPaymentFrnFilter.partyShortName),
        TzSelectField(true, 2),
        TzOrderField(),
        TzTextCriteria(TzFilterDependentType.Client)]
        partyShortName,
        /// <summary>
        /// The documentation date
        /// </summary>
        [TzItem(TzPaymentFrnFilter.docDate),
        TzSelectField(true, 3),
        TzOrderField(),
        TzDateTimeJockerCriteria()]
        docDate,
        /// <summary>
        /// The text
        /// </summary>
        [TzItem(TzPaymentFilter.text),
        TzSelectField(true, 4),
        TzOrderField(),
        TzTextCriteria(TzFilterDependentType.Client)]
        text,
        /// <summary>
        /// The account code
        /// </summary>
        [TzItem(TzPaymentFrnFilter.accountCode),
        TzSelectField(true, 5),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        accountCode,
        /// <summary>
        /// The amount
        /// </summary>
        [TzItem(TzPaymentFilter.amount),
        TzSelectField(true, 6),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        amount,
        /// <summary>
        /// The currency code
        /// </summary>
        [TzItem(TzPaymentFrnFilter.currencyCode),
        TzSelectField(false, 7),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        currencyCode,
        /// <summary>
        /// The foreign currency amount
        /// </summary>
        [TzItem(TzPaymentFilter.fcAmount),
        TzSelectField(false, 8),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        fcAmount,
        /// <summary>
        /// The payment rate
        /// </summary>
        [TzItem(TzPaymentFilter.paymentRate),
        TzSelectField(false, 9),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        paymentRate,
        /// <summary>
        /// The person name
        /// </summary>
        [TzItem(TzPaymentFrnFilter.partyName),
        TzSelectField(false)]
        partyName,
        /// <summary>
        /// The modify date
        /// </summary>
        [TzItem(TzPaymentFrnFilter.modifyDate),
        TzSelectField(false, 10),
        TzOrderField(),
        TzDateTimeJockerCriteria()]
        modifyDate,
        /// <summary>
        /// The is confirmed
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isConfirmed),
        TzCriteriaField(TzFilterDependentType.Client, true)]
        isConfirmed,
        /// <summary>
        /// The userName
        /// </summary>
        [TzItem(TzPaymentFrnFilter.userName),
        TzSelectField(false, 11),
        TzTextCriteria(TzFilterDependentType.Client)]
        userName,
        /// <summary>
        /// The isKCAccount
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isKCAccount),
        TzSelectField(true)]
        isKCAccount,
        /// <summary>
        /// The freePartyNum
        /// </summary>
        [TzItem(TzPaymentFrnFilter.freePartyNum),
        TzSelectField(false),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        freePartyNum,
    }
    /// <summary>
    /// Enum of column in paid view in payments run
    /// </summary>
    public enum TzPayablesPaymentRunDataView
    {
        /// <summary>
        /// The payment ID
        /// </summary>
        [TzItem(TzPaymentFilter.paymentID),
        TzSelectField(true),
        TzCriteriaField(TzFilterDependentType.Client)]
        paymentID,
        /// <summary>
        /// The currency F ID
        /// </summary>
        [TzItem(TzPaymentFrnFilter.currencyFID),
        TzSelectField(true)]
        currencyFID,
        /// <summary>
        /// The personrRoleFID
        /// </summary>
        [TzItem(TzPaymentFilter.personRoleFID),
        TzCriteriaField(TzFilterDependentType.Client, TzPersonRole.CreditorPerson)]
        personRoleFID,
        /// <summary>
        /// The payment transaction type is ID
        /// </summary>
        [TzItem(TzPaymentFilter.paymentTransactionTypeFID),
        TzCriteriaField(TzFilterDependentType.Client, TzPaymentTransactionType.PaymentRun)]
        paymentTransactionTypeFID,
        /// <summary>
        /// The payment number
        /// </summary>
        [TzItem(TzPaymentFrnFilter.paymentNum),
        TzSelectField(true, 0),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.FiscalYear)]
        paymentNum,
        /// <summary>
        /// The documentation date
        /// </summary>
        [TzItem(TzPaymentFrnFilter.docDate),
        TzSelectField(true, 1),
        TzOrderField(),
        TzDateTimeJockerCriteria()]
        docDate,
        /// <summary>
        /// The value date
        /// </summary>
        [TzItem(TzPaymentFrnFilter.valueDate),
        TzSelectField(true, 2),
        TzOrderField(),
        TzDateTimeJockerCriteria()]
        valueDate,
        /// <summary>
        /// The text
        /// </summary>
        [TzItem(TzPaymentFilter.text),
        TzSelectField(true, 3),
        TzOrderField(),
        TzTextCriteria(TzFilterDependentType.Client)]
        text,
        /// <summary>
        /// The account code
        /// </summary>
        [TzItem(TzPaymentFrnFilter.accountCode),
        TzSelectField(true, 4),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        accountCode,
        /// <summary>
        /// The amount
        /// </summary>
        [TzItem(TzPaymentFilter.amount),
        TzSelectField(true, 5),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        amount,
        /// <summary>
        /// The currency code
        /// </summary>
        [TzItem(TzPaymentFrnFilter.currencyCode),
        TzSelectField(false, 6),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        currencyCode,
        /// <summary>
        /// The foreign currency amount
        /// </summary>
        [TzItem(TzPaymentFilter.fcAmount),
        TzSelectField(false, 7),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        fcAmount,
        /// <summary>
        /// The payment rate
        /// </summary>
        [TzItem(TzPaymentFilter.paymentRate),
        TzSelectField(false, 8),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        paymentRate,
        /// <summary>
        /// The invoice count
        /// </summary>
        [TzItem(TzPaymentFrnFilter.invoiceCount),
        TzSelectField(true, 9),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        invoiceCount,
        /// <summary>
        /// The is confirmed
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isConfirmed),
        TzSelectField(true, 10),
        TzCriteriaField(TzFilterDependentType.Client, false)]
        isConfirmed,
        /// <summary>
        /// The person name
        /// </summary>
        [TzItem(TzPaymentFrnFilter.partyName),
        TzSelectField(false)]
        partyName,
        /// <summary>
        /// The modify date
        /// </summary>
        [TzItem(TzPaymentFrnFilter.modifyDate),
        TzSelectField(false, 13),
        TzOrderField(),
        TzDateTimeJockerCriteria()]
        modifyDate,
        /// <summary>
        /// The is printed
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isPrinted),
        TzSelectField(true, 11),
        TzCriteriaField(TzFilterDependentType.Client)]
        isPrinted,
        /// <summary>
        /// The is sent
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isSent),
        TzSelectField(true, 12),
        TzCriteriaField(TzFilterDependentType.Client)]
        isSent,
        /// <summary>
        /// The userName
        /// </summary>
        [TzItem(TzPaymentFrnFilter.userName),
        TzSelectField(false, 14),
        TzOrderField(),
        TzTextCriteria(TzFilterDependentType.Client)]
        userName,
        /// <summary>
        /// The isKCAccount
        /// </summary>
        [TzItem(TzPaymentFrnFilter.isKCAccount),
        TzSelectField(true)]
        isKCAccount,
        /// <summary>
        /// The freePartyNum
        /// </summary>
        [TzItem(TzPaymentFrnFilter.freePartyNum),
        TzSelectField(false),
        TzOrderField(),
        TzCriteriaField(TzFilterDependentType.Client)]
        freePartyNum
    }
    /// <summary>
    /// Payments domain
    /// </summary>
    [TzSetupTable(TzTable.Payment)]
    public enum TzPaymentFilter
    {
        /// <summary>
        /// Payment unique identifier
        /// </summary>
        [TzField("paymentID", TzFieldType.Guid),
        TzDescription("Payment unique identifier (same as transaction)", TzRequieredState.requiered),
        TzJoin(TzTransactionFilter.transactionID, TzPaymentRunFilter.paymentRunID), 
        TzExportField(TzExportFieldKind.AlwaysExportable)]
        paymentID,
        /// <summary>
        /// Link to account
        /// </summary>
        [TzField("accountFID", TzFieldType.Integer1m),
        TzDescription("Link to account", TzRequieredState.requiered),
        TzJoin(TzAccountFilter.accountID)]
        accountFID,
        /// <summary>
        /// PersonRole
        /// </summary>
        [TzField("personRoleFID", TzFieldType.Integer1m),
        TzDescription("Show type of payment (1 = Debtor (Sales), 2 = Creditor (Purchase))", TzRequieredState.requiered),
        TzJoin(TzPersonRoleFilter.personRoleID)]
        personRoleFID,
        /// <summary>
        /// Link to person
        /// </summary>
        [TzField("partyFID", TzFieldType.Integer1m),
        TzDescription("Link to party, in case of payment run = -1", TzRequieredState.both),
        TzJoin(TzPartyFilter.partyID)]
        partyFID,
        /// <summary>
        /// Payment transaction type
        /// </summary>
        [TzField("paymentTransactionTypeFID", TzFieldType.Integer1m),
        TzDescription("Type of payment (1 = Manual, 2 = ESR, 2 = Payment Run", TzRequieredState.requiered)]
        paymentTransactionTypeFID,

        /// <summary>
        /// Payment Text
        /// </summary>
        [TzField("text", TzFieldType.String, 0, 64),
        TzDescription("Payment text", TzRequieredState.optional)]
        text,
        /// <summary>
        /// Payment Amount in Client Currency
        /// </summary>
        [TzField("amount", TzFieldType.Decimal0),
        TzDescription("Payment amount", TzRequieredState.requiered)]
        amount,
        /// <summary>
        /// Payment Amount in Foreign Currency
        /// </summary>
        [TzField("fcAmount", TzFieldType.Decimal0),
        TzDescription("Payment amount in foreign currency", TzRequieredState.requiered)]
        fcAmount,
        /// <summary>
        /// Exchange Rate Between Client and Foreign Currency
        /// </summary>
        [TzField("paymentRate", TzFieldType.Decimal1),
        TzDescription("Payment exchange rate", TzRequieredState.both)]
        paymentRate
    }
    /// <summary>
    /// Payment domain foreign filter
    /// </summary>
    [TzSetupTable(TzTable.Payment, true)]
    public enum TzPaymentFrnFilter
    {
        /// <summary>
        /// Link to client of transaction
        /// </summary>
        [TzReference("clientFID", TzPaymentFilter.paymentID, TzTransactionFrnFilter.clientFID)]
        clientFID,
        /// <summary>
        /// Fiscal Year
        /// </summary>
        [TzReference("fiscalYearFID", TzPaymentFilter.paymentID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID,
        /// <summary>
        /// Shows whether the transaction is confirmed
        /// </summary>
        [TzReference("isConfirmed", TzPaymentFilter.paymentID, TzTransactionFilter.isConfirmed)]
        isConfirmed,
        /// <summary>
        /// Transaction date
        /// </summary>
        [TzReference("docDate", TzPaymentFilter.paymentID, TzTransactionFilter.docDate)]
        docDate,
        /// <summary>
        /// The number of linked transaction
        /// </summary>
        [TzValidationField, TzReference("paymentNum", TzPaymentFilter.paymentID, TzTransactionFilter.docNum),
        TzDescription("Number of linked transaction", TzRequieredState.optional)]
        paymentNum,
        /// <summary>
        /// The name of linked bank
        /// </summary>
        [TzValidationField, TzReference("bankName", TzPaymentFilter.paymentID, TzPaymentRunFrnFilter.bankName),
        TzDescription("Name of linked bank", TzRequieredState.optional)]
        bankName,
        /// <summary>
        /// The name of linked bank account
        /// </summary>
        [TzValidationField, TzReference("bankAccountName", TzPaymentFilter.paymentID, TzPaymentRunFrnFilter.bankAccountName),
        TzDescription("Name of linked bank account", TzRequieredState.optional)]
        bankAccountName,
        /// <summary>
        /// Payment is printed
        /// </summary>
        [TzReference("isPrinted", TzPaymentFilter.paymentID, TzPaymentRunFilter.isPrinted)]
        isPrinted,
        /// <summary>
        /// Payment is sent to bank
        /// </summary>
        [TzReference("isSent", TzPaymentFilter.paymentID, TzPaymentRunFilter.isSent)]
        isSent,
        /// <summary>
        /// Payment value date
        /// </summary>
        [TzReference("valueDate", TzPaymentFilter.paymentID, TzPaymentRunFilter.valueDate)]
        valueDate,
        /// <summary>
        /// Code of linked account
        /// </summary>
        [TzValidationField, TzReference("accountCode", TzPaymentFilter.accountFID, TzAccountFrnFilter.code),
        TzDescription("Code of linked account", TzRequieredState.optional)]
        accountCode,
        /// <summary>
        /// Account Name
        /// </summary>
        [TzReference("accountName", TzPaymentFilter.accountFID, TzAccountFrnFilter.name)]
        accountName,
        /// <summary>
        /// Shows is account kcAccount (1) or not (0)
        /// </summary>
        [TzReference("isKCAccount", TzPaymentFilter.accountFID, TzAccountFrnFilter.isKCAccount)]
        isKCAccount,
        /// <summary>
        /// Currency code of account
        /// </summary>
        [TzValidationField, TzReference("currencyCode", TzPaymentFilter.accountFID, TzAccountFrnFilter.currencyCode)]
        currencyCode,
        /// <summary>
        /// Number of party
        /// </summary>
        [TzValidationField, TzReference("partyNum", TzPaymentFilter.partyFID, TzPartyFilter.partyNum),
        TzDescription("Number of linked party", TzRequieredState.optional)]
        partyNum,
        /// <summary>
        /// Party short name
        /// </summary>
        [TzReference("partyShortName", TzPaymentFilter.partyFID, TzPartyFilter.shortName)]
        partyShortName,
        /// <summary>
        /// The count of party invoices
        /// </summary>
        [TzField("invoiceCount", TzFieldType.Integer0, TzCriteriaFilter.payment_InvoiceCount)]
        invoiceCount,
        /// <summary>
        /// Party name
        /// </summary>
        [TzReference("partyName", TzPaymentFilter.partyFID, TzPartyFilter.name)]
        partyName,
        /// <summary>
        /// Free Number of party
        /// </summary>
        [TzReference("freePartyNum", TzPaymentFilter.partyFID, TzPartyFilter.freePartyNum)]
        freePartyNum,
        /// <summary>
        /// Modify Date
        /// </summary>
        [TzReference("modifyDate", TzPaymentFilter.paymentID, TzTransactionFilter.modifyDate)]
        modifyDate,
        /// <summary>
        /// Bank account IBAN
        /// </summary>
        [TzReference("bankAccountIban", TzPaymentFilter.paymentID, TzPaymentRunFrnFilter.bankAccountIban)]
        bankAccountIban,
        /// <summary>
        /// The bankAccountFID
        /// </summary>
        [TzReference("bankAccountFID", TzPaymentFilter.paymentID, TzPaymentRunFilter.bankAccountFID)]
        bankAccountFID,
        /// <summary>
        /// Bank address
        /// </summary>
        [TzReference("bankAddress", TzPaymentFilter.paymentID, TzPaymentRunFrnFilter.bankAddress)]
        bankAddress,
        /// <summary>
        /// Bank city
        /// </summary>
        [TzReference("bankCity", TzPaymentFilter.paymentID, TzPaymentRunFrnFilter.bankCity)]
        bankCity,
        /// <summary>
        /// Bank zip code
        /// </summary>
        [TzReference("bankZipCode", TzPaymentFilter.paymentID, TzPaymentRunFrnFilter.bankZipCode)]
        bankZipCode,
        /// <summary>
        /// Bank account number
        /// </summary>
        [TzReference("bankAccountAccountNumber", TzPaymentFilter.paymentID, TzPaymentRunFrnFilter.bankAccountAccountNumber)]
        bankAccountAccountNumber,
        /// <summary>
        /// Currency FID
        /// </summary>
        [TzReference("currencyFID", TzPaymentFilter.accountFID, TzAccountFilter.currencyFID)]
        currencyFID,
        /// <summary>
        /// User name
        /// </summary>
        [TzReference("userName", TzPaymentFilter.paymentID, TzTransactionFrnFilter.userName)]
        userName
    }
    /// <summary>
    /// Jokers for payment in view
    /// </summary>
    public enum TzPaymentJokers
    {
        /// <summary>
        /// Party Short Name
        /// </summary>
        [TzFieldJoker(530100, "$1", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
        partyShortName = 1,
        /// <summary>
        /// Invoice Number
        /// </summary>
        [TzFieldJoker(530101, "$2", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum = 2,
        /// <summary>
        /// Party Name
        /// </summary>
        [TzFieldJoker(530102, "$3", "Party Name", TzInvoiceFrnFilter.partyName)]
        partyName = 3,
        /// <summary>
        /// Free Invoice Number
        /// </summary>
        [TzFieldJoker(530103, "$4", "Free Invoice#", TzInvoiceFilter.freeInvoiceNum)]
        freeInvoiceNum = 4
    }
    /// <summary>
    /// Payment order filter
    /// </summary>
    [TzSetupTable(TzTable.PaymentOrder)]
    public enum TzPaymentOrderFilter
    {
        /// <summary>
        /// The payment order identifier.
        /// </summary>
        [TzField("paymentOrderID", TzFieldType.Guid)]
        paymentOrderID,
        /// <summary>
        /// The client fid.
        /// </summary>
        [TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID)]
        clientFID,
        /// <summary>
        /// The due date.
        /// </summary>
        [TzField("dueDate", TzFieldType.Date)]
        dueDate,
        /// <summary>
        /// The order number.
        /// </summary>
        [TzField("orderNum", TzFieldType.Integer1)]
        orderNum
    }

    /// <summary>
    /// Producding Payment Order
    /// </summary>
    public enum TzPaymentOrderType
    {
        /// <summary>
        /// DTA payment order.
        /// </summary>
        DTA,
        /// <summary>
        /// LSV direct debit order.
        /// </summary>
        LSV,
        /// <summary>
        /// EZAG payment order.
        /// </summary>
        EZAG
    }

    /// <summary>
    /// PaymentRun domain filter
    /// </summary>
    [TzSetupTable(TzTable.PaymentRun)]
    public enum TzPaymentRunFilter
    {
        /// <summary>
        /// PaymentRun unique identifier
        /// </summary>
        [TzField("paymentRunID", TzFieldType.Guid),
        TzDescription("PaymentRun unique identifier(same as payment and transaction)", TzRequieredState.requiered),
        TzJoin(TzTransactionFilter.transactionID), TzExportField(TzExportFieldKind.AlwaysExportable)]
        paymentRunID,
        /// <summary>
        /// Link to bank account
        /// </summary>
        [TzField("bankAccountFID", TzFieldType.Integer1m),
        TzDescription("Link to internal Bank Account", TzRequieredState.requiered),
        TzJoin(TzBankAccountFilter.bankAccountID)]
        bankAccountFID,
        /// <summary>
        /// Value date
        /// </summary>
        [TzField("valueDate", TzFieldType.Date),
        TzDescription("Date, on which Payment Run was proposed", TzRequieredState.requiered)]
        valueDate,
        /// <summary>
        /// Shows is paymentRun was printed or not
        /// </summary>
        [TzField("isPrinted", TzFieldType.False),
        TzDescription("Shows was Payment Run printed(true = 1)", TzRequieredState.optional)]
        isPrinted,
        /// <summary>
        /// Shows is paymentRun was sent or not
        /// </summary>
        [TzField("isSent", TzFieldType.False),
        TzDescription("Shows whether Payment Run was sent (true = 1", TzRequieredState.optional)]
        isSent
    }
    /// <summary>
    /// PaymentRun view filter
    /// </summary>
    [TzSetupTable(TzTable.PaymentRun, true)]
    public enum TzPaymentRunFrnFilter
    {
        /// <summary>
        /// Transaction client
        /// </summary>
        [TzReference("clientFID", TzPaymentRunFilter.paymentRunID, TzTransactionFrnFilter.clientFID)]
        clientFID,
        /// <summary>
        /// Transaction fiscal Year
        /// </summary>
        [TzReference("fiscalYearFID", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID,
        /// <summary>
        /// The name of linked bank
        /// </summary>
        [TzValidationField, TzReference("bankName", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankName),
        TzDescription("Name of linked bank", TzRequieredState.optional)]
        bankName,
        /// <summary>
        /// The name of linked bank account
        /// </summary>
        [TzValidationField, TzReference("bankAccountName", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.name),
        TzDescription("Name of linked bank account", TzRequieredState.optional)]
        bankAccountName,
        /// <summary>
        /// Bank account IBAN
        /// </summary>
        [TzReference("bankAccountIban", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.iban)]
        bankAccountIban,
        /// <summary>
        /// Bank address
        /// </summary>
        [TzReference("bankAddress", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankAddress)]
        bankAddress,
        /// <summary>
        /// Bank city
        /// </summary>
        [TzReference("bankCity", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankCity)]
        bankCity,
        /// <summary>
        /// Bank zip code
        /// </summary>
        [TzReference("bankZipCode", TzPaymentRunFilter.bankAccountFID, TzBankAccountFrnFilter.bankZipCode)]
        bankZipCode,
        /// <summary>
        /// Bank account number
        /// </summary>
        [TzReference("bankAccountAccountNumber", TzPaymentRunFilter.bankAccountFID, TzBankAccountFilter.accountNum)]
        bankAccountAccountNumber,
        /// <summary>
        /// Transaction date
        /// </summary>
        [TzReference("docDate", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.docDate)]
        docDate,
        /// <summary>
        /// The number of linked transaction
        /// </summary>
        [TzValidationField, TzReference("paymentNum", TzPaymentRunFilter.paymentRunID, TzTransactionFilter.docNum),
        TzDescription("Number of linked transaction", TzRequieredState.optional)]
        paymentNum
    }
    /// <summary>
    /// Jokers for paymentRun in view
    /// </summary>
    public enum TzPaymentRunJokers
    {
        /// <summary>
        /// For bill query for printing
        /// </summary>
        [TzFieldJoker(530200, "$1", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
        partyShortName = 1,
        /// <summary>
        /// For bill query for printing
        /// </summary>
        [TzFieldJoker(530201, "$2", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum = 2,
        /// <summary>
        /// For bill guide print query
        /// </summary>
        [TzFieldJoker(530004, "$3", "Free#", TzInvoiceFilter.freeInvoiceNum)]
        invoiceFreeNum = 3,
        /// <summary>
        /// For bill guide print query
        /// </summary>
        [TzFieldJoker(530006, "$4", "Count of invoices", "postingNumber")]
        numberOfPostings = 4
    }
    /// <summary>
    /// Payment transaction type
    /// </summary>
    public enum TzPaymentTransactionType
    {
        /// <summary>
        /// All
        /// </summary>
        All,
        /// <summary>
        /// Manual
        /// </summary>
        Manual,
        /// <summary>
        /// ESR
        /// </summary>
        ESR,
        /// <summary>
        /// Payment run
        /// </summary>
        PaymentRun
    }

    /// <summary>
    /// Payment type
    /// </summary>
    public enum TzPaymentType
    {
        /// <summary>
        /// All Types
        /// </summary>
        All = -1,
        /// <summary>
        /// None type
        /// </summary>
        None = 0,
        /// <summary>
        /// ESR Type
        /// </summary>
        [TzLocalization(532950, "ISR")]
        ESR = 1,
        /// <summary>
        /// RoterESBank type
        /// </summary>
        [TzLocalization(532951, "Red PS Bank")]
        RoterESBank = 2,
        /// <summary>
        /// RoterESPost type
        /// </summary>
        [TzLocalization(532952, "Red PS Post")]
        RoterESPost = 3,
        /// <summary>
        /// RoterESTreuhand type
        /// </summary>
        [TzLocalization(532953, "Red PS Trust")]
        RoterESTreuhand = 4,
        /// <summary>
        /// LSV type
        /// </summary>
        [TzLocalization(532954, "LSV")]
        LSV = 5,
        /// <summary>
        /// Manually type
        /// </summary>
        [TzLocalization(532955, "Manual")]
        Manual = 6,
        /// <summary>
        /// Postal mandate type
        /// </summary>
        [TzLocalization(532956, "Postal Mandate")]
        Postmandant = 7,
        /// <summary>
        /// Foreign Currency
        /// </summary>
        [TzLocalization(532957, "Foreign Currency")]
        Fremdwauhrung = 8,
        /// <summary>
        /// IBAN code
        /// </summary>
        [TzLocalization(532958, "IBAN")]
        IBAN = 9
    }

    /// <summary>
    /// Period type
    /// </summary>
    public enum TzPeriodType
    {
        /// <summary>
        /// Days
        /// </summary>
        Days,
        /// <summary>
        /// Monthes
        /// </summary>
        Monthes
    }

    /// <summary>
    /// Person Domain
    /// </summary>
    [TzSetupTable(TzTable.Person)]
    public enum TzPersonFilter
    {
        /// <summary>
        /// Person unique identifier
        /// </summary>
        [TzField("personID", TzFieldType.Integer1m),
        TzDescription("Person unique identifier", TzRequieredState.requiered)]
        personID,
        /// <summary>
        /// PartyFID
        /// </summary>
        [TzField("partyFID", TzFieldType.Integer1m),
        TzDescription("Link to party", TzRequieredState.requiered),
        TzJoin(TzPartyFilter.partyID, TzRemoveConstraint.Auto), TzCoincedenceField()]
        partyFID,
        /// <summary>
        /// PersonRoleFID
        /// </summary>
        [TzField("personRoleFID", TzFieldType.Integer1m),
        TzDescription("Person Role (1 = Party, 2 = Debtor, 3 = Creditor)", TzRequieredState.requiered),
        TzJoin(TzPersonRoleFilter.personRoleID), TzCoincedenceField()]
        personRoleFID,
        /// <summary>
        /// Shows person is male or female
        /// </summary>
        [TzField("isMale", TzFieldType.False),
        TzDescription("Shows is person male(true = 1) or female(false = 0)", TzRequieredState.requiered)]
        isMale,
        /// <summary>
        /// Person title
        /// </summary>
        [TzField("title", TzFieldType.String, 0, 24),
        TzDescription("Person title", TzRequieredState.optional)]
        title,
        /// <summary>
        /// Person first name
        /// </summary>
        [TzField("firstName", TzFieldType.String, 0, 24), TzLocalization(27023, "first name"),
        TzDescription("Person first name", TzRequieredState.optional)]
        firstName,
        /// <summary>
        /// Person middle name
        /// </summary>
        [TzField("middleName", TzFieldType.String, 0, 24),
        TzDescription("Person middle name", TzRequieredState.optional)]
        middleName,
        /// <summary>
        /// Person last name
        /// </summary>
        [TzField("lastName", TzFieldType.String, 0, 24),
        TzDescription("Person last name", TzRequieredState.optional)]
        lastName,
        /// <summary>
        /// Job title
        /// </summary>
        [TzField("jobTitle", TzFieldType.String, 0, 25),
        TzDescription("Person jobTitle", TzRequieredState.optional)]
        jobTitle,
        /// <summary>
        /// titleSuffix
        /// </summary>
        [TzField("titleSuffix", TzFieldType.String, 0, 24),
        TzDescription("Person titleSuffix(e.g. 'Mr.', 'Herr,' etc )", TzRequieredState.optional)]
        titleSuffix,
        /// <summary>
        /// telephone
        /// </summary>
        [TzField("telephone", TzFieldType.String, 0, 24),
        TzDescription("Person telephone", TzRequieredState.optional)]
        telephone,
        /// <summary>
        /// Mobile
        /// </summary>
        [TzField("mobile", TzFieldType.String, 0, 24),
        TzDescription("Person mobile number", TzRequieredState.optional)]
        mobile,
        /// <summary>
        /// Email
        /// </summary>
        [TzField("email", TzFieldType.String, 0, 60),
        TzDescription("Person email", TzRequieredState.optional)]
        email,
        /// <summary>
        /// Person Salutation
        /// </summary>
        [TzField("salutation", TzFieldType.String, 0, 128),
        TzDescription("Person Salutation (used in reporting e.g. Reminder)", TzRequieredState.optional)]
        salutation
    }
    /// <summary>
    /// Person view domain
    /// </summary>
    [TzSetupTable(TzTable.Person, true)]
    public enum TzPersonFrnFilter
    {
        /// <summary>
        /// Link to client of person's party
        /// </summary>
        [TzReference("clientFID", TzPersonFilter.partyFID, TzPartyFilter.clientFID)]
        clientFID,
        /// <summary>
        /// Party#
        /// </summary>
        [TzLocalization(26800, "Party#"), TzReference("partyNum", TzPersonFilter.partyFID, TzPartyFilter.partyNum), TzValidationField,
        TzDescription("Number of party to which person is linked", TzRequieredState.optional)]
        partyNum,
        /// <summary>
        /// FreePartyNum#
        /// </summary>
        [TzLocalization(26840, "Free#"), TzReference("freePartyNum", TzPersonFilter.partyFID, TzPartyFilter.freePartyNum), TzValidationField,
        TzDescription("Free Number of party to which person is linked", TzRequieredState.optional)]
        freePartyNum,
        /// <summary>
        /// Party full name
        /// </summary>
        [TzReference("partyName", TzPersonFilter.partyFID, TzPartyFilter.name)]
        partyName,
        /// <summary>
        /// Party short name
        /// </summary>
        [TzReference("partyShortName", TzPersonFilter.partyFID, TzPartyFilter.shortName)]
        partyShortName,
        /// <summary>
        /// Shows person have party or not
        /// </summary>
        [TzField("isHaveParty", TzFieldType.False, TzCriteriaFilter.personIsHaveParty)]
        isHaveParty,
        /// <summary>
        /// Shows is person have Debitor
        /// </summary>
        [TzField("isHaveDebtor", TzFieldType.False, TzCriteriaFilter.personIsHaveDebtor)]
        isHaveDebtor,
        /// <summary>
        /// Shows person is have Creditor
        /// </summary>
        [TzField("isHaveCreditor", TzFieldType.False, TzCriteriaFilter.personIsHaveCreditor)]
        isHaveCreditor
    }
    /// <summary>
    /// Identifies person type
    /// </summary>
    public enum TzPersonRole
    {
        /// <summary>
        /// The person is just an employee
        /// </summary>
        PartyPerson = 1,
        /// <summary>
        /// The person type is debtor (sales)
        /// </summary>
        [TzLocalization(533551, "Debtor")]
        DebtorPerson = 2,
        /// <summary>
        /// The person type is creditor (purchase)
        /// </summary>
        [TzLocalization(533550, "Creditor")]
        CreditorPerson = 3
    }

    /// <summary>
    /// PersonRole Domain
    /// </summary>
    [TzSetupTable(TzTable.PersonRole)]
    public enum TzPersonRoleFilter
    {
        /// <summary>
        /// Unique identifier
        /// </summary>
        [TzField("personRoleID", TzFieldType.Integer1m)]
        personRoleID,
        /// <summary>
        /// The name
        /// </summary>
        [TzField("name", TzFieldType.String, 1, 24), TzCoincedenceField()]
        name
    }
}
