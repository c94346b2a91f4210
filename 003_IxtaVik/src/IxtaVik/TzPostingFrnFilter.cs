/*
 * Lists posting values that are not members of TzPostingFilter. Its TzSetupTable names the same
 * TzTable.Posting, with an added true. Most members carry TzReference with a name, a link member
 * of TzPostingFilter and a target member in another filter, so each value is found by following
 * that link. transactionFID leads to transaction data, invoiceFID to invoice and party data,
 * accountFID, contraAccountFID and vatAccountFID to account data, and costCenterFID and vatFID to
 * their codes. Some targets are members of other Frn filters, so one reference can pass through
 * more than one link. The final members use TzField instead.
 */
namespace IxtaVik
{
    /// <summary>
    /// Summary description for TzPostingFrnFilter.
    /// </summary>
    [TzSetupTable(TzTable.Posting, true)]
    public enum TzPostingFrnFilter
    {
        /// <summary>
        /// References through transactionFID run from fiscalYearFID to transactionTypeFID.
        /// clientFID and userName take their targets from TzTransactionFrnFilter rather than
        /// TzTransactionFilter, so they go one link further.
        /// </summary>
        [TzReference("fiscalYearFID", TzPostingFilter.transactionFID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID,

        [TzReference("clientFID", TzPostingFilter.transactionFID, TzTransactionFrnFilter.clientFID)]
        clientFID,

        /// <summary>
        /// TzPostingDataView.isConfirmed maps here, so its value comes from the linked transaction,
        /// not from the posting.
        /// </summary>
        [TzReference("isConfirmed", TzPostingFilter.transactionFID, TzTransactionFilter.isConfirmed)]
        isConfirmed,

        /// <summary>
        /// Nine members carry TzValidationField: docNum, invoiceNum, partyNum, freePartyNum,
        /// freeInvoiceNum, costCenterCode, accountCode, vatAccountCode and vatCode.
        /// </summary>
        [TzLocalization(34601, "Doc#")]
        [TzDescription("Number of linked transaction", TzRequieredState.optional)]
        [TzReference("docNum", TzPostingFilter.transactionFID, TzTransactionFilter.docNum)]
        [TzValidationField]
        docNum,

        [TzReference("docDate", TzPostingFilter.transactionFID, TzTransactionFilter.docDate)]
        docDate,

        [TzReference("docType", TzPostingFilter.transactionFID, TzTransactionFilter.docType)]
        docType,

        [TzReference("modifyDate", TzPostingFilter.transactionFID, TzTransactionFilter.modifyDate)]
        modifyDate,

        [TzReference("userName", TzPostingFilter.transactionFID, TzTransactionFrnFilter.userName)]
        [TzDescription("Name of linked user", TzRequieredState.optional)]
        userName,

        [TzReference("transactionTypeFID", TzPostingFilter.transactionFID, TzTransactionFilter.transactionTypeFID)]
        transactionTypeFID,

        /// <summary>
        /// References through invoiceFID run from invoiceNum to isAuthorized. The party values,
        /// partyFID to freePartyNum, are also reached through the invoice, so they depend on the
        /// invoice link rather than on any field of the posting.
        /// </summary>
        [TzReference("invoiceNum", TzPostingFilter.invoiceFID, TzInvoiceFilter.invoiceNum)]
        [TzDescription("Number of linked invoice", TzRequieredState.optional)]
        [TzValidationField]
        invoiceNum,

        [TzReference("invoiceText", TzPostingFilter.invoiceFID, TzInvoiceFilter.text)]
        invoiceText,

        [TzReference("invoiceAmount", TzPostingFilter.invoiceFID, TzInvoiceFilter.totalAmount)]
        invoiceAmount,

        [TzReference("invoiceDate", TzPostingFilter.invoiceFID, TzInvoiceFilter.invoiceDate)]
        invoiceDate,

        [TzReference("invoiceDueDate", TzPostingFilter.invoiceFID, TzInvoiceFilter.dueDate)]
        invoiceDueDate,

        [TzReference("partyFID", TzPostingFilter.invoiceFID, TzInvoiceFilter.partyFID)]
        partyFID,

        [TzReference("partyName", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.partyName)]
        partyName,

        [TzReference("partyShortName", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.partyShortName)]
        partyShortName,

        [TzReference("partyNum", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.partyNum)]
        [TzDescription("Number of linked party", TzRequieredState.optional)]
        [TzValidationField]
        partyNum,

        [TzReference("freePartyNum", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.freePartyNum)]
        [TzDescription("Free Number of linked party", TzRequieredState.optional)]
        [TzValidationField]        
        freePartyNum,

        [TzReference("personRoleFID", TzPostingFilter.invoiceFID, TzInvoiceFilter.personRoleFID)]
        personRoleFID,

        /// <summary>
        /// This reference takes accountFID from TzInvoiceFrnFilter. It is separate from the
        /// posting's own TzPostingFilter.accountFID.
        /// </summary>
        [TzReference("invocieAccountFID", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.accountFID)]
        invocieAccountFID,

        [TzReference("freeInvoiceNum", TzPostingFilter.invoiceFID, TzInvoiceFilter.freeInvoiceNum)]
        [TzDescription("Free number of linked transaction", TzRequieredState.optional)]
        [TzValidationField]
        freeInvoiceNum,

        [TzReference("ourCustomerNum", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.ourCustomerNum)]
        ourCustomerNum,

        [TzReference("payslipCode", TzPostingFilter.invoiceFID, TzInvoiceFilter.payslipCode)]
        payslipCode,

        [TzReference("payMethodFID", TzPostingFilter.invoiceFID, TzInvoiceFilter.payMethodFID)]
        payMethodFID,

        [TzReference("payTypeFID", TzPostingFilter.invoiceFID, TzInvoiceFrnFilter.payTypeFID)]
        payTypeFID,

        /// <summary>
        /// isAuthorized and contraAccount are the only references with an extra expression
        /// argument. Here IsNull(&lt;?&gt;, 0) gives 0 where the referenced value is null.
        /// </summary>
        [TzReference("isAuthorized", "IsNull(<?>, 0)", TzPostingFilter.invoiceFID, TzInvoiceFilter.isAuthorized)]
        isAuthorized,

        [TzReference("costCenterCode", TzPostingFilter.costCenterFID, TzCostCenterFilter.code)]
        [TzValidationField]
        costCenterCode,

        [TzReference("costCenterName", TzPostingFilter.costCenterFID, TzCostCenterFilter.name)]
        costCenterName,        

        /// <summary>
        /// References through accountFID run from currencyFID to isKCAccount, with contraAccount
        /// and vatAccountCode placed between them on their own account links. The currency values
        /// come from the posting's account, not from a field of the posting.
        /// </summary>
        [TzReference("currencyFID", TzPostingFilter.accountFID, TzAccountFilter.currencyFID)]
        currencyFID,

        [TzReference("currencyCode", TzPostingFilter.accountFID, TzAccountFrnFilter.currencyCode)]
        currencyCode,

        [TzReference("accountCode", TzPostingFilter.accountFID, TzAccountFrnFilter.code)]
        [TzLocalization(510134, "account code")]
        [TzValidationField]
        [TzDescription("Code of linked account", TzRequieredState.optional)]
        accountCode,

        [TzReference("accountName", TzPostingFilter.accountFID, TzAccountFrnFilter.name)]
        accountName,

        /// <summary>
        /// contraAccount follows contraAccountFID and wraps the account code in IsNull(&lt;?&gt;,
        /// 'Div.'). This is the same 'Div.' text that TzPostingFilter's description ties to
        /// contraAccountFID = -1.
        /// </summary>
        [TzReference("contraAccount", "IsNull(<?>, 'Div.')", TzPostingFilter.contraAccountFID, TzAccountFrnFilter.code)]
        contraAccount,

        [TzReference("vatAccountCode", TzPostingFilter.vatAccountFID, TzAccountFrnFilter.code)]
        [TzDescription("Code of linked VAT account", TzRequieredState.optional)]
        [TzValidationField]
        vatAccountCode,

        [TzReference("isMoneyAcc", TzPostingFilter.accountFID, TzAccountFilter.isMoneyAcc)]
        isMoneyAcc,

        [TzReference("currencyUnit", TzPostingFilter.accountFID, TzAccountFrnFilter.currencyUnit)]
        currencyUnit,

        [TzReference("isKCAccount", TzPostingFilter.accountFID, TzAccountFrnFilter.isKCAccount)]
        isKCAccount,

        /// <summary>
        /// vatCode is read through vatFID, and realVatAccountFID takes the account stored on the
        /// VAT record. TzPostingFilter.vatAccountFID is the posting's own, separate link to a VAT
        /// account.
        /// </summary>
        [TzReference("vatCode", TzPostingFilter.vatFID, TzVATFilter.code)]
        [TzDescription("Code of linked VAT", TzRequieredState.optional)]
        [TzValidationField]
        vatCode,
        [TzReference("realVatAccountFID", TzPostingFilter.vatFID, TzVATFilter.accountFID)]
        [TzDescription("AccountFID of linked VAT", TzRequieredState.optional)]
        realVatAccountFID,

        /// <summary>
        /// From here to the end, members use TzField instead of TzReference. These ten pass a
        /// TzCriteriaFilter member of matching name as the third argument; debitGrossFCAmount and
        /// creditGrossFCAmount point at debitGrossFcAmount and creditGrossFcAmount.
        /// </summary>
        [TzField("debitGrossAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitGrossAmount)]
        debitGrossAmount,

        [TzField("creditGrossAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditGrossAmount)]
        creditGrossAmount,

        [TzField("debitGrossFCAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitGrossFcAmount)]
        debitGrossFCAmount,

        [TzField("creditGrossFCAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditGrossFcAmount)]
        creditGrossFCAmount,

        [TzField("debitAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitAmount)]
        debitAmount,

        [TzField("creditAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditAmount)]
        creditAmount,

        [TzField("debitFcAmount", TzFieldType.Decimal0, TzCriteriaFilter.debitFcAmount)]
        debitFcAmount,

        [TzField("creditFcAmount", TzFieldType.Decimal0, TzCriteriaFilter.creditFcAmount)]
        creditFcAmount,

        [TzField("grossFcAmount", TzFieldType.Decimal0, TzCriteriaFilter.grossFcAmount)]
        grossFcAmount,

        [TzField("grossAmount", TzFieldType.Decimal0, TzCriteriaFilter.grossAmount)]
        grossAmount,

        /// <summary>
        /// balance, balanceFC, isCFPosting and isCollected pass false as the third TzField argument
        /// and name no TzCriteriaFilter member.
        /// </summary>
        [TzField("balance", TzFieldType.Decimal0, false)]
        balance,

        [TzField("balanceFC", TzFieldType.Decimal0, false)]
        balanceFC,

        [TzField("isCFPosting", TzFieldType.False, false)]
        isCFPosting,

        [TzField("isCollected", TzFieldType.False, false)]
        isCollected
    }
}
