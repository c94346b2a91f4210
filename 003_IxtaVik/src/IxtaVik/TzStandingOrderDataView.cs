/*
 * Maps standing-order list columns to standing-order table fields through TzItem, not by number:
 * startDate is 1 here but 2 in TzStandingOrderFilter.
 */
namespace IxtaVik
{
    public enum TzStandingOrderDataView : int
    {
        /// <summary>
        /// The id is marked only TzSelectField(true), with no position and no order or criteria
        /// marking.
        /// </summary>
        [TzItem(TzStandingOrderFilter.standingOrderID),
         TzSelectField(true)]
        standingOrderID = 0,

        [TzItem(TzStandingOrderFilter.startDate),
         TzOrderField,
         TzCriteriaField(TzFilterDependentType.Client),
         TzSelectField(true, 0)]
        startDate,

        /// <summary>
        /// Only name uses TzTextCriteria instead of TzCriteriaField; the second TzSelectField
        /// argument runs 0 to 5 in declaration order.
        /// </summary>
        [TzItem(TzStandingOrderFilter.name),
         TzOrderField,
         TzTextCriteria(TzFilterDependentType.Client),
         TzSelectField(true, 1)]
        name,

        [TzItem(TzStandingOrderFilter.amount),
         TzOrderField,
         TzCriteriaField(TzFilterDependentType.Client),
         TzSelectField(true, 2)]
        amount,

        [TzItem(TzStandingOrderFilter.isDebit),
         TzOrderField,
         TzCriteriaField(TzFilterDependentType.Client),
         TzSelectField(true, 3)]
        isDebit,

        [TzItem(TzStandingOrderFilter.recurrence),
         TzOrderField,
         TzCriteriaField(TzFilterDependentType.Client),
         TzSelectField(true, 4)]
        recurrence,

        [TzItem(TzStandingOrderFilter.periodicity),
         TzOrderField,
         TzCriteriaField(TzFilterDependentType.Client),
         TzSelectField(true, 5)]
        periodicity
    }
}
