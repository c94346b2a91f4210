using System;

namespace IxtaVik
{
    #region transaction table description

    /// <summary>
    /// Contains containst for filter names of transaction table
    /// </summary>
    [TzSetupTable(TzTable.Transaction)]
    public enum TzTransactionFilter
    {
        /// <summary>
        /// Transaction unique identifier
        /// </summary>
        [TzDescription("Transaction unique identifier",TzRequieredState.requiered),
        TzField("transactionID", TzFieldType.Guid),
        TzJoin(TzInvoiceFilter.invoiceID, TzPaymentFilter.paymentID, TzPaymentRunFilter.paymentRunID)]
        transactionID = 0,

        /// <summary>
        /// link to fiscal year
        /// </summary>
        [TzDescription("Link to fiscal year", TzRequieredState.requiered), 
        TzField("fiscalYearFID", TzFieldType.Integer1m), 
        TzExportField(TzExportFieldKind.AutoExportable),
        TzJoin(TzFiscalYearFilter.fiscalYearID)]
        fiscalYearFID = 1,

        /// <summary>
        /// Transation type (Simple is 1, Compound is 2
        /// </summary>
        [TzDescription("Type of transaction(Simple = 1, Compound = 2, Invoice = 3, Payment = 4)", TzRequieredState.requiered), 
        TzField("transactionTypeFID", TzFieldType.Integer0)]
        transactionTypeFID = 2,

        /// <summary>
        /// Link to a user who has edited this transaction last time
        /// </summary>
        [TzTransactionUserValidationInfo,
        TzDescription("Link to user which edit transaction last time", TzRequieredState.optional),
        TzField("userFID", TzFieldType.Integer1m),
        TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
        userFID = 3,

        /// <summary>
        /// Transaction document number
        /// </summary>
        [TzDescription("Transaction document number", TzRequieredState.requiered),
        TzLocalizationAttribute(34601, "Doc#"),
        TzField("docNum", TzFieldType.Integer1m)]
        docNum = 4,

        /// <summary>
        /// Transaction type name, free text field.
        /// </summary>
        [TzDescription("Transaction Document Type", TzRequieredState.optional), 
        TzField("docType", TzFieldType.String, 0, 2)]
        docType = 5,

        /// <summary>
        /// Transaction creation date
        /// </summary>
        [TzDescription("Date of transaction", TzRequieredState.requiered)
        ,TzLocalizationAttribute(34602, "Doc. date")
        ,TzXmlDateReplaceField(TzTransactionFilter.docDate)
        ,TzField("docDate", TzFieldType.Date)]
        docDate = 6,

        /// <summary>
        /// Transaction modifying date
        /// </summary>
        [TzDescription("Date of last transaction modifying", TzRequieredState.optional), 
        TzField("modifyDate", TzFieldType.DateTime)]
        modifyDate = 7,

        /// <summary>
        /// Is transaction confirmed
        /// </summary>
        [TzDescription("Shows is transaction confirmed (true = 1) Used for Payment Run", TzRequieredState.optional), 
        TzField("isConfirmed", TzFieldType.True)]
        isConfirmed = 8,
    }

    /// <summary>
    /// Contains containst for filter names of transaction fournier table
    /// </summary>
    [TzSetupTable(TzTable.Transaction, true)]
    public enum TzTransactionFrnFilter
    {
        /// <summary>
        /// Client from fiscal year
        /// </summary>
        [TzReference("clientFID", TzTransactionFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
        clientFID = 0,

        /// <summary>
        /// Fiscal year name from fiscal year
        /// </summary>
        [TzReference("fiscalYearName", TzTransactionFilter.fiscalYearFID, TzFiscalYearFilter.name)]
        fiscalYearName = 1,

        /// <summary>
        /// User name from user account
        /// </summary>
        [TzDescription("Name of linked user", TzRequieredState.optional),
        TzReference("userName", TzTransactionFilter.userFID, TzUserAccountFilter.name),
        TzValidationField]
        userName = 2,

        /// <summary>
        /// numRangeFID from fiscal year
        /// </summary>
        [TzReference("numRangeFID", TzTransactionFilter.fiscalYearFID, TzFiscalYearFilter.defDocumentNumberFID)]
        numRangeFID = 3,

        /// <summary>
        /// transactionEditorTypeFID from fiscal year
        /// </summary>
        [TzField("transactionEditorTypeFID", TzFieldType.Integer0, false)]
        transactionEditorTypeFID = 4,
    }
    #endregion
}
