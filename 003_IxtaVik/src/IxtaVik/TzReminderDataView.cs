namespace IxtaVik
{
  /// <summary>
  /// Data view ReminderData.
  /// </summary>
  /// <remarks>
  /// [tz] ReminderData.DataView
  /// </remarks>
  public enum TzReminderDataView
  {
    /// <summary>
    /// Looks for reminderID  in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.reminderID
    /// </remarks>
    [TzSelectField(true)]
    [TzItem(TzReminderFilter.reminderID)]
    reminderID,

    /// <summary>
    /// Looks for partyNum in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyNum
    /// </remarks>
    [TzSelectField(true, 0)]
    [TzItem(TzReminderFrnFilter.partyNum)]
    [TzOrderField(TzReminderDataView.currencyCode)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    partyNum,

    /// <summary>
    /// Looks for partyShortName in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyShortName
    /// </remarks>
    [TzTextCriteria(TzFilterDependentType.Client)]
    [TzItem(TzReminderFrnFilter.partyShortName)]
    [TzSelectField(true, 1)]
    [TzOrderField(TzReminderDataView.currencyCode)]
    partyShortName,

    /// <summary>
    /// Looks for reminderDate in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.reminderDate
    /// </remarks>
    [TzOrderField(true)]
    [TzSelectField(true, 3)]
    [TzItem(TzReminderFilter.reminderDate)]
    [TzDateTimeJockerCriteriaAttribute]
    reminderDate,

    /// <summary>
    /// Looks for reminderLevel in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.reminderLevel
    /// </remarks>
    [TzSelectField(true, 4)]
    [TzItem(TzReminderFilter.reminderLevel)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    reminderLevel,

    /// <summary>
    /// Looks for isPrinted in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.isPrinted
    /// </remarks>
    [TzSelectField(true, 5)]
    [TzItem(TzReminderFilter.isPrinted)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    isPrinted,

    /// <summary>
    /// Looks for currencyCode in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.currencyCode
    /// </remarks>
    [TzSelectField(true, 2)]
    [TzItem(TzReminderFrnFilter.currencyCode)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    currencyCode,

    /// <summary>
    /// Looks for freePartyNum in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.freePartyNum
    /// </remarks>
    [TzSelectField(true)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzItem(TzReminderFrnFilter.freePartyNum)]
    freePartyNum,

    /// <summary>
    /// Looks for partyCountry in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyCountry
    /// </remarks>
    [TzSelectField(true)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzItem(TzReminderFrnFilter.partyCountry)]
    partyCountry,

    /// <summary>
    /// Looks for partyLine1 in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyLine1
    /// </remarks>
    [TzSelectField(true)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzItem(TzReminderFrnFilter.partyLine1)]
    partyLine1,

    /// <summary>
    /// Looks for partyLine2 in reminder table.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyLine2
    /// </remarks>
    [TzSelectField(true)]
    [TzOrderField]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzItem(TzReminderFrnFilter.partyLine2)]
    partyLine2,
  }
}
