/*
 * Describes TzTable.UserClient, which links a user, a user group and a client. The first enum
 * lists its columns with TzField and TzJoin attributes. The second, whose TzSetupTable takes true,
 * lists values read through those links from the client, user group and user account tables.
 */
namespace IxtaVik
{
    #region user client table description

    /// <summary>
    /// Contains containst for filter names of user client table
    /// </summary>
    [TzSetupTable(TzTable.UserClient)]
    public enum TzUserClientFilter
    {
        [TzField("userClientID", TzFieldType.Integer1m)]
        userClientID = 0,

        /// <summary>
        /// userFID, userGroupFID and clientFID are the three members marked TzCoincedenceField, and
        /// each joins the key column of its own table.
        /// </summary>
        [TzField("userFID", TzFieldType.Integer1m), 
        TzCoincedenceField,
        TzJoin(TzUserAccountFilter.userID)]
        userFID = 1,

        [TzField("userGroupFID", TzFieldType.Integer1m), 
        TzCoincedenceField, 
        TzJoin(TzUserGroupFilter.userGroupID)]
        userGroupFID = 2,

        [TzField("clientFID", TzFieldType.Integer1m), 
        TzCoincedenceField, 
        TzJoin(TzClientFilter.clientID)]
        clientFID = 3,

        /// <summary>
        /// The two current-period joins pass different constraints: the fiscal year join uses
        /// TzRemoveConstraint.Ignore and the VAT period join uses Resolve.
        /// </summary>
        [TzField("currFiscalYearFID", TzFieldType.Integer1m), 
        TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Ignore)]
        currFiscalYearFID = 4,

        [TzField("currVatPeriodFID", TzFieldType.Integer1m), 
        TzJoin(TzVATPeriodFilter.vatPeriodID, TzRemoveConstraint.Resolve)]
        currVatPeriodFID = 5,

        [TzField("currRepLanguageFID", TzFieldType.Integer1m), 
        TzJoin(TzRepLanguageFilter.repLanguageID)]
        currRepLanguageFID = 6,

        /// <summary>
        /// loginTime is the only column in this enum typed TzFieldType.SqlDateMin.
        /// </summary>
        [TzField("loginTime", TzFieldType.SqlDateMin)]
        loginTime = 7,
    }

    /// <summary>
    /// Contains containst for filter names of user client fournier table
    /// </summary>
    [TzSetupTable(TzTable.UserClient, true)]
    public enum TzUserClientFrnFilter
    {
        /// <summary>
        /// Each reference names a local column and the column read through it; lastTimestamp and
        /// clientName both go through clientFID into TzClientFilter.
        /// </summary>
        [TzReference("lastTimestamp", TzUserClientFilter.clientFID, TzClientFilter.lastTimestamp)]
        lastTimestamp = 0,

        [TzReference("sar", TzUserClientFilter.userGroupFID, TzUserGroupFilter.sar)]
        sar = 1,

        /// <summary>
        /// clientName and userName carry localization numbers 3001 and 3072 along with their
        /// English texts.
        /// </summary>
        [TzReference("clientName", TzUserClientFilter.clientFID, TzClientFilter.name)
        ,TzLocalizationAttribute(3001, "client name")]
        clientName = 2,

        /// <summary>
        /// creates for user view.
        /// </summary>
        [TzReference("userName", TzUserClientFilter.userFID, TzUserAccountFilter.name)
        ,TzLocalizationAttribute(3072, "user name")]
        userName = 3
    }
    #endregion
}
