/*
 * Declares a posting view as an enum made only of attributes, with no code of its own. Each
 * member's TzItem points at a member of TzPostingFilter, for the posting's own fields, or of
 * TzPostingFrnFilter, for values reached through the posting's links. TzSelectField, TzOrderField
 * and one of several criteria attributes are set member by member. Some TzOrderField attributes
 * also name other members of this same enum.
 */
namespace IxtaVik
{
    /// <summary>
    /// Summary description for TzPostingDataView.
    /// </summary>
    public enum TzPostingDataView
    {
        /// <summary>
        /// Members have no explicit value, so they number from 0 in declaration order. Inserting,
        /// removing or moving a member changes the numeric value of every member after it.
        /// </summary>
        [TzSelectField(true)]
        [TzItem(TzPostingFilter.postingID)]
        postingID,

        /// <summary>
        /// transactionFID is named again in the TzOrderField arrays of docDate and modifyDate.
        /// Because attribute arguments must be compile-time constants, renaming or removing this
        /// member breaks those attributes at compile time.
        /// </summary>
        [TzSelectField(true)]
        [TzItem(TzPostingFilter.transactionFID)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField()]
        transactionFID,

        [TzSelectField(true)]
        [TzItem(TzPostingFilter.invoiceFID)]
        invoiceFID,

        /// <summary>
        /// vatFID and costCenterFID are the only members that take TzLinkCriteria instead of
        /// TzCriteriaField.
        /// </summary>
        [TzSelectField(true)]
        [TzItem(TzPostingFilter.vatFID)]
        [TzLinkCriteria(TzFilterDependentType.Client)]
        vatFID,

        /// <summary>
        /// This is one of four members with no TzSelectField; the others are grossAmount,
        /// personRoleFID and isInvisible. Each of the four still carries a criteria attribute.
        /// </summary>
        [TzItem(TzPostingFilter.costCenterFID)]
        [TzLinkCriteria(TzFilterDependentType.Client)]
        costCenterFID,

        /// <summary>
        /// The TzItem target is a TzPostingFrnFilter member, which takes currencyFID from the
        /// posting's account through accountFID. No field of the posting itself holds it.
        /// </summary>
        [TzSelectField(true)]
        [TzItem(TzPostingFrnFilter.currencyFID)]
        currencyFID,

