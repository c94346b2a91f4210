namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderMessageTitle.Filter
  /// </remarks>
  [TzSetupTable(TzTable.ReminderMessageTitle)]
  public enum TzReminderMessageTitleFilter
  {
    /// <summary>
    /// ReminderMessageTitle unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.reminderMessageTitleID
    /// </remarks>
    [TzField("reminderMessageTitleID", TzFieldType.Guid)]
    [TzDescription("ReminderMessageTitle unique identifier", TzRequieredState.requiered)]
    reminderMessageTitleID,

    /// <summary>
    /// Link to language titles are written in.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.languageFID
    /// </remarks>
    [TzField("languageFID", TzFieldType.Integer1m)]
    [TzDescription("Link to language titles are written in", TzRequieredState.requiered)]
    [TzJoin(TzLanguageFilter.languageID)]
    [TzCoincedenceField]
    languageFID,

    /// <summary>
    /// Title for invoice number column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.invoiceNum
    /// </remarks>
    [TzField("invoiceNum", TzFieldType.String, 0, 64)]
    [TzDescription("Title for invoice number column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    invoiceNum,

    /// <summary>
    /// Title for invoice date column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.invoiceDate
    /// </remarks>
    [TzField("invoiceDate", TzFieldType.String, 0, 64)]
    [TzDescription("Title for invoice date column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    invoiceDate,

    /// <summary>
    /// Title for due date column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.dueDate
    /// </remarks>
    [TzField("dueDate", TzFieldType.String, 0, 64)]
    [TzDescription("Title for due date column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    dueDate,

    /// <summary>
    /// Title for text column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.text
    /// </remarks>
    [TzField("text", TzFieldType.String, 0, 64)]
    [TzDescription("Title for text column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    text,

    /// <summary>
    /// Title for currency column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.currency
    /// </remarks>
    [TzField("currency", TzFieldType.String, 0, 64)]
    [TzDescription("Title for currency column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    currency,

    /// <summary>
    /// Title for invoice total amount column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.totalAmount
    /// </remarks>
    [TzField("totalAmount", TzFieldType.String, 0, 64)]
    [TzDescription("Title for invoice total amount column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    totalAmount,

    /// <summary>
    /// Title for invoice open balance column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.balance
    /// </remarks>
    [TzField("balance", TzFieldType.String, 0, 64)]
    [TzDescription("Title for invoice open balance column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    balance,

    /// <summary>
    /// Title for current invoice reminder level column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.currentReminderLevel
    /// </remarks>
    [TzField("currentReminderLevel", TzFieldType.String, 0, 64)]
    [TzDescription("Title for current invoice reminder level column in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    currentReminderLevel,

    /// <summary>
    /// Title for total line field in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.totalLine
    /// </remarks>
    [TzField("totalLine", TzFieldType.String, 0, 64)]
    [TzDescription("Title for total line field in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    totalLine,

    /// <summary>
    /// Title for customer number field in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.customerNum
    /// </remarks>
    [TzField("customerNum", TzFieldType.String, 0, 64)]
    [TzDescription("Title for customer number field in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    customerNum,

    /// <summary>
    /// Title for invoice free umber field in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.invoiceFreeNum
    /// </remarks>
    [TzField("invoiceFreeNum", TzFieldType.String, 0, 64)]
    [TzDescription("Title for invoice free umber field in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    invoiceFreeNum,

    /// <summary>
    /// Title for payment considered until field in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.paymentConsUntil
    /// </remarks>
    [TzField("paymentConsUntil", TzFieldType.String, 0, 64)]
    [TzDescription("Title for payment considered until field in reminder reports", TzRequieredState.optional)]
    [TzDefaultField]
    paymentConsUntil,
  }

  /// <summary>
  /// Enumerator for ReminderData view.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderMessageTitle.FrnFilter
  /// </remarks>
  [TzSetupTable(TzTable.ReminderMessageTitle, true)]
  public enum TzReminderMessageTitleFrnFilter
  {
    /// <summary>
    /// Code of linked language.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.languageCode
    /// </remarks>
    [TzReference("languageCode", TzReminderMessageTitleFilter.languageFID, TzLanguageFilter.code)]
    [TzLocalization(7000, "language")]
    [TzDefaultField]
    languageCode,

    /// <summary>
    /// Link to client.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessageTitle.clientFID
    /// </remarks>
    [TzReference("clientFID", TzReminderMessageTitleFilter.languageFID, TzLanguageFilter.clientFID)]
    clientFID,
  }

}
