namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] ReportFilter.Filter
  /// </remarks>
  [TzSetupTable(TzTable.ReportFilter)]
  public enum TzReportFilterFilter
  {
    /// <summary>
    /// ReportFilter unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] ReportFilter.reportFilterID
    /// </remarks>
    [TzField("reportFilterID", TzFieldType.Integer1m)]
    reportFilterID,

    /// <summary>
    /// Link to report.
    /// </summary>
    /// <remarks>
    /// [tz] ReportFilter.reportFID
    /// </remarks>
    [TzField("reportFID", TzFieldType.Integer1m)]
    [TzJoin(TzReportFilter.reportID)]
    reportFID,

    /// <summary>
    /// Link to fiscalYear.
    /// </summary>
    /// <remarks>
    /// [tz] ReportFilter.fiscalYearFID
    /// </remarks>
    [TzField("fiscalYearFID", TzFieldType.Integer1m)]
    [TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto)]
    fiscalYearFID,

    /// <remarks>
    /// [tz] ReportFilter.filterBody
    /// </remarks>
    [TzField("filterBody", TzFieldType.Array)]
    filterBody,
  }
}
