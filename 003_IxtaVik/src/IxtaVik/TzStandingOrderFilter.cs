/*
 * Describes the standing-order table's columns with their names and field types; only clientFID
 * joins to another table, the client key.
 */
using System;

namespace IxtaVik
{
    [TzSetupTable(TzTable.StandingOrder)]
    public enum TzStandingOrderFilter
    {
        [TzField("standingOrderID", TzFieldType.Integer1m)]                 standingOrderID = 0,
        [TzField("clientFID", TzFieldType.Integer1m)]                       [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto), TzCoincedenceField] clientFID = 1,
        [TzField("startDate", TzFieldType.Date)]                            startDate = 2,
        [TzField("periodicity", TzFieldType.Integer1)]                      periodicity = 3,
        [TzField("isDebit", TzFieldType.True)]                              isDebit = 4,
        [TzField("amount", TzFieldType.Decimal0)]                           amount = 5,
        [TzField("recurrence", TzFieldType.Integer1)]                       recurrence = 6,
        /// <summary>
        /// clientFID and name are the two members marked TzCoincedenceField; name also carries
        /// localization id 510138 with the default text name.
        /// </summary>
        [TzField("name", TzFieldType.String), TzLocalization(510138, "name"), TzCoincedenceField]   name = 7,
    };
}
