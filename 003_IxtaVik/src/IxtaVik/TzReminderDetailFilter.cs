namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderDetail.Filter
  /// </remarks>
  [TzSetupTable(TzTable.ReminderDetail)]
  public enum TzReminderDetailFilter
  {
    /// <summary>
    /// ReminderDetail unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderDetail.reminderDetailID
    /// </remarks>
    [TzField("reminderDetailID", TzFieldType.Guid)]
    [TzDescription("ReminderDetail unique identifier", TzRequieredState.requiered)]
    reminderDetailID,

    /// <summary>
    /// Link to reminder.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderDetail.reminderFID
    /// </remarks>
    [TzField("reminderFID", TzFieldType.Guid)]
    [TzDescription("Link to reminder", TzRequieredState.requiered)]
    [TzJoin(TzReminderFilter.reminderID, TzRemoveConstraint.Auto)]
    [TzExportField(TzExportFieldKind.AlwaysExportable)]
    [TzCoincedenceField]
    reminderFID,

    /// <summary>
    /// Link to invoice.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderDetail.invoiceFID
    /// </remarks>
    [TzField("invoiceFID", TzFieldType.Guid)]
    [TzDescription("Link to invoice", TzRequieredState.requiered)]
    [TzJoin(TzInvoiceFilter.invoiceID)]
    [TzCoincedenceField]
    invoiceFID,
  }

  /// <summary>
  /// Enumerator for ReminderData view belongs to ReminderDetail.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderDetail.FrnFilter
  /// </remarks>
  [TzSetupTable(TzTable.ReminderDetail, true)]
  public enum TzReminderDetailFrnFilter
  {
    /// <summary>
    /// Link to client.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderDetail.clientFID
    /// </remarks>
    [TzReference("clientFID", TzReminderDetailFilter.invoiceFID, TzInvoiceFilter.clientFID)]
    clientFID,

    /// <summary>
    /// Date of reminder.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderDetail.reminderDate
    /// </remarks>
    [TzReference("reminderDate", TzReminderDetailFilter.reminderFID, TzReminderFilter.reminderDate)]
    reminderDate,
  }
}
