/*
 * Describes TzTable.VATPeriod with three required columns: its key, the client link and the start
 * date.
 */
namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of vat period table
    /// </summary>
    [TzSetupTable(TzTable.VATPeriod)]
    public enum TzVATPeriodFilter
    {
        [TzField("vatPeriodID", TzFieldType.Integer1m),
        TzDescription("VATPeriod unique identifier", TzRequieredState.requiered)]
        vatPeriodID = 0,

        [TzField("clientFID", TzFieldType.Integer1m), 
        TzCoincedenceField, 
        TzJoin(TzClientFilter.clientID)
        ,TzDescription("Link to client", TzRequieredState.requiered)]
        clientFID = 1,

        /// <summary>
        /// dateFrom is marked TzCoincedenceField like clientFID, and its TzXmlDateReplaceField
        /// names this same member; TzVATRateFrnFilter.dateFrom reads it through vatPeriodFID.
        /// </summary>
        [TzField("dateFrom", TzFieldType.Date), 
        TzCoincedenceField
        ,TzDescription("Date VAT period starts from", TzRequieredState.requiered)
        ,TzXmlDateReplaceField(TzVATPeriodFilter.dateFrom)]
        dateFrom = 2
    }
}
