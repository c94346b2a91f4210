namespace IxtaVik
{
  /// <summary>
  /// Data view ReminderFeeData.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderFeeData.DataView
  /// </remarks>
  public enum TzReminderFeeDataView
  {
    /// <summary>
    /// Looks for reminderFeeID in reminderFee table.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.reminderFeeID
    /// </remarks>
    [TzSelectField(true)]
    [TzItem(TzReminderFeeFilter.reminderFeeID)]
    reminderFeeID,

    /// <summary>
    /// Looks for clientFID in reminderFee table.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.clientFID
    /// </remarks>
    [TzItem(TzReminderFeeFilter.clientFID)]
    clientFID,

    /// <summary>
    /// Looks for dayorder in reminderFee table.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.dayorder
    /// </remarks>
    [TzSelectField(true, 0)]
    [TzItem(TzReminderFeeFilter.dayorder)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    dayorder,

    /// <summary>
    /// Looks for days in reminderFee table.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.days
    /// </remarks>
    [TzSelectField(true, 1)]
    [TzItem(TzReminderFeeFilter.days)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    days,
  }
}
