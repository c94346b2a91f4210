namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderMessage.Filter
  /// </remarks>
  [TzSetupTable(TzTable.ReminderMessage)]
  public enum TzReminderMessageFilter
  {
    /// <summary>
    /// ReminderMessage unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.reminderMessageID
    /// </remarks>
    [TzField("reminderMessageID", TzFieldType.Guid)]
    [TzDescription("ReminderMessage unique identifier", TzRequieredState.requiered)]
    reminderMessageID,

    /// <summary>
    /// Link to language message is written in.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.languageFID
    /// </remarks>
    [TzField("languageFID", TzFieldType.Integer1m)]
    [TzDescription("Link to language message is written in", TzRequieredState.requiered)]
    [TzJoin(TzLanguageFilter.languageID, TzReminderMessageTitleFilter.languageFID)]
    [TzCoincedenceField]
    languageFID,

    /// <summary>
    /// Link to reminderFee.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.reminderFeeFID
    /// </remarks>
    [TzField("reminderFeeFID", TzFieldType.Integer1m)]
    [TzDescription("Link to reminderFee", TzRequieredState.requiered)]
    [TzJoin(TzReminderFeeFilter.reminderFeeID)]
    [TzCoincedenceField]
    reminderFeeFID,

    /// <summary>
    /// Reminder header.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.header
    /// </remarks>
    [TzField("header", TzFieldType.StringNoTrim)]
    [TzDescription("Reminder header", TzRequieredState.optional)]
    [TzDefaultField]
    [TzLocalization(510137, "header")]
    header,

    /// <summary>
    /// Reminder body.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.body
    /// </remarks>
    [TzField("body", TzFieldType.StringNoTrim)]
    [TzDescription("Reminder body", TzRequieredState.optional)]
    [TzDefaultField]
    body,

    /// <summary>
    /// Reminder footer.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.footer
    /// </remarks>
    [TzField("footer", TzFieldType.StringNoTrim)]
    [TzDescription("Reminder footer", TzRequieredState.optional)]
    [TzDefaultField]
    footer,

    /// <summary>
    /// Reminder salutation.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.salutation
    /// </remarks>
    [TzField("salutation", TzFieldType.StringNoTrim)]
    [TzDescription("Reminder salutation", TzRequieredState.optional)]
    [TzDefaultField]
    salutation,
  }

  /// <summary>
  /// Enumerator for ReminderData view belongs to ReminderMessage.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderMessage.FrnFilter
  /// </remarks>
  [TzSetupTable(TzTable.ReminderMessage, true)]
  public enum TzReminderMessageFrnFilter
  {
    /// <summary>
    /// Link to client.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.clientFID
    /// </remarks>
    [TzReference("clientFID", TzReminderMessageFilter.languageFID, TzLanguageFilter.clientFID)]
    clientFID,

    /// <summary>
    /// Level of linked fee.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.reminderLevel
    /// </remarks>
    [TzReference("reminderLevel", TzReminderMessageFilter.reminderFeeFID, TzReminderFeeFilter.dayorder)]
    [TzDefaultField]
    [TzValidationField]
    [TzDescription("Level of linked fee", TzRequieredState.optional)]
    reminderLevel,

    /// <summary>
    /// Code of linked language.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.languageCode
    /// </remarks>
    [TzReference("languageCode", TzReminderMessageFilter.languageFID, TzLanguageFilter.code)]
    [TzDefaultField]
    [TzValidationField]
    [TzDescription("Code of linked language", TzRequieredState.optional)]
    languageCode,

    /// <summary>
    /// Title for sysInvoice column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.invoiceNum
    /// </remarks>
    [TzReference("invoiceNum", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.invoiceNum)]
    invoiceNum,

    /// <summary>
    /// Title for sysInvoiceDate column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.invoiceDate
    /// </remarks>
    [TzReference("invoiceDate", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.invoiceDate)]
    invoiceDate,

    /// <summary>
    /// Title for sysDueDate column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.dueDate
    /// </remarks>
    [TzReference("dueDate", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.dueDate)]
    dueDate,

    /// <summary>
    /// Title for sysText column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.text
    /// </remarks>
    [TzReference("text", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.text)]
    text,

    /// <summary>
    /// Title for sysCurrency column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.currency
    /// </remarks>
    [TzReference("currency", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.currency)]
    currency,

    /// <summary>
    /// Title for sysTotalAmount column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.totalAmount
    /// </remarks>
    [TzReference("totalAmount", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.totalAmount)]
    totalAmount,

    /// <summary>
    /// Title for sysBalance column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.balance
    /// </remarks>
    [TzReference("balance", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.balance)]
    balance,

    /// <summary>
    /// Title for sysCurrentReminderLevel column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.currentReminderLevel
    /// </remarks>
    [TzReference("currentReminderLevel", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.currentReminderLevel)]
    currentReminderLevel,

    /// <summary>
    /// Title for sysCustomerNum column in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.customerNum
    /// </remarks>
    [TzReference("customerNum", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.customerNum)]
    customerNum,

    /// <summary>
    /// Title for total line field in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.totalLine
    /// </remarks>
    [TzReference("totalLine", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.totalLine)]
    totalLine,

    /// <summary>
    /// Title for invoice free umber field in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.invoiceFreeNum
    /// </remarks>
    [TzReference("invoiceFreeNum", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.invoiceFreeNum)]
    invoiceFreeNum,

    /// <summary>
    /// Title for payment considered until field in reminder reports.
    /// </summary>
    /// <remarks>
    /// [tz] ReminderMessage.paymentConsUntil
    /// </remarks>
    [TzReference("paymentConsUntil", "IsNull(<?>, '')", TzReminderMessageFilter.languageFID, TzReminderMessageTitleFilter.paymentConsUntil)]
    paymentConsUntil,
  }
}
