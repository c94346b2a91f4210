/*
 * Describes the columns of the TzTable.Template table as enum members; each TzField gives the
 * column name and type, and three of the five members also carry TzCoincedenceField.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of template table
    /// </summary>
    [TzSetupTable(TzTable.Template)]
    public enum TzTemplateFilter
    {
        /// <summary>
        /// TzTemplateRecordFilter.templateFID names templateID in its TzJoin, and both are typed
        /// Guid, so changing this member affects that join.
        /// </summary>
        [TzField("templateID", TzFieldType.Guid)]
        templateID = 0,
        [TzField("transactionTypeFID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        transactionTypeFID = 1,
        [TzField("clientFID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        clientFID = 2,
        [TzField("code", TzFieldType.String, 1, 22)]
        [TzCoincedenceField]
        code = 3,
        [TzField("description", TzFieldType.String, 0, 128)]
        description = 4
    }
}
