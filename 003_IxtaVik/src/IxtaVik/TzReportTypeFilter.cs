/*
 * Describes the report type table's columns: each member holds its column name and field type, and
 * the two foreign-key members also name the key they join to.
 */
using System;

namespace IxtaVik
{
    [TzSetupTable(TzTable.ReportType)]
    public enum TzReportTypeFilter
    {
        [TzField("reportTypeID", TzFieldType.Integer0)]             reportTypeID = 0,
        [TzField("footerText", TzFieldType.String)]                 footerText = 1,
        [TzField("repLanguageFID", TzFieldType.Integer1m)]          [TzJoin(TzRepLanguageFilter.repLanguageID, TzRemoveConstraint.Auto)] repLanguageFID = 2,
        [TzField("clientFID", TzFieldType.Integer1m)]               [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)] clientFID = 3,
    };
}
