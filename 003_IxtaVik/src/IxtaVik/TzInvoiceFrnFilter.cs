/*
 * Lists further invoice columns that are not among the TzInvoiceFilter fields, bound to
 * TzTable.Invoice with true as the second TzSetupTable argument. Most members are TzReference
 * entries made of a result name, a TzInvoiceFilter member to start from and a member of another
 * table's enum to read; for example, partyName goes from partyFID to TzPartyFilter.name. The
 * remaining members are TzField entries whose third argument is either a TzCriteriaFilter value,
 * as for the balance columns, or false, as for selected and toPay. Every member's name equals its
 * first string argument except isPaymentExist, whose column string is isExist.
 */
namespace IxtaVik
{
    /// <summary>
    /// Список внешних полей таблицы invoices
    /// </summary>
    [TzSetupTable(TzTable.Invoice,true)]
    public enum TzInvoiceFrnFilter
    {
        /// <summary>
        /// The first three references start from invoiceID, which TzInvoiceFilter joins to
        /// TzTransactionFilter.transactionID, so they read transaction columns. fiscalYearFID also
        /// passes an expression text that wraps the placeholder &lt;?&gt; in IsNull with -1.
        /// authorizerName at the end does the same with an empty string, and these are the only two
        /// members with such a text.
        /// </summary>
        [TzReference("fiscalYearFID","IsNull(<?>, -1)",TzInvoiceFilter.invoiceID, TzTransactionFilter.fiscalYearFID)]
        fiscalYearFID,      
        [TzReference("docDate",TzInvoiceFilter.invoiceID, TzTransactionFilter.docDate)]
        docDate,
        /// <summary>
        /// TzValidationField marks eight members: docNum, partyNum, freePartyNum, payMethodName,
        /// payMethodAccountCode, payMethodFreePartyNum, payTermCode and userName. Each of them also
        /// has a TzDescription.
        /// </summary>
        [TzDescription("Number of transaction to which invoice linked", TzRequieredState.optional)]
        [TzReference("docNum",TzInvoiceFilter.invoiceID, TzTransactionFilter.docNum)]
        [TzValidationField]
        docNum,
        [TzDescription("Number of party to which invoice is linked", TzRequieredState.optional)]
        [TzReference("partyNum", TzInvoiceFilter.partyFID, TzPartyFilter.partyNum)]
        [TzLocalization(46502, "Party#")]
        [TzValidationField]
        partyNum,
        [TzDescription("Free Number of party to which invoice is linked", TzRequieredState.optional)]
        [TzReference("freePartyNum",TzInvoiceFilter.partyFID,TzPartyFilter.freePartyNum)]
        [TzValidationField]
        freePartyNum,
        [TzReference("partyName", TzInvoiceFilter.partyFID, TzPartyFilter.name)]
        partyName,
        [TzReference("partyShortName", TzInvoiceFilter.partyFID, TzPartyFilter.shortName)]
        partyShortName,
        /// <summary>
        /// ourCustomerNum starts from partyFID but reads TzPartyFrnFilter rather than
        /// TzPartyFilter, so its target is itself a member of an enum of the same kind as this one.
        /// </summary>
        [TzReference("ourCustomerNum", TzInvoiceFilter.partyFID, TzPartyFrnFilter.ourCustomerNum)]
        ourCustomerNum,
        [TzDescription("Name of linked paymethod", TzRequieredState.optional)]
        [TzReference("payMethodName", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.name)]
        [TzValidationField]
        payMethodName,
        /// <summary>
        /// payMethodAccountCode and accountCode further down read the same target,
        /// TzPayMethodFrnFilter.accountCode, from the same start, payMethodFID. Only this one
        /// carries the description and validation marks.
        /// </summary>
        [TzDescription("Account Code of linked paymethod", TzRequieredState.optional)]
        [TzReference("payMethodAccountCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountCode)]
        [TzValidationField]
        payMethodAccountCode,
        [TzDescription("FreePartyNum of linked paymethod", TzRequieredState.optional)]
        [TzReference("payMethodFreePartyNum", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.freePartyNum)]
        [TzValidationField]
        payMethodFreePartyNum,
        /// <summary>
        /// From here to accountName, every reference starts at payMethodFID. accountFID, payTypeFID
        /// and bankAccountFID read TzPayMethodFilter; the other seven read TzPayMethodFrnFilter.
        /// </summary>
        [TzReference("accountFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.accountFID)]
        accountFID,
        [TzReference("accountCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountCode)]
        accountCode,
        [TzReference("currencyFID", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyFID)]
        currencyFID,
        [TzReference("currencyCode", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyCode)]
        currencyCode, 
        [TzReference("bankName", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.bankName)]
        bankName,
        [TzReference("payTypeFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.payTypeFID)]
        payTypeFID,
        [TzReference("bankAccountFID", TzInvoiceFilter.payMethodFID, TzPayMethodFilter.bankAccountFID)]
        bankAccountFID,
        [TzReference("bankAccountName", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.bankAccountName)]
        bankAccountName,
        [TzReference("currencyUnit", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.currencyUnit)]
        currencyUnit,
        [TzReference("accountName", TzInvoiceFilter.payMethodFID, TzPayMethodFrnFilter.accountName)]
        accountName,
        [TzReference("payTermCode", TzInvoiceFilter.payTermFID, TzPayTermFilter.code)]
        [TzDescription("Code of linked payterm", TzRequieredState.optional)]
        [TzValidationField]
        payTermCode,
        [TzReference("payTermDueDays", TzInvoiceFilter.payTermFID, TzPayTermFilter.dueDays)]
        payTermDueDays,
        /// <summary>
        /// userName starts from userFID, not from authorizerFID; the name reached through
        /// authorizerFID is authorizerName at the end of the enum.
        /// </summary>
        [TzDescription("Name of linked user", TzRequieredState.optional)]
        [TzReference("userName", TzInvoiceFilter.userFID, TzUserAccountFilter.name)]
        [TzValidationField]
        userName,
        /// <summary>
        /// The balance members come in pairs of a base column and an FC column, each tied to its
        /// own TzCriteriaFilter value; for example, balance uses invoice_ConfirmedBalance and
        /// balanceFC uses invoice_ConfirmedBalanceFC.
        /// </summary>
        [TzField("balance",TzFieldType.Decimal0,TzCriteriaFilter.invoice_ConfirmedBalance)]
        balance,   
        [TzField("balanceFC",TzFieldType.Decimal0,TzCriteriaFilter.invoice_ConfirmedBalanceFC)]
        balanceFC, 
        [TzField("customBalance",TzFieldType.Decimal0,TzCriteriaFilter.invoice_CustomBalance)]
        customBalance, 
        [TzField("customBalanceFC",TzFieldType.Decimal0,TzCriteriaFilter.invoice_CustomBalanceFC)]
        customBalanceFC, 
        [TzField("notConfirmedBalance",TzFieldType.Decimal0,TzCriteriaFilter.invoice_NotConfirmedBalance)]
        notConfirmedBalance, 
        [TzField("notConfirmedBalanceFC",TzFieldType.Decimal0,TzCriteriaFilter.invoice_NotConfirmedBalanceFC)]
        notConfirmedBalanceFC, 
        [TzField("customNotConfirmedBalance",TzFieldType.Decimal0,TzCriteriaFilter.invoice_CustomNotConfirmedBalance)]
        customNotConfirmedBalance, 
        [TzField("customNotConfirmedBalanceFC",TzFieldType.Decimal0,TzCriteriaFilter.invoice_CustomNotConfirmedBalanceFC)]
        customNotConfirmedBalanceFC, 
        /// <summary>
        /// currentReminder is tied to invoice_ReminderLevel and is a separate member from the
        /// stored TzInvoiceFilter.reminderLevel.
        /// </summary>
        [TzField("currentReminder",TzFieldType.Integer0,TzCriteriaFilter.invoice_ReminderLevel)]
        currentReminder,
        [TzField("inPaymentNum",TzFieldType.Integer0,TzCriteriaFilter.invoice_inPaymentNum)]
        inPaymentNum, 
        [TzField("discountPercent",TzFieldType.Decimal0,TzCriteriaFilter.invoice_DiscountPrecent)]
        discountPercent,
        [TzField("contraAccount",TzFieldType.Integer1m,TzCriteriaFilter.invoice_PaymentAccount)]
        contraAccount,
        [TzField("withinDays",TzFieldType.Integer0,TzCriteriaFilter.invoice_WithinDays)]
        withinDays,
        [TzField("maxWithinDays",TzFieldType.Integer0,TzCriteriaFilter.invoice_MaxWithinDays)]
        maxWithinDays,
        /// <summary>
        /// Code matching by the column string sees isExist, while code using the enum sees
        /// isPaymentExist.
        /// </summary>
        [TzField("isExist",TzFieldType.False,TzCriteriaFilter.invoice_IsUsedInPayments)]
        isPaymentExist,
        [TzField("isOpen",TzFieldType.False,TzCriteriaFilter.invoice_isOpen)]
        isOpen,
        [TzField("lastReminderDate",TzFieldType.Date,TzCriteriaFilter.invoice_LastReminderDate)]
        lastReminderDate,
        [TzField("inPaymentDate",TzFieldType.Date,TzCriteriaFilter.invoice_inPaymentDate)]
        inPaymentDate,
        /// <summary>
        /// Six members pass false instead of a TzCriteriaFilter value: isGenerated, selected,
        /// toPay, newTotalAmount, newExchangeRate and newTotalAmountFC.
        /// </summary>
        [TzField("isGenerated",TzFieldType.False,false)]
        isGenerated,  
        [TzField("selected",TzFieldType.False,false)]
        selected,    
        [TzField("toPay",TzFieldType.Decimal0,false)]
        toPay,    
        [TzField("newTotalAmount",TzFieldType.Decimal0,false)]
        newTotalAmount,    
        [TzField("newExchangeRate",TzFieldType.Decimal0,false)]
        newExchangeRate,    
        [TzField("newTotalAmountFC",TzFieldType.Decimal0,false)]
        newTotalAmountFC,
        /// <summary>
        /// authorizerName follows authorizerFID, which TzInvoiceFilter joins to
        /// TzUserAccountFilter.userID with the string AuthUser.
        /// </summary>
        [TzDescription("Name of authorizer", TzRequieredState.optional)]
        [TzReference("authorizerName","IsNull(<?>, '')", TzInvoiceFilter.authorizerFID, TzUserAccountFilter.name)]
        authorizerName,
		
    }    
}
