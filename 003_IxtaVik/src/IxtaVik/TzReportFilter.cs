namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] Report.Filter
  /// </remarks>
  [TzSetupTable(TzTable.Report)]
  public enum TzReportFilter
  {
    /// <summary>
    /// Report unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] Report.reportID
    /// </remarks>
    [TzField("reportID", TzFieldType.Integer1m)]
    [TzJoin(TzReportBodyFilter.reportFID)]
    reportID,

    /// <summary>
    /// Link to client.
    /// </summary>
    /// <remarks>
    /// [tz] Report.clientFID
    /// </remarks>
    [TzField("clientFID", TzFieldType.Integer1m)]
    [TzJoin(TzClientFilter.clientID)]
    clientFID,

    /// <summary>
    /// Link to fiscalYear.
    /// </summary>
    /// <remarks>
    /// [tz] Report.fiscalYearFID
    /// </remarks>
    [TzField("fiscalYearFID", TzFieldType.Integer1m)]
    fiscalYearFID,

    /// <summary>
    /// Type of report.
    /// </summary>
    /// <remarks>
    /// [tz] Report.reportType
    /// </remarks>
    [TzField("reportType", TzFieldType.Integer1m)]
    [TzJoin(TzReportTypeFilter.reportTypeID, TzRemoveConstraint.Ignore)]
    reportType,
  }

  /// <summary>
  /// Enumerator for ReportBody view.
  /// </summary>
  /// <remarks>
  /// [tz] Report.FrnFilter
  /// </remarks>
  [TzSetupTable(TzTable.Report, true)]
  public enum TzReportFrnFilter
  {
    /// <remarks>
    /// [tz] Report.name
    /// </remarks>
    [TzReference("name", TzReportFilter.reportID, TzReportBodyFilter.name)]
    name,

    /// <remarks>
    /// [tz] Report.repLanguageFID
    /// </remarks>
    [TzReference("repLanguageFID", TzReportFilter.reportID, TzReportBodyFilter.repLanguageFID)]
    repLanguageFID,

    /// <remarks>
    /// [tz] Report.reportBodyFID
    /// </remarks>
    [TzReference("reportBodyFID", TzReportFilter.reportID, TzReportBodyFilter.reportBodyID)]
    reportBodyFID,

    /// <remarks>
    /// [tz] Report.reportBody
    /// </remarks>
    [TzReference("reportBody", TzReportFilter.reportID, TzReportBodyFilter.reportBody)]
    reportBody,

    /// <remarks>
    /// [tz] Report.isWithoutFrames
    /// </remarks>
    [TzReference("isWithoutFrames", TzReportFilter.reportID, TzReportBodyFilter.isWithoutFrames)]
    isWithoutFrames,

    /// <remarks>
    /// [tz] Report.isShowProperties
    /// </remarks>
    [TzReference("isShowProperties", TzReportFilter.reportID, TzReportBodyFilter.isShowProperties)]
    isShowProperties,
  }

  /// <summary>
  /// Enumerator for ReportFilter view.
  /// </summary>
  /// <remarks>
  /// [tz] ReportFilter.FrnFilter
  /// </remarks>
  [TzSetupTable(TzTable.ReportFilter, true)]
  public enum TzReportFilterFrnFilter
  {
    /// <remarks>
    /// [tz] ReportFilter.clientFID
    /// </remarks>
    [TzReference("clientFID", TzReportFilterFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
    clientFID,

    /// <remarks>
    /// [tz] ReportFilter.reportType
    /// </remarks>
    [TzReference("reportType", TzReportFilterFilter.reportFID, TzReportFilter.reportType)]
    reportType,

    /// <remarks>
    /// [tz] ReportFilter.repLanguageFID
    /// </remarks>
    [TzReference("repLanguageFID", TzReportFilterFilter.reportFID, TzReportFrnFilter.repLanguageFID)]
    repLanguageFID,
  }
}
