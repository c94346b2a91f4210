/*
 * Describes TzTable.ZipCode with a key column and three String columns, all three marked
 * TzCoincedenceField.
 */
using System;

namespace IxtaVik
{
    #region zip code table description

    /// <summary>
    /// Contains containst for filter names of zip code table
    /// </summary>
    [TzSetupTable(TzTable.ZipCode)]
    public enum TzZipCodeFilter
    {
        [TzField("zipcodeID", TzFieldType.Integer1m)]
        zipcodeID = 0,
        /// <summary>
        /// The String columns each pass 1 with a second number: 3 for country, 22 for zip and 64
        /// for city.
        /// </summary>
        [TzField("country", TzFieldType.String, 1, 3), 
        TzCoincedenceField]
        country = 1,

        [TzField("zip", TzFieldType.String, 1, 22), 
        TzCoincedenceField]
        zip = 2,

        [TzField("city", TzFieldType.String, 1, 64), 
        TzCoincedenceField]
        city = 3
    }
    #endregion
}
