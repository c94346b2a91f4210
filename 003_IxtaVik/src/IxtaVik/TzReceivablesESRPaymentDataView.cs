/*
 * Declares a payment view as an enum made only of attributes, whose TzItem entries point into
 * TzPaymentFilter and TzPaymentFrnFilter. As in TzPostingDataView, TzSelectField, TzOrderField and
 * the criteria attributes are set member by member. The second TzSelectField argument takes 0, 1
 * and then 3 through 11.
 */
namespace IxtaVik
{
    /// <summary>
    /// Summary description for TzReceivablesESRPaymentDataView.
    /// </summary>
    public enum TzReceivablesESRPaymentDataView
    {
        /// <summary>
        /// paymentID is the only member that has TzSelectField and a criteria attribute but no
        /// TzOrderField.
        /// </summary>
        [TzSelectField(true)]
        [TzItem(TzPaymentFilter.paymentID)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        paymentID,

        [TzSelectField(true)]
        [TzItem(TzPaymentFrnFilter.currencyFID)]
        currencyFID,

        /// <summary>
        /// personRoleFID and paymentTransactionTypeFID have no TzSelectField. They are the only
        /// members that pass 2 as the second TzCriteriaField argument.
        /// </summary>
        [TzItem(TzPaymentFilter.personRoleFID)]
        [TzCriteriaField(TzFilterDependentType.Client, 2)]
        personRoleFID,

        [TzItem(TzPaymentFilter.paymentTransactionTypeFID)]
        [TzCriteriaField(TzFilterDependentType.Client, 2)]
        paymentTransactionTypeFID,

        /// <summary>
        /// paymentNum is the only member with the FiscalYear criteria type; the others use Client
        /// or TzDateTimeJockerCriteria.
        /// </summary>
        [TzSelectField(true, 0)]
        [TzItem(TzPaymentFrnFilter.paymentNum)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.FiscalYear)]
        paymentNum,

        [TzSelectField(true, 1)]
        [TzItem(TzPaymentFrnFilter.docDate)]
        [TzOrderField()]
        [TzDateTimeJockerCriteria()]
        docDate,
       
        [TzSelectField(true, 3)]
        [TzItem(TzPaymentFilter.text)]
        [TzOrderField()]
        [TzTextCriteria(TzFilterDependentType.Client)]
        text,

        [TzSelectField(true, 4)]
        [TzItem(TzPaymentFrnFilter.accountCode)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        accountCode,

        [TzSelectField(true, 5)]
        [TzItem(TzPaymentFilter.amount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        amount,

        [TzSelectField(false, 6)]
        [TzItem(TzPaymentFrnFilter.currencyCode)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        currencyCode,

        [TzSelectField(false, 7)]
        [TzItem(TzPaymentFilter.fcAmount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        fcAmount,

        [TzSelectField(false, 8)]
        [TzItem(TzPaymentFilter.paymentRate)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        paymentRate,       

        [TzSelectField(true, 9)]
        [TzItem(TzPaymentFrnFilter.invoiceCount)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        invoiceCount,

        /// <summary>
        /// partyName and isKCAccount are selected without a number, an order attribute or a
        /// criteria attribute.
        /// </summary>
        [TzSelectField(false)]
        [TzItem(TzPaymentFrnFilter.partyName)]
        partyName,
        
        [TzSelectField(false, 10)]
        [TzItem(TzPaymentFrnFilter.modifyDate)]
        [TzOrderField()]
        [TzDateTimeJockerCriteria()]
        modifyDate,

        [TzSelectField(false, 11)]
        [TzItem(TzPaymentFrnFilter.userName)]
        [TzOrderField()]
        [TzTextCriteria(TzFilterDependentType.Client)]
        userName,      
         
        [TzSelectField(true)]
        [TzItem(TzPaymentFrnFilter.isKCAccount)]
        isKCAccount,

        [TzSelectField(false)]
        [TzItem(TzPaymentFrnFilter.freePartyNum)]
        [TzOrderField()]
        [TzCriteriaField(TzFilterDependentType.Client)]
        freePartyNum
	}
}
