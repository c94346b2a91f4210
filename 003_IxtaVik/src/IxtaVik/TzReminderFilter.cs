namespace IxtaVik
{
  /// <summary>
  /// Filter enumerator.
  /// </summary>
  /// <remarks>
  /// [tz] Reminder.Filter
  /// </remarks>
  [TzSetupTable(TzTable.Reminder)]
  public enum TzReminderFilter
  {
    /// <summary>
    /// Reminder unique identifier.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.reminderID
    /// </remarks>
    [TzField("reminderID", TzFieldType.Guid)]
    [TzDescription("Reminder unique identifier", TzRequieredState.requiered)]
    reminderID,

    /// <summary>
    /// Link to party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyFID
    /// </remarks>
    [TzField("partyFID", TzFieldType.Integer1m)]
    [TzDescription("Link to party", TzRequieredState.requiered)]
    [TzJoin(TzPartyFilter.partyID)]
    [TzCoincedenceField]
    partyFID,

    /// <summary>
    /// Reminder level.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.reminderLevel
    /// </remarks>
    [TzField("reminderLevel", TzFieldType.Integer0)]
    [TzDescription("Reminder level", TzRequieredState.requiered)]
    [TzLocalization(510136, "level")]
    reminderLevel,

    /// <summary>
    /// Shows was reminder printed (true = 1).
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.isPrinted
    /// </remarks>
    [TzField("isPrinted", TzFieldType.False)]
    [TzDescription("Shows was reminder printed (true = 1)", TzRequieredState.optional)]
    isPrinted,

    /// <summary>
    /// Date of reminder.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.reminderDate
    /// </remarks>
    [TzField("reminderDate", TzFieldType.Date)]
    [TzDescription("Date of reminder", TzRequieredState.requiered)]
    [TzCoincedenceField]
    reminderDate,

    /// <summary>
    /// Date due when reminder was proposed.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.valueDate
    /// </remarks>
    [TzField("valueDate", TzFieldType.Date)]
    [TzDescription("Date due when reminder was proposed", TzRequieredState.requiered)]
    valueDate,

    /// <summary>
    /// Link to currency.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.currencyFID
    /// </remarks>
    [TzField("currencyFID", TzFieldType.Integer1m)]
    [TzDescription("Link to currency", TzRequieredState.requiered)]
    [TzJoin(TzCurrencyFilter.currencyID)]
    [TzCoincedenceField]
    currencyFID,

    /// <summary>
    /// Payment considered until.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.consideredDate
    /// </remarks>
    [TzField("consideredDate", TzFieldType.Date)]
    [TzDescription("Payment considered until", TzRequieredState.requiered)]
    consideredDate,

    /// <summary>
    /// Date of last reminder modifying.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.modifyDate
    /// </remarks>
    [TzField("modifyDate", TzFieldType.DateTime)]
    [TzDescription("Date of last reminder modifying", TzRequieredState.optional)]
    modifyDate,

    /// <summary>
    /// Link to user which edit reminder last time.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.userFID
    /// </remarks>
    [TzField("userFID", TzFieldType.Integer1m)]
    [TzDescription("Link to user which edit reminder last time", TzRequieredState.optional)]
    [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
    userFID,
  }

  /// <summary>
  /// Enumerator for ReminderData view belongs to Reminder.
  /// </summary>
  /// <remarks>
  /// [tz] Reminder.FrnFilter
  /// </remarks>
  [TzSetupTable(TzTable.Reminder, true)]
  public enum TzReminderFrnFilter
  {
    /// <summary>
    /// Number of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyNum
    /// </remarks>
    [TzReference("partyNum", TzReminderFilter.partyFID, TzPartyFilter.partyNum)]
    [TzDescription("Number of linked party", TzRequieredState.optional)]
    [TzValidationField]
    [TzLocalization(26800, "Party#")]
    partyNum,

    /// <summary>
    /// Short name of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyShortName
    /// </remarks>
    [TzReference("partyShortName", TzReminderFilter.partyFID, TzPartyFilter.shortName)]
    partyShortName,

    /// <summary>
    /// Name of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyName
    /// </remarks>
    [TzReference("partyName", TzReminderFilter.partyFID, TzPartyFilter.name)]
    partyName,

    /// <summary>
    /// First line of address of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyAddress1
    /// </remarks>
    [TzReference("partyAddress1", TzReminderFilter.partyFID, TzPartyFilter.address1)]
    partyAddress1,

    /// <summary>
    /// Second line of address of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyAddress2
    /// </remarks>
    [TzReference("partyAddress2", TzReminderFilter.partyFID, TzPartyFilter.address2)]
    partyAddress2,

    /// <summary>
    /// Third line of address of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyZIP
    /// </remarks>
    [TzReference("partyZIP", TzReminderFilter.partyFID, TzPartyFilter.zip)]
    partyZIP,

    /// <summary>
    /// Fourth line of address of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyCity
    /// </remarks>
    [TzReference("partyCity", TzReminderFilter.partyFID, TzPartyFilter.city)]
    partyCity,

    /// <summary>
    /// Telefax of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyFax
    /// </remarks>
    [TzReference("partyFax", TzReminderFilter.partyFID, TzPartyFilter.telefax)]
    partyFax,

    /// <summary>
    /// Email of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyEmail
    /// </remarks>
    [TzReference("partyEmail", TzReminderFilter.partyFID, TzPartyFilter.email)]
    partyEmail,

    /// <summary>
    /// Link to language of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.languageFID
    /// </remarks>
    [TzReference("languageFID", TzReminderFilter.partyFID, TzPartyFilter.languageFID)]
    languageFID,

    /// <summary>
    /// Link to client of linked party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.clientFID
    /// </remarks>
    [TzReference("clientFID", TzReminderFilter.partyFID, TzPartyFilter.clientFID)]
    clientFID,

    /// <summary>
    /// Salutation, if empty party salutation will be used.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.salutation
    /// </remarks>
    [TzField("salutation", TzFieldType.String, TzCriteriaFilter.reminderSalutation)]
    salutation,

    /// <summary>
    /// Code of linked currency.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.currencyCode
    /// </remarks>
    [TzReference("currencyCode", TzReminderFilter.currencyFID, TzCurrencyFilter.isoCode)]
    [TzDescription("Code of linked currency", TzRequieredState.optional)]
    [TzValidationField]
    currencyCode,

    /// <summary>
    /// Code of linked language.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.languageCode
    /// </remarks>
    [TzReference("partyLanguageCode", TzReminderFilter.partyFID, TzPartyFrnFilter.language)]
    partyLanguageCode,

    /// <summary>
    /// Name of linked user.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.userName
    /// </remarks>
    [TzReference("userName", TzReminderFilter.userFID, TzUserAccountFilter.name)]
    [TzValidationField]
    [TzDescription("Name of linked user", TzRequieredState.optional)]
    userName,

    /// <summary>
    /// Number of linked free party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.freePartyNum
    /// </remarks>
    [TzReference("freePartyNum", TzReminderFilter.partyFID, TzPartyFilter.freePartyNum)]
    [TzLocalization(26840, "Free party#")]
    freePartyNum,

    /// <summary>
    /// Code of party's country.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyCountry
    /// </remarks>
    [TzReference("partyCountry", TzReminderFilter.partyFID, TzPartyFrnFilter.country)]
    partyCountry,

    /// <summary>
    /// First line of address of party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyLine1
    /// </remarks>
    [TzReference("partyLine1", TzReminderFilter.partyFID, TzPartyFilter.line1)]
    partyLine1,

    /// <summary>
    /// Second line of address of party.
    /// </summary>
    /// <remarks>
    /// [tz] Reminder.partyLine2
    /// </remarks>
    [TzReference("partyLine2", TzReminderFilter.partyFID, TzPartyFilter.line2)]
    partyLine2,
  }
}
