namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] ReportString.Filter
  /// </remarks>
  [TzSetupTable(TzTable.ReportString)]
  public enum TzReportStringFilter
  {
    /// <remarks>
    /// [tz] ReportString.reportStringID
    /// </remarks>
    [TzField("reportStringID", TzFieldType.Integer0)]
    reportStringID,

    /// <remarks>
    /// [tz] ReportString.repLanguageID
    /// </remarks>
    [TzField("repLanguageID", TzFieldType.Integer1m)]
    [TzJoin(TzRepLanguageFilter.repLanguageID, TzRemoveConstraint.Auto)]
    repLanguageID,

    /// <remarks>
    /// [tz] ReportString.reportFID
    /// </remarks>
    [TzField("reportFID", TzFieldType.Integer1m)]
    [TzJoin(TzReportFilter.reportID, TzRemoveConstraint.Auto)]
    reportFID,

    /// <remarks>
    /// [tz] ReportString.stringName
    /// </remarks>
    [TzField("stringName", TzFieldType.String, 1, 128)]
    stringName,

    /// <remarks>
    /// [tz] ReportString.stringValue
    /// </remarks>
    [TzField("stringValue", TzFieldType.String)]
    stringValue,
  }
}
