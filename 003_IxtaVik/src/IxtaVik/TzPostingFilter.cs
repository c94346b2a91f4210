/*
 * Describes the stored fields of TzTable.Posting, one enum member per field, using attributes
 * only. TzField gives each field a name string and a TzFieldType. TzJoin ties a link field to the
 * key member of another filter enum. TzDescription gives a text and a TzRequieredState.
 * TzPostingFrnFilter follows the link members declared here to reach related values, and
 * TzPostingDataView points at members of both enums.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Summary description for TzPostingFilter.
    /// </summary>
    [TzSetupTable(TzTable.Posting)]
    public enum TzPostingFilter
    {
        /// <summary>
        /// Every TzField string in this enum equals its member name, so renaming a member leaves
        /// the string unchanged unless it is edited too.
        /// </summary>
        [TzField("postingID", TzFieldType.Guid)]
        [TzDescription("Posting unique identifier", TzRequieredState.optional)]
        postingID,

        /// <summary>
        /// transactionFID is the only member marked with TzExportField. Every transaction value in
        /// TzPostingFrnFilter is reached through it.
        /// </summary>
        [TzField("transactionFID", TzFieldType.Guid)]
        [TzExportField(TzExportFieldKind.AlwaysExportable)]
        [TzJoin(TzTransactionFilter.transactionID)]
        [TzDescription("Link to transaction", TzRequieredState.requiered)]
        transactionFID,

        [TzField("invoiceFID", TzFieldType.Guid)]
        [TzJoin(TzInvoiceFilter.invoiceID)]
        [TzDescription("Link to invoice(for invoice and payment transaction) ", TzRequieredState.both)]
        invoiceFID,

        [TzField("accountFID", TzFieldType.Integer1m)]
        [TzJoin(TzAccountFilter.accountID)]
        [TzDescription("Link to account", TzRequieredState.requiered)]
        accountFID,

        /// <summary>
        /// accountFID, contraAccountFID and vatAccountFID all join TzAccountFilter.accountID. The
        /// last two add a string, 'Contra' or 'VAT', and that string is the only difference between
        /// their joins and the plain accountFID join.
        /// </summary>
        [TzField("contraAccountFID", TzFieldType.Integer1m)]
        [TzJoin(TzAccountFilter.accountID, "Contra")]
        [TzDescription("Link to contra account if  = -1 then 'Div.'", TzRequieredState.both)]
        contraAccountFID,

        [TzField("costCenterFID", TzFieldType.Integer1m)]
        [TzJoin(TzCostCenterFilter.costcenterID)]
        [TzDescription("Link to cost center", TzRequieredState.both)]
        costCenterFID,

        [TzField("vatFID", TzFieldType.Integer1m)]
        [TzJoin(TzVATFilter.vatID)]
        [TzPostingVATValidationInfo]
        [TzDescription("Link to vat", TzRequieredState.both)]
        vatFID,

        [TzField("vatAccountFID", TzFieldType.Integer1m)]
        [TzJoin(TzAccountFilter.accountID, "VAT")]
        [TzDescription("Link to VAT account", TzRequieredState.both)]
        vatAccountFID,

        /// <summary>
        /// postingTypeFID has no TzJoin. The values listed in its description match the numbering
        /// of TzPostingType.
        /// </summary>
        [TzField("postingTypeFID", TzFieldType.Integer1m)]
        [TzDescription("Type of posting(Compound = 1, Invoice = 2, Payment = 3, WriteOff = 4, Discount = 5, Fee = 6, Difference = 7)", TzRequieredState.requiered)]
        postingTypeFID,

        /// <summary>
        /// Only amount, fcAmount, exchangeRate and freeCode carry TzLocalization, and its numbers
        /// are passed as given.
        /// </summary>
        [TzField("amount", TzFieldType.Decimal0)]
        [TzLocalization(258002, "amount")]
        [TzDescription("Amount of posting", TzRequieredState.requiered)]
        amount,

        [TzField("fcAmount", TzFieldType.Decimal0)]
        [TzLocalization(258003, "FC amount")]
        [TzDescription("Amount of posting in foreign currency", TzRequieredState.requiered)]
        fcAmount,

        [TzField("exchangeRate", TzFieldType.Decimal1)]
        [TzLocalization(34613, "Exch. rate")]
        [TzDescription("Exchange rate of posting (If posting in foreign currency)", TzRequieredState.both)]
        exchangeRate,

        [TzField("vatAmount", TzFieldType.Decimal0)]
        [TzDescription("VAT amount of posting", TzRequieredState.both)]
        vatAmount,

        [TzField("vatFcAmount", TzFieldType.Decimal0)]
        [TzDescription("VAT amount of posting in foreign currency", TzRequieredState.both)]
        vatFcAmount,

        [TzField("vatPercent", TzFieldType.Decimal0)]
        [TzDescription("VAT percent", TzRequieredState.both)]
        vatPercent,

        [TzField("vatQuote", TzFieldType.Decimal100)]
        [TzDescription("VAT Quote", TzRequieredState.both)]
        vatQuote,

        /// <summary>
        /// text and freeCode are the only members whose TzField takes two more numbers: 0 and 64
        /// here, and 0 and 13 for freeCode.
        /// </summary>
        [TzField("text", TzFieldType.String, 0, 64)]
        [TzDescription("Posting text", TzRequieredState.optional)]
        text,

        [TzField("freeCode", TzFieldType.String, 0, 13)]
        [TzDescription("Free code of posting", TzRequieredState.optional)]
        [TzLocalization(34619, "Free Code")]
        freeCode,

        /// <summary>
        /// isDebit, isInclusive and isInvisible use TzFieldType.False. According to the
        /// description, isDebit 1 marks a debit and 0 a credit.
        /// </summary>
        [TzField("isDebit", TzFieldType.False)]
        [TzDescription("Shows is posting debit (true = 1) or credit (false = 0)", TzRequieredState.requiered)]
        isDebit,

        [TzField("isInclusive", TzFieldType.False)]
        [TzDescription("Is VAT amount included or not", TzRequieredState.optional)]
        isInclusive,

        [TzField("isInvisible", TzFieldType.False)]
        [TzDescription("Whether posting invisible used for recurrent transaction", TzRequieredState.optional)]
        isInvisible,

        /// <summary>
        /// postingIndex is the only member of type Integer0, while the integer link fields use
        /// Integer1m.
        /// </summary>
        [TzField("postingIndex", TzFieldType.Integer0)]
        [TzDescription("Index of posting within transaction", TzRequieredState.both)]
        postingIndex,
    }
}