        [TzSelectField(true)]
        [TzItem(TzPostingFilter.amount)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        amount,

        [TzSelectField(true)]
        [TzItem(TzPostingFilter.fcAmount)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        fcAmount,

        [TzSelectField(true)]
        [TzItem(TzPostingFilter.vatFcAmount)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatFcAmount,

        [TzSelectField(true)]
        [TzItem(TzPostingFilter.isDebit)]
        isDebit,

        [TzItem(TzPostingFrnFilter.grossAmount)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        grossAmount,

        [TzItem(TzPostingFrnFilter.personRoleFID)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        personRoleFID,

        /// <summary>
        /// postingIndex is listed in the TzOrderField arrays of docNum, docDate and modifyDate, so
        /// it must stay in this enum under this name.
        /// </summary>
        [TzSelectField(true)]
        [TzItem(TzPostingFilter.postingIndex)]
        [TzOrderField]
        postingIndex,

        /// <summary>
        /// The second TzSelectField arguments run from 0 to 21 with no repeats, spread from docNum
        /// to freePartyNum. Numbers 20 and 21 come after members that take no number, so
        /// declaration order and this number part ways near the end.
        /// </summary>
        [TzSelectField(true, 0)]
        [TzItem(TzPostingFrnFilter.docNum)]
        [TzOrderField(true, true, new object[] { TzPostingDataView.postingIndex })]
        [TzCriteriaField(TzFilterDependentType.FiscalYear)]
        docNum,

        /// <summary>
        /// docDate, modifyDate and invoiceDate are the only members that use
        /// TzDateTimeJockerCriteria.
        /// </summary>
        [TzSelectField(true, 1)]
        [TzItem(TzPostingFrnFilter.docDate)]
        [TzOrderField(new object[]{TzPostingDataView.transactionFID, TzPostingDataView.postingIndex})]
        [TzDateTimeJockerCriteria()]
        docDate,

        /// <summary>
        /// docType passes true as the second TzTextCriteria argument, while text and partyName pass
        /// only the Client value.
        /// </summary>
        [TzSelectField(true, 2)]
        [TzItem(TzPostingFrnFilter.docType)]
        [TzOrderField()]
        [TzTextCriteria(TzFilterDependentType.Client, true)]
        docType,

        [TzSelectField(true, 3)]
        [TzItem(TzPostingFrnFilter.accountCode)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        accountCode,

        [TzSelectField(true, 4)]
        [TzItem(TzPostingFrnFilter.contraAccount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        contraAccount,

        [TzSelectField(false, 5)]
        [TzItem(TzPostingFrnFilter.costCenterCode)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        costCenterCode,

        [TzSelectField(false, 6)]
        [TzItem(TzPostingFrnFilter.partyNum)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        partyNum,

        [TzSelectField(false, 7)]
        [TzItem(TzPostingFrnFilter.invoiceNum)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        invoiceNum,

        [TzSelectField(true, 8)]
        [TzItem(TzPostingFilter.text)]
        [TzOrderField()]
        [TzTextCriteria(TzFilterDependentType.Client)]
        text,

        [TzSelectField(true, 9)]
        [TzItem(TzPostingFrnFilter.debitGrossAmount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        debitGrossAmount,

        [TzSelectField(true, 10)]
        [TzItem(TzPostingFrnFilter.creditGrossAmount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        creditGrossAmount,

        [TzSelectField(true, 11)]
        [TzItem(TzPostingFilter.vatAmount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatAmount,

        [TzSelectField(true, 12)]
        [TzItem(TzPostingFrnFilter.vatCode)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatCode,

        [TzSelectField(false, 13)]
        [TzItem(TzPostingFrnFilter.currencyCode)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        currencyCode,

        [TzSelectField(false, 14)]
        [TzItem(TzPostingFrnFilter.grossFcAmount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        grossFcAmount,

        [TzSelectField(false, 15)]
        [TzItem(TzPostingFilter.exchangeRate)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        exchangeRate,

        [TzSelectField(false, 16)]
        [TzItem(TzPostingFilter.freeCode)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        freeCode,

        [TzSelectField(false, 17)]
        [TzItem(TzPostingFrnFilter.userName)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        userName,

        /// <summary>
        /// modifyDate lists the same two members as docDate, transactionFID and postingIndex, but
        /// with two leading false arguments. docNum passes true, true with postingIndex alone.
        /// </summary>
        [TzSelectField(false, 18)]
        [TzItem(TzPostingFrnFilter.modifyDate)]
        [TzOrderField(false, false, new object[]{TzPostingDataView.transactionFID, TzPostingDataView.postingIndex})]
        [TzDateTimeJockerCriteria()]
        modifyDate,

        /// <summary>
        /// isConfirmed is the only TzCriteriaField here that has a second argument, true. Its
        /// TzItem target is read from the linked transaction, not from the posting.
        /// </summary>
        [TzSelectField(false, 19)]
        [TzItem(TzPostingFrnFilter.isConfirmed)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client, true)]
        isConfirmed,

        [TzItem(TzPostingFilter.isInvisible)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        isInvisible,

        [TzSelectField(false)]
        [TzItem(TzPostingFilter.vatPercent)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatPercent,

        [TzSelectField(false)]
        [TzItem(TzPostingFrnFilter.invoiceDate)]
        [TzOrderField()]
        [TzDateTimeJockerCriteria()]
        invoiceDate,

        [TzSelectField(false)]
        [TzItem(TzPostingFrnFilter.partyName)]
        [TzOrderField()]
        [TzTextCriteria(TzFilterDependentType.Client)]
        partyName,

        [TzSelectField(true)]
        [TzItem(TzPostingFrnFilter.transactionTypeFID)]
        transactionTypeFID,

        [TzSelectField(false, 20)]
        [TzItem(TzPostingFrnFilter.freeInvoiceNum)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        freeInvoiceNum,

        [TzSelectField(false, 21)]
        [TzItem(TzPostingFrnFilter.freePartyNum)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        freePartyNum,

        /// <summary>
        /// The member name and its TzItem target differ here. debitFcAmount maps to
        /// TzPostingFrnFilter.debitGrossFCAmount, not to the TzPostingFrnFilter member that is also
        /// called debitFcAmount. creditFcAmount below follows the same pattern with
        /// creditGrossFCAmount.
        /// </summary>
        [TzSelectField(false)]
        [TzItem(TzPostingFrnFilter.debitGrossFCAmount)]
        debitFcAmount,

        [TzSelectField(false)]
        [TzItem(TzPostingFrnFilter.creditGrossFCAmount)]
        creditFcAmount
    }
}
