namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] RepLanguage.Filter
  /// </remarks>
  [TzSetupTable(TzTable.RepLanguage)]
  public enum TzRepLanguageFilter
  {
    /// <summary>
    /// Report language unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] RepLanguage.repLanguageID
    /// </remarks>
    [TzField("repLanguageID", TzFieldType.Integer1m)]
    repLanguageID,

    /// <summary>
    /// ISO 639-1 language code.
    /// </summary>
    /// <remarks>
    /// [tz] RepLanguage.code
    /// </remarks>
    [TzField("code", TzFieldType.String, 1, 10)]
    [TzCoincedenceField]
    code,

    /// <summary>
    /// Short name of language used in gui.
    /// </summary>
    /// <remarks>
    /// [tz] RepLanguage.name
    /// </remarks>
    [TzField("name", TzFieldType.String, 1, 32)]
    [TzCoincedenceField]
    name,

    /// <summary>
    /// Show if this record is editable (false) by user or not (true).
    /// </summary>
    /// <remarks>
    /// [tz] RepLanguage.isSystem
    /// </remarks>
    [TzField("isSystem", TzFieldType.False)]
    isSystem,

    /// <remarks>
    /// [tz] RepLanguage.reportTreeConfig
    /// </remarks>
    [TzField("reportTreeConfig", TzFieldType.String)]
    reportTreeConfig,

    /// <summary>
    /// Version of language.
    /// </summary>
    /// <remarks>
    /// [tz] RepLanguage.version
    /// </remarks>
    [TzField("version", TzFieldType.Version, 1, 128)]
    version,
  }
}
