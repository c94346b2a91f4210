using System;

namespace IxtaVik
{
    #region user group table description

    /// <summary>
    /// Contains containst for filter names of user group table
    /// </summary>
    [TzSetupTable(TzTable.UserGroup)]
    public enum TzUserGroupFilter
    {
        [TzField("userGroupID", TzFieldType.Integer1m)]
        userGroupID = 0,

        [TzField("name", TzFieldType.String, 1, 20), 
        TzCoincedenceField]
        name = 1,

        [TzField("isSystem", TzFieldType.False)]
        isSystem = 2,

        /// <summary>
        /// sar has no numbers after its type. Both TzUserAccountFrnFilter.sar and
        /// TzUserClientFrnFilter.sar read this column.
        /// </summary>
        [TzField("sar", TzFieldType.String)]
        sar = 3,

        [TzField("description", TzFieldType.String, 0, 128)]
        description = 4
    }

    /// <summary>
    /// Contains containst for filter names of user group fournier table
    /// </summary>
    [TzSetupTable(TzTable.UserGroup, true)]
    public enum TzUserGroupFrnFilter
    {
        /// <summary>
        /// locDescription passes a TzCriteriaFilter value where the table fields pass numbers.
        /// </summary>
        [TzField("locDescription", TzFieldType.String, TzCriteriaFilter.userGroupDescription)]
        locDescription = 0
    }
    #endregion
}
