/*
 * Declares the invoice table's fields as enum members, each described entirely by attributes:
 * TzField gives the column name string and a TzFieldType, TzDescription gives a text and a
 * required state, and TzJoin names the member of another table's enum that the field links to.
 * TzSetupTable binds the whole enum to TzTable.Invoice. No member has an explicit value, so values
 * run in declaration order from 0 for invoiceID to 22 for barCode, and inserting a member
 * renumbers every member after it. TzInvoiceFrnFilter and the joker enums use these members as the
 * starting points of their references.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Список полей таблицы invoiсes
    /// </summary>
    [TzSetupTable(TzTable.Invoice)]
    public enum TzInvoiceFilter
    {
        /// <summary>
        /// invoiceID is typed Guid, unlike the integer link fields, and joins
        /// TzTransactionFilter.transactionID. It is the only member here marked TzExportField.
        /// TzInvoiceFrnFilter reaches transaction columns such as docNum and docDate through it.
        /// </summary>
        [TzField("invoiceID", TzFieldType.Guid)]
        [TzDescription("Invoice unique identifier (same as transaction if exists)", TzRequieredState.requiered)]
        [TzJoin(TzTransactionFilter.transactionID)]
        [TzExportField(TzExportFieldKind.AlwaysExportable)]
        invoiceID,
        /// <summary>
        /// TzCoincedenceField is carried by four members: clientFID, personRoleFID, invoiceNum and
        /// freeInvoiceNum.
        /// </summary>
        [TzDescription("Link to Client", TzRequieredState.requiered)]
        [TzCoincedenceField]
        [TzField("clientFID",TzFieldType.Integer1m)]        
        [TzJoin(TzClientFilter.clientID)]
        clientFID,
        /// <summary>
        /// partyFID, payTermFID and payMethodFID each carry their own validation-info attribute
        /// alongside the join; no other member has one.
        /// </summary>
        [TzDescription("Link to Party", TzRequieredState.requiered)]
        [TzField("partyFID",TzFieldType.Integer1m)]
        [TzInvoicePartyValidationInfo]
        [TzJoin(TzPartyFilter.partyID)]
        partyFID,
        [TzDescription("Show type of invoice (2 = Debtor (Sales), 3 = Creditor (Purchase) ", TzRequieredState.requiered)]
        [TzCoincedenceField]
        [TzField("personRoleFID",TzFieldType.Integer1m)]
        [TzJoin(TzPersonRoleFilter.personRoleID)]
        personRoleFID,
        [TzDescription("Link to payTerm", TzRequieredState.requiered)]
        [TzField("payTermFID",TzFieldType.Integer1m)]
        [TzInvoicePaytermValidationInfo]
        [TzJoin(TzPayTermFilter.payTermID)]
        payTermFID,
        [TzDescription("Link to payMethod", TzRequieredState.requiered)]
        [TzField("payMethodFID",TzFieldType.Integer1m)]
        [TzInvoicePaymethodValidationInfo]
        [TzJoin(TzPayMethodFilter.payMethodID)]
        payMethodFID,
        [TzField("vatFID",TzFieldType.Integer1m)]
        [TzDescription("Link to VAT", TzRequieredState.optional)]
        [TzJoin(TzVATFilter.vatID)]
        vatFID,      
        /// <summary>
        /// Both authorizerFID and userFID join TzUserAccountFilter.userID with
        /// TzRemoveConstraint.Resolve. The extra string AuthUser, passed only here, is what differs
        /// between the two join attributes for the same target.
        /// </summary>
        [TzDescription("Link to user authorizer", TzRequieredState.optional)]
        [TzField("authorizerFID",TzFieldType.Integer1m)]        
        [TzJoin(TzUserAccountFilter.userID,"AuthUser",TzRemoveConstraint.Resolve)]
        authorizerFID,
        /// <summary>
        /// invoiceNum and freeInvoiceNum are the only members with a TzLocalization attribute, each
        /// with its own number and label, and TzInvoiceJokers and TzLSVJokers both refer to them.
        /// </summary>
        [TzDescription("Invoice number (handled by server), unique within client and invoice type(person role)", TzRequieredState.requiered)]
        [TzCoincedenceField]
        [TzLocalization(46500,"Invoice#")]
        [TzField("invoiceNum",TzFieldType.Integer1m)]
        invoiceNum,
        [TzCoincedenceField]
        [TzLocalization(46515,"Free#")]
        [TzField("freeInvoiceNum",TzFieldType.String,0,64)]
        [TzDescription("Free Invoice number defined by user", TzRequieredState.optional)]
        freeInvoiceNum,
        [TzDescription("Reminder level with which invoice created (start level)", TzRequieredState.optional)]
        [TzField("reminderLevel",TzFieldType.Integer0)]
        reminderLevel,
        [TzDescription("Invoice Payslip Code", TzRequieredState.optional)]
        [TzField("payslipCode",TzFieldType.String,0,64)]
        payslipCode,
        [TzDescription("Invoice text", TzRequieredState.optional)]
        [TzField("text",TzFieldType.String,0,64)]
        text,
        /// <summary>
        /// TzXmlDateReplaceField on invoiceDate and on dueDate passes the very member it decorates,
        /// so each date refers to itself.
        /// </summary>
        [TzDescription("Date of invoice creation", TzRequieredState.requiered)]
        [TzField("invoiceDate",TzFieldType.Date)]
        [TzXmlDateReplaceField(TzInvoiceFilter.invoiceDate)]
        invoiceDate,
        [TzDescription("Date due when invoice has to be paid", TzRequieredState.requiered)]
        [TzField("dueDate",TzFieldType.Date)]
        [TzXmlDateReplaceField(TzInvoiceFilter.dueDate)]
        dueDate,
        [TzDescription("Invoice amount", TzRequieredState.requiered)]
        [TzField("totalAmount",TzFieldType.Decimal0)]
        totalAmount,
        [TzDescription("Invoice amount in foreign currency", TzRequieredState.requiered)]
        [TzField("totalAmountFC",TzFieldType.Decimal0)]
        totalAmountFC,
        /// <summary>
        /// exchangeRate uses TzFieldType.Decimal1 and the required state both, while the two
        /// amounts above use Decimal0 and requiered.
        /// </summary>
        [TzDescription("Invoice exchange rate, if invoice in foreign currency else = 1", TzRequieredState.both)]
        [TzField("exchangeRate",TzFieldType.Decimal1)]
        exchangeRate,
        /// <summary>
        /// Flag fields use TzFieldType.False or TzFieldType.True as their type: noReminders has
        /// False, isAuthorized has True.
        /// </summary>
        [TzDescription("If set to true, invoice will not be proposed to reminders", TzRequieredState.optional)]
        [TzField("noReminders",TzFieldType.False)]
        noReminders,
        [TzDescription("Shows is invoice authorized(true = 1)", TzRequieredState.optional)]
        [TzField("isAuthorized",TzFieldType.True)]
        isAuthorized,
        [TzDescription("Date when invoice was modified last time", TzRequieredState.optional)]
        [TzField("modifyDate",TzFieldType.DateTime)]
        modifyDate,
        [TzField("userFID",TzFieldType.Integer1m)]
        [TzDescription("Link to user which edit invoice last time", TzRequieredState.optional)]        
        [TzJoin(TzUserAccountFilter.userID,TzRemoveConstraint.Resolve)]
        userFID,
        [TzDescription("Invoice barcode", TzRequieredState.optional)]
        [TzField("barCode",TzFieldType.String,0,64)]
        barCode,
    }
}
