/*
 * Describes TzTable.UserAccount as an enum of columns with TzField attributes, several of them
 * also joined to other tables or marked TzSecurityField. A second enum, whose TzSetupTable takes
 * true, reads the user group's sar column through userGroupFID.
 */
using System;

namespace IxtaVik
{
    #region user account table description

    /// <summary>
    /// Contains containst for filter names of user account table
    /// </summary>
    [TzSetupTable(TzTable.UserAccount)]
    public enum TzUserAccountFilter
    {
        [TzField("userID", TzFieldType.Integer1m)]
        userID = 0,

        /// <summary>
        /// userGroupFID joins TzUserGroupFilter.userGroupID, and TzUserAccountFrnFilter.sar below
        /// reads through this same column.
        /// </summary>
        [TzField("userGroupFID", TzFieldType.Integer1m), 
        TzJoin(TzUserGroupFilter.userGroupID)]
        userGroupFID = 1,

        /// <summary>
        /// currClientFID is the only join in this enum given TzRemoveConstraint.Resolve; the other
        /// two joins pass no constraint.
        /// </summary>
        [TzField("currClientFID", TzFieldType.Integer1m), 
        TzSecurityField, 
        TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Resolve)]
        currClientFID = 2,

        [TzField("currLocLanguageFID", TzFieldType.Integer1m), 
        TzJoin(TzLocLanguageFilter.locLanguageID)]
        currLocLanguageFID = 3,

        [TzField("name", TzFieldType.String, 1, 20)
        ,TzLocalizationAttribute(510139, "name")]
        name = 4,

        [TzField("login", TzFieldType.String, 1, 20), 
        TzCoincedenceField]
        login = 5,

        /// <summary>
        /// password and config use TzFieldType.Array. Seven columns carry TzSecurityField: these
        /// two, plus currClientFID, rsa, installCode, computerName and licenseKey.
        /// </summary>
        [TzField("password", TzFieldType.Array), 
        TzSecurityField]
        password = 6,

        /// <summary>
        /// rsa passes 915 twice after its String type, while every other String column here passes
        /// two different numbers.
        /// </summary>
        [TzField("rsa", TzFieldType.String, 915, 915), 
        TzSecurityField]
        rsa = 7,

        [TzField("config", TzFieldType.Array), 
        TzSecurityField]
        config = 8,

        /// <summary>
        /// The flag columns from sspi through isAutoAssign are all declared with TzFieldType.False.
        /// </summary>
        [TzField("sspi", TzFieldType.False)]
        sspi = 9,

        [TzField("useUserLicense", TzFieldType.False)]
        useUserLicense = 10,

        [TzField("isMobileUser", TzFieldType.False)]
        isMobileUser = 11,

        [TzField("isInactive", TzFieldType.False)]
        isInactive = 12,

        [TzField("isAutoAssign", TzFieldType.False)]
        isAutoAssign = 13,

        [TzField("installCode", TzFieldType.String, 0, 60), TzSecurityField]
        installCode = 14,

        [TzField("computerName", TzFieldType.String, 0, 256), TzSecurityField]
		computerName = 15,

        [TzField("licenseKey", TzFieldType.String, 0, 60), TzSecurityField]
		licenseKey = 16,
    }

    /// <summary>
    /// Contains containst for filter names of user account fournier table
    /// </summary>
    [TzSetupTable(TzTable.UserAccount, true)]
    public enum TzUserAccountFrnFilter
    {
        /// <summary>
        /// sar takes its value from TzUserGroupFilter.sar through userGroupFID, the same path
        /// TzUserClientFrnFilter.sar takes through its own userGroupFID.
        /// </summary>
        [TzReference("sar", TzUserAccountFilter.userGroupFID, TzUserGroupFilter.sar)]
        sar = 0
    }
    #endregion
}
