/*
 * Describes TzTable.VATGroupDetail, whose columns each carry a TzField and a TzDescription marked
 * required, linking a client, a VAT group value and a VAT.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of vat group detail table
    /// </summary>
    [TzSetupTable(TzTable.VATGroupDetail)]
    public enum TzVATGroupDetailFilter
    {
        [TzField("vatGroupDetailID", TzFieldType.Integer1m),
        TzDescription("VATGroupDetail unique identifier", TzRequieredState.requiered)]
        vatGroupDetailID = 0,

        [TzField("clientFID", TzFieldType.Integer1m),
        TzJoin(TzClientFilter.clientID),
        TzDescription("Link to client", TzRequieredState.requiered)]
        clientFID = 1,

        /// <summary>
        /// vatGroupFID has no TzJoin, unlike clientFID and vatFID.
        /// </summary>
        [TzField("vatGroupFID", TzFieldType.Integer1m), 
        TzCoincedenceField
        ,TzDescription("Type of VAT Group", TzRequieredState.requiered)]
        vatGroupFID = 2,

        /// <summary>
        /// vatFID joins TzVATFilter.vatID with TzRemoveConstraint.Auto, the same constraint
        /// TzVATRateFilter.vatFID uses for that join.
        /// </summary>
        [TzField("vatFID", TzFieldType.Integer1m),
        TzDescription("Link to VAT", TzRequieredState.requiered),
        TzCoincedenceField, TzJoin(TzVATFilter.vatID, TzRemoveConstraint.Auto)]
        vatFID = 3,
    }
}
