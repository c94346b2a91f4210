namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderFee.Filter
  /// </remarks>
  [TzSetupTable(TzTable.ReminderFee)]
  public enum TzReminderFeeFilter
  {
    /// <summary>
    /// ReminderFee unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.reminderFeeID
    /// </remarks>
    [TzField("reminderFeeID", TzFieldType.Integer1m)]
    [TzDescription("ReminderFee unique identifier", TzRequieredState.requiered)]
    reminderFeeID,

    /// <summary>
    /// Link to client.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.clientFID
    /// </remarks>
    [TzField("clientFID", TzFieldType.Integer1m)]
    [TzDescription("Link to client", TzRequieredState.requiered)]
    [TzJoin(TzClientFilter.clientID)]
    [TzCoincedenceField]
    clientFID,

    /// <summary>
    /// Reminder level.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.dayorder
    /// </remarks>
    [TzField("dayorder", TzFieldType.Integer0)]
    [TzDescription("Reminder level", TzRequieredState.requiered)]
    [TzCoincedenceField]
    dayorder,

    /// <summary>
    /// Count of days before following reminder will run.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.days
    /// </remarks>
    [TzField("days", TzFieldType.Integer0)]
    [TzDescription("Count of days before following reminder will run", TzRequieredState.requiered)]
    days,

    /// <summary>
    /// Fee of reminder (reserved).
    /// </summary>
    /// <remarks>
    /// [tz] ReminderFee.fee
    /// </remarks>
    [TzField("fee", TzFieldType.Decimal0)]
    [TzDescription("Fee of reminder (reserved)", TzRequieredState.optional)]
    fee,
  }
}
