/*
 * Defines the columns of an account data view, each mapped through TzItem to a field of
 * TzAccountFilter or TzAccountFrnFilter. Only accountID is marked as a select field. Every other
 * column carries client-dependent criteria, with text criteria for name and code.
 */
namespace IxtaVik
{
    public enum TzAccountDataView
    {
        [TzSelectField(true), TzItem(TzAccountFilter.accountID)]
        accountID = 0,
        [TzItem(TzAccountFilter.isMoneyAcc), TzCriteriaField(TzFilterDependentType.Client)]
        isMoneyAcc,
        [TzItem(TzAccountFilter.startingBalance), TzCriteriaField(TzFilterDependentType.Client)]
        startingBalance,
        [TzItem(TzAccountFilter.startingBalanceFC), TzCriteriaField(TzFilterDependentType.Client)]
        startingBalanceFC,        
        /// <summary>
        /// From here on the source fields come from TzAccountFrnFilter rather than TzAccountFilter.
        /// </summary>
        [TzItem(TzAccountFrnFilter.name), TzTextCriteria(TzFilterDependentType.Client)]
        name,
        [TzItem(TzAccountFrnFilter.code), TzTextCriteria(TzFilterDependentType.Client)]
        code,
        [TzItem(TzAccountFrnFilter.currencyCode), TzCriteriaField(TzFilterDependentType.Client)]
        currencyCode,
        [TzItem(TzAccountFrnFilter.currencyRate), TzCriteriaField(TzFilterDependentType.Client)]
        currencyRate,
        [TzItem(TzAccountFrnFilter.currencyUnit), TzCriteriaField(TzFilterDependentType.Client)]
        currencyUnit,
        [TzItem(TzAccountFrnFilter.accTypeName), TzCriteriaField(TzFilterDependentType.Client)]
        accTypeName
    }
}
