/*
 * Lists the columns of the TzTable.TemplateClient table as enum members, numbered 0 to 6 in
 * declaration order; each TzField attribute gives a name string that spells the member name
 * exactly, plus a TzFieldType.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of template client table
    /// </summary>
    [TzSetupTable(TzTable.TemplateClient)]
    public enum TzTemplateClientFilter
    {
        /// <summary>
        /// The two String columns pass two numbers after the type: 0 and 10 for code, 1 and 35 for
        /// name.
        /// </summary>
        [TzField("code", TzFieldType.String, 0, 10)]
        code = 0,
        [TzField("name", TzFieldType.String, 1, 35)]
        name = 1,
        [TzField("clientTemplateFID", TzFieldType.Integer1m)]
        clientTemplateFID = 2,
        [TzField("fiscalYearFrom", TzFieldType.Date)]
        fiscalYearFrom = 3,
        [TzField("fiscalYearUntil", TzFieldType.Date)]
        fiscalYearUntil = 4,
        /// <summary>
        /// isDBClient is declared with TzFieldType.False, while xmlClient is a String that passes
        /// no numbers.
        /// </summary>
        [TzField("isDBClient", TzFieldType.False)]
        isDBClient = 5,
        [TzField("xmlClient", TzFieldType.String)]
        xmlClient = 6,
    }
}
