/*
 * Declares two enums over TzTable.TemplateRecord. TzTemplateRecordFilter lists the table's own
 * columns with TzField attributes. TzTemplateRecordFrnFilter, whose TzSetupTable takes a second
 * argument of true, lists values reached through templateFID into TzTemplateFilter. A delegate
 * type for handlers taking TzTemplateSettingsEventArgs is declared here as well.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of template record table
    /// </summary>
    [TzSetupTable(TzTable.TemplateRecord)]
    public enum TzTemplateRecordFilter
    {
        [TzField("templateRecordID", TzFieldType.Guid)]
        templateRecordID = 0,
        /// <summary>
        /// templateFID is the only member in this enum with TzJoin and TzExportField; its join
        /// points at TzTemplateFilter.templateID.
        /// </summary>
        [TzField("templateFID", TzFieldType.Guid)]
        [TzCoincedenceField, TzJoin(TzTemplateFilter.templateID)]
        [TzExportField(TzExportFieldKind.AlwaysExportable)]
        templateFID = 1,
        [TzField("sessionIndex", TzFieldType.Integer1m)]
        sessionIndex = 2,
        [TzField("orderID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        orderID = 3,
        [TzField("controlID", TzFieldType.Integer1m)]
        controlID = 4,
        [TzField("controlValue", TzFieldType.String, 1, 128)]
        controlValue = 5,
        [TzField("actionID", TzFieldType.Integer1m)]
        actionID = 6,
    }

    /// <summary>
    /// Contains containst for filter names of template record fournier table
    /// </summary>
    [TzSetupTable(TzTable.TemplateRecord, true)]
    public enum TzTemplateRecordFrnFilter
    {
        /// <summary>
        /// Each TzReference takes a name string, the local column templateFID and a column of
        /// TzTemplateFilter; here that column is TzTemplateFilter.clientFID.
        /// </summary>
        [TzReference("clientFID", TzTemplateRecordFilter.templateFID, TzTemplateFilter.clientFID)]
        clientFID = 0,
        /// <summary>
        /// The name string and the member both read tempalteTypeFID, while the referenced column is
        /// TzTemplateFilter.transactionTypeFID.
        /// </summary>
        [TzReference("tempalteTypeFID", TzTemplateRecordFilter.templateFID, TzTemplateFilter.transactionTypeFID)]
        tempalteTypeFID = 1,
    }

    /// <summary>
    /// Delegate for IxtaVik.TzTemplateSettingsEventHandler
    /// </summary>
    public delegate void TzTemplateSettingsEventHandler(object sender, TzTemplateSettingsEventArgs args);
}
