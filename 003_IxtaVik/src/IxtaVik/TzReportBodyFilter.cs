namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] ReportBody.Filter
  /// </remarks>
  [TzSetupTable(TzTable.ReportBody)]
  public enum TzReportBodyFilter
  {
    /// <summary>
    /// ReportBody unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] ReportBody.reportBodyID
    /// </remarks>
    [TzField("reportBodyID", TzFieldType.Integer1m)]
    reportBodyID,

    /// <summary>
    /// Link to report.
    /// </summary>
    /// <remarks>
    /// [tz] ReportBody.reportFID
    /// </remarks>
    [TzField("reportFID", TzFieldType.Integer1m)]
    [TzJoin(TzReportFilter.reportID)]
    reportFID,

    /// <summary>
    /// Link to report language.
    /// </summary>
    /// <remarks>
    /// [tz] ReportBody.repLanguageFID
    /// </remarks>
    [TzField("repLanguageFID", TzFieldType.Integer1m)]
    [TzJoin(TzRepLanguageFilter.repLanguageID)]
    repLanguageFID,

    /// <summary>
    /// Name of ReportBody.
    /// </summary>
    /// <remarks>
    /// [tz] ReportBody.name
    /// </remarks>
    [TzField("name", TzFieldType.String, 1, 64)]
    [TzLocalization(94505, "name")]
    name,

    /// <summary>
    /// The report body with static and dynamic content.
    /// </summary>
    /// <remarks>
    /// [tz] ReportBody.reportBody
    /// </remarks>
    [TzField("reportBody", TzFieldType.Array)]
    reportBody,

    /// <summary>
    /// Is it a report without fields.
    /// </summary>
    /// <remarks>
    /// [tz] ReportBody.isWithoutFrames
    /// </remarks>
    [TzField("isWithoutFrames", TzFieldType.False)]
    isWithoutFrames,

    /// <summary>
    /// Show properties dialog before creation.
    /// </summary>
    /// <remarks>
    /// [tz] ReportBody.isShowProperties
    /// </remarks>
    [TzField("isShowProperties", TzFieldType.False)]
    isShowProperties,
  }

  /// <summary>
  /// Enumerator for ReportBody view.
  /// </summary>
  /// <remarks>
  /// [tz] ReportBody.FrnFilter
  /// </remarks>
  [TzSetupTable(TzTable.ReportBody, true)]
  public enum TzReportBodyFrnFilter
  {
    /// <remarks>
    /// [tz] ReportBody.reportType
    /// </remarks>
    [TzReference("reportType", TzReportBodyFilter.reportFID, TzReportFilter.reportType)]
    reportType,

    /// <remarks>
    /// [tz] ReportBody.clientFID
    /// </remarks>
    [TzReference("clientFID", TzReportBodyFilter.reportFID, TzReportFilter.clientFID)]
    clientFID,

    /// <remarks>
    /// [tz] ReportBody.fiscalYearFID
    /// </remarks>
    [TzReference("fiscalYearFID", TzReportBodyFilter.reportFID, TzReportFilter.fiscalYearFID)]
    fiscalYearFID,
  }
}
