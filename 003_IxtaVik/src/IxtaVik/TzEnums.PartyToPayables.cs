/*
 * Declares attribute-tagged enums that describe party, pay-method, pay-term, pay-term-detail and
 * pay-type tables, plus three data views over pay terms, pay types and payables invoices. Each
 * table has a pair of enums. The first pair member is tagged TzSetupTable(table) and lists the
 * table's columns through TzField. The second is tagged TzSetupTable(table, true) and lists values
 * reached through TzReference(name, local key, remote field) or computed TzField entries tied to
 * TzCriteriaFilter values. The DataView enums carry no table tag; each member names a column of a
 * filter enum through TzItem and adds order, criteria and selection settings.
 */
namespace IxtaVik {
  #region TzPartyFilter

  /// <summary>
  /// TzPartyFilter lists the party columns, numbered 0 to 22 without gaps. Each TzField name string
  /// matches the member name, so a rename must change both the identifier and the string.
  /// </summary>
  [TzSetupTable(TzTable.Party)]
  public enum TzPartyFilter {
    /// <summary>
    /// partyID is the key that the creditor, debtor and person filters point back to through their
    /// partyFID, all listed in one TzJoin. TzPayMethodFilter.partyFID and most references in
    /// TzPartyFrnFilter also start from this member.
    /// </summary>
    [TzField("partyID", TzFieldType.Integer1m)]
    [TzDescription("Party unique identifier", TzRequieredState.requiered)]
    [TzJoin(TzCreditorFilter.partyFID, TzDebtorFilter.partyFID,
      TzPersonFilter.partyFID)]
    partyID = 0,
    /// <summary>
    /// clientFID, partyNum and freePartyNum are the three coincidence fields in this enum. The
    /// marker sits on the client link and the two party numbers, not on names or contact data.
    /// </summary>
    [TzField("clientFID", TzFieldType.Integer1m)]
    [TzDescription("Link to client", TzRequieredState.requiered)]
    [TzJoin(TzClientFilter.clientID)]
    [TzCoincedenceField]
    clientFID = 1,
    [TzField("languageFID", TzFieldType.Integer1m)]
    [TzDescription("Link to language", TzRequieredState.requiered)]
    [TzJoin(TzLanguageFilter.languageID)]
    languageFID = 2,
    [TzField("countryFID", TzFieldType.Integer1m)]
    [TzDescription("Link to country", TzRequieredState.requiered)]
    [TzJoin(TzCountryFilter.countryID)]
    countryFID = 3,
    /// <summary>
    /// The description says the server assigns partyNum and that it is unique within a client.
    /// TzPayMethodFrnFilter.partyNum carries the same localization id 26800 and default text.
    /// </summary>
    [TzField("partyNum", TzFieldType.Integer1m)]
    [TzLocalizationAttribute(26800, "Party#")]
    [TzDescription("Party number (handled by server) unique within client", TzRequieredState.requiered)]
    [TzCoincedenceField]
    partyNum = 4,
    /// <summary>
    /// From here the string columns carry two numbers after the type. Required columns such as
    /// shortName and name start with 1, and the optional ones that follow start with 0.
    /// </summary>
    [TzField("isPrivate", TzFieldType.False)]
    [TzDescription("Whether is private person or not (f.ex. company)", TzRequieredState.optional)]
    isPrivate = 5,
    [TzField("shortName", TzFieldType.String, 1, 22)]
    [TzDescription("Party short name", TzRequieredState.requiered)]
    shortName = 6,
    [TzField("name", TzFieldType.String, 1, 60)]
    [TzDescription("Party name", TzRequieredState.requiered)]
    name = 7,
    [TzField("zip", TzFieldType.String, 0, 22)]
    [TzDescription("Party zip", TzRequieredState.optional)]
    zip = 8,
    [TzField("city", TzFieldType.String, 0, 22)]
    [TzDescription("Party city", TzRequieredState.optional)]
    city = 9,
    [TzField("telephone", TzFieldType.String, 0, 24)]
    [TzDescription("Party telephone", TzRequieredState.optional)]
    telephone = 10,
    [TzField("telefax", TzFieldType.String, 0, 24)]
    [TzDescription("Party telefax", TzRequieredState.optional)]
    telefax = 11,
    [TzField("address1", TzFieldType.String, 0, 36)]
    [TzDescription("Party address line 1", TzRequieredState.optional)]
    address1 = 12,
    [TzField("address2", TzFieldType.String, 0, 36)]
    [TzDescription("Party address line 2", TzRequieredState.optional)]
    address2 = 13,
    [TzField("email", TzFieldType.String, 0, 60)]
    [TzDescription("Party email", TzRequieredState.optional)]
    email = 14,
    [TzField("web", TzFieldType.String, 0, 60)]
    [TzDescription("Party web link", TzRequieredState.optional)]
    web = 15,
    [TzField("remarks", TzFieldType.String, 0, 50)]
    [TzDescription("Remarks to party", TzRequieredState.optional)]
    remarks = 16,
    [TzField("addressBlock", TzFieldType.String, 0, 128)]
    [TzDescription("Address block", TzRequieredState.optional)]
    addressBlock = 17,
    [TzField("line1", TzFieldType.String, 0, 60)]
    [TzDescription("Name line 1", TzRequieredState.optional)]
    line1 = 18,
    [TzField("line2", TzFieldType.String, 0, 60)]
    [TzDescription("Name line 2", TzRequieredState.optional)]
    line2 = 19,
    /// <summary>
    /// Unlike partyNum, freePartyNum is user-defined according to its description, yet both are
    /// coincidence fields. Its localization id 26840 reappears on TzPayMethodFrnFilter.freePartyNum
    /// with a different default text.
    /// </summary>
    [TzField("freePartyNum", TzFieldType.String, 0, 64)]
    [TzLocalizationAttribute(26840, "Free#")]
    [TzDescription("Free number - defined by user", TzRequieredState.optional)]
    [TzCoincedenceField]
    freePartyNum = 20,
    /// <summary>
    /// userFID joins with TzRemoveConstraint.Resolve, while the partyFID and payTermFID parent
    /// links elsewhere in this file use TzRemoveConstraint.Auto. The other joins in this enum pass
    /// no constraint argument.
    /// </summary>
    [TzField("userFID", TzFieldType.Integer1m)]
    [TzDescription("Link to user which edit instance last time", TzRequieredState.optional)]
    [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
    userFID = 21,
    [TzField("modifyDate", TzFieldType.DateTime)]
    [TzDescription("Date of last instance modifying", TzRequieredState.optional)]
    modifyDate = 22
  }

  /// <summary>
  /// TzPartyFrnFilter uses the same table tag plus true and lists values reached from a party row
  /// rather than stored in it. For example, debtorAccountFID goes from TzPartyFilter.partyID to
  /// TzDebtorFilter.accountFID.
  /// </summary>
  [TzSetupTable(TzTable.Party, true)]
  public enum TzPartyFrnFilter {
    /// <summary>
    /// Members 0 to 8 and 13 read debtor and creditor fields off the same partyID key.
    /// ourCustomerNum exists only on the creditor side, and noReminders only on the debtor side.
    /// </summary>
    [TzReference("ourCustomerNum",
      TzPartyFilter.partyID, TzCreditorFilter.ourCustomerNum)]
    ourCustomerNum = 0,
    [TzReference("isInactivDebtor",
      TzPartyFilter.partyID, TzDebtorFilter.isInactiv)]
    isInactivDebtor = 1,
    [TzReference("isInactivCreditor",
      TzPartyFilter.partyID, TzCreditorFilter.isInactiv)]
    isInactivCreditor = 2,
    [TzReference("debtorAccountFID",
      TzPartyFilter.partyID, TzDebtorFilter.accountFID)]
    debtorAccountFID = 3,
    [TzReference("creditorAccountFID",
      TzPartyFilter.partyID, TzCreditorFilter.accountFID)]
    creditorAccountFID = 4,
    [TzReference("debtorPaymethodFID",
      TzPartyFilter.partyID, TzDebtorFilter.payMethodFID)]
    debtorPaymethodFID = 5,
    [TzReference("creditorPaymethodFID",
      TzPartyFilter.partyID, TzCreditorFilter.payMethodFID)]
    creditorPaymethodFID = 6,
    [TzReference("debtorPayTermFID",
      TzPartyFilter.partyID, TzDebtorFilter.payTermFID)]
    debtorPayTermFID = 7,
    [TzReference("creditorPayTermFID",
      TzPartyFilter.partyID, TzCreditorFilter.payTermFID)]
    creditorPayTermFID = 8,
    /// <summary>
    /// These four references point at members of TzDebtorFrnFilter and TzCreditorFrnFilter rather
    /// than at base filter columns. They are the first members in this enum marked
    /// TzValidationField.
    /// </summary>
    [TzReference("debtorPartyFreeNum",
      TzPartyFilter.partyID, TzDebtorFrnFilter.freePartyNum)]
    [TzValidationField] debtorPartyFreeNum = 9,
    [TzReference("debtorPartyNum",
      TzPartyFilter.partyID, TzDebtorFrnFilter.partyNum)]
    [TzValidationField] debtorPartyNum = 10,
    [TzReference("creditorPartyFreeNum",
      TzPartyFilter.partyID, TzCreditorFrnFilter.freePartyNum)]
    [TzValidationField] creditorPartyFreeNum = 11,
    [TzReference("creditorPartyNum",
      TzPartyFilter.partyID, TzCreditorFrnFilter.partyNum)]
    [TzValidationField] creditorPartyNum = 12,
    [TzReference("noReminders",
      TzPartyFilter.partyID, TzDebtorFilter.noReminders)]
    noReminders = 13,
    /// <summary>
    /// country and language switch the local key from partyID to countryFID and languageFID. Each
    /// resolves to the code column of the linked table.
    /// </summary>
    [TzReference("country",
      TzPartyFilter.countryFID, TzCountryFilter.code)]
    [TzValidationField] country = 14,
    [TzReference("language",
      TzPartyFilter.languageFID, TzLanguageFilter.code)]
    [TzValidationField] language = 15,
    /// <summary>
    /// userName is the only member of this enum with a TzDescription. It follows userFID to
    /// TzUserAccountFilter.name.
    /// </summary>
    [TzReference("userName", TzPartyFilter.userFID, TzUserAccountFilter.name)]
    [TzValidationField]
    [TzDescription("Name of linked user", TzRequieredState.optional)]
    userName = 16,
    /// <summary>
    /// From here on, members are TzField entries rather than references. Members 17 to 29 pass a
    /// TzCriteriaFilter value where base columns pass length numbers. The three isHave flags mirror
    /// the creditor, debtor and person joins on partyID.
    /// </summary>
    [TzField("isHaveDebtor", TzFieldType.False, TzCriteriaFilter.partyIsHaveDebtor)]
    isHaveDebtor = 17,
    [TzField("isHaveCreditor", TzFieldType.False, TzCriteriaFilter.partyIsHaveCreditor)]
    isHaveCreditor = 18,
    [TzField("isHavePerson", TzFieldType.False, TzCriteriaFilter.partyIsHavePerson)]
    isHavePerson = 19,
    /// <summary>
    /// Among the person fields, only personTitle and personSalutation carry TzValidationField.
    /// </summary>
    [TzField("personTitle", TzFieldType.String, TzCriteriaFilter.personTitle)]
    [TzValidationField]
    personTitle = 20,
    [TzField("personFirstName", TzFieldType.String, TzCriteriaFilter.personFirstName)]
    personFirstName = 21,
    [TzField("personMiddleName", TzFieldType.String, TzCriteriaFilter.personMiddleName)]
    personMiddleName = 22,
    [TzField("personLastName", TzFieldType.String, TzCriteriaFilter.personLastName)]
    personLastName = 23,
    [TzField("personTitleSuffix", TzFieldType.String, TzCriteriaFilter.personTitleSuffix)]
    personTitleSuffix = 24,
    [TzField("personJobTitle", TzFieldType.String, TzCriteriaFilter.personJobTitle)]
    personJobTitle = 25,
    [TzField("personTelephone", TzFieldType.String, TzCriteriaFilter.personTelephone)]
    personTelephone = 26,
    [TzField("personMobile", TzFieldType.String, TzCriteriaFilter.personMobile)]
    personMobile = 27,
    [TzField("personEmail", TzFieldType.String, TzCriteriaFilter.personEmail)]
    personEmail = 28,
    [TzField("personSalutation", TzFieldType.String, TzCriteriaFilter.personSalutation)]
    [TzValidationField]
    personSalutation = 29,
    /// <summary>
    /// The last four entries pass false as the third TzField argument and have neither a criteria
    /// filter nor a reference. error is the only one of them typed Integer0.
    /// </summary>
    [TzField("contraAccFID", TzFieldType.Integer1m, false)]
    contraAccFID = 30,
    [TzField("payMethodFID", TzFieldType.Integer1m, false)]
    payMethodFID = 31,
    [TzField("payTermFID", TzFieldType.Integer1m, false)]
    payTermFID = 32,
    [TzField("error", TzFieldType.Integer0, false)]
    error = 33
  } // TzPartyFrnFilter

  #endregion TzPartyFilter

  #region enum TzPartyTypeFilter
  /// <summary>
  /// TzPartyTypeFilter has no attributes. All is 0, Creditors 1 and Debtors 2, which reverses the 1
  /// = Debtor, 2 = Creditor numbering in TzPayMethodFilter.personRole's description. Values of the
  /// two are therefore not interchangeable by cast.
  /// </summary>
  public enum TzPartyTypeFilter {
    All = 0,
    Creditors = 1,
    Debtors = 2
  }
  #endregion enum TzPartyTypeFilter

  #region enum TzPayMethodFilter

  /// <summary>
  /// TzPayMethodFilter lists pay-method columns. It joins to party, pay type, account, bank and
  /// bank account, and every member from partyFID through accountNum is a coincidence field.
  /// </summary>
  [TzSetupTable(TzTable.PayMethod)]
  public enum TzPayMethodFilter {
    [TzField("payMethodID", TzFieldType.Integer1m)]
    [TzDescription("PayMethod unique identifier", TzRequieredState.requiered)]
    payMethodID = 0,
    /// <summary>
    /// The party link joins with TzRemoveConstraint.Auto, the same setting that
    /// TzPayTermDetailFilter.payTermFID uses toward its parent.
    /// </summary>
    [TzField("partyFID", TzFieldType.Integer1m)]
    [TzDescription("Link to party", TzRequieredState.requiered)]
    [TzJoin(TzPartyFilter.partyID, TzRemoveConstraint.Auto)]
    [TzCoincedenceField]
    partyFID = 1,
    /// <summary>
    /// payTypeFID is the only member in this file tagged TzPaytypePaymethodValidationInfo.
    /// </summary>
    [TzField("payTypeFID", TzFieldType.Integer1m)]
    [TzDescription("Link to payType", TzRequieredState.requiered)]
    [TzJoin(TzPayTypeFilter.payTypeID)]
    [TzPaytypePaymethodValidationInfo]
    [TzCoincedenceField]
    payTypeFID = 2,
    [TzField("accountFID", TzFieldType.Integer1m)]
    [TzDescription("Link to account", TzRequieredState.requiered)]
    [TzJoin(TzAccountFilter.accountID)]
    [TzCoincedenceField]
    accountFID = 3,
    /// <summary>
    /// bankFID is the only field in this file whose TzDescription uses TzRequieredState.both.
    /// </summary>
    [TzField("bankFID", TzFieldType.Integer1m)]
    [TzDescription("Link to bank", TzRequieredState.both)]
    [TzJoin(TzBankFilter.bankID)]
    [TzCoincedenceField]
    bankFID = 4,
    [TzField("bankAccountFID", TzFieldType.Integer1m)]
    [TzDescription("Link to Bank Account", TzRequieredState.requiered)]
    [TzJoin(TzBankAccountFilter.bankAccountID)]
    [TzCoincedenceField]
    bankAccountFID = 5,
    /// <summary>
    /// personRole is a plain number with no join. According to its description, 1 means Debtor and
    /// 2 means Creditor.
    /// </summary>
    [TzField("personRole", TzFieldType.Integer1m)]
    [TzDescription("Shows to which type of party paymenthod linked (1 = Debtor, 2 = Creditor)", TzRequieredState.requiered)]
    [TzCoincedenceField]
    personRole = 6,
    [TzField("accountNum", TzFieldType.String, 0, 36)]
    [TzDescription("PayMethod accountNum", TzRequieredState.optional)]
    [TzCoincedenceField]
    accountNum = 7,
    [TzField("name", TzFieldType.String, 1, 52)]
    [TzLocalizationAttribute(29500, "name")]
    [TzDescription("PayMethod name", TzRequieredState.optional)]
    name = 8,
    [TzField("payslipCode", TzFieldType.String, 0, 36)]
    [TzDescription("PayMethod Payslip Code", TzRequieredState.optional)]
    payslipCode = 9
  } // TzPayMethodFilter

  /// <summary>
  /// TzPayMethodFrnFilter groups its references by starting key. Members 0 to 4 go through partyFID
  /// into TzPartyFilter, 5 to 15 through accountFID, 16 to 22 through bankFID, and 23 to 24 through
  /// bankAccountFID. isGenerated at the end is a plain TzField.
  /// </summary>
  [TzSetupTable(TzTable.PayMethod, true)]
  public enum TzPayMethodFrnFilter {
    [TzReference("clientFID", TzPayMethodFilter.partyFID, TzPartyFilter.clientFID)]
    clientFID = 0,
    /// <summary>
    /// partyNum reuses the 26800 localization id and "Party#" text of TzPartyFilter.partyNum. It is
    /// one of the two party references marked as a validation field.
    /// </summary>
    [TzReference("partyNum", TzPayMethodFilter.partyFID, TzPartyFilter.partyNum)]
    [TzLocalizationAttribute(26800, "Party#")]
    [TzValidationField]
    [TzDescription("Number of party to which paymethod linked though the debtor or creditor", TzRequieredState.optional)]
    partyNum = 1,
    [TzReference("partyName", TzPayMethodFilter.partyFID, TzPartyFilter.name)]
    partyName = 2,
    [TzReference("partyShortName", TzPayMethodFilter.partyFID, TzPartyFilter.shortName)]
    partyShortName = 3,
    [TzReference("freePartyNum",
      TzPayMethodFilter.partyFID, TzPartyFilter.freePartyNum)]
    [TzDescription("Free number of party to which paymethod linked though the debtor or creditor", TzRequieredState.optional)]
    [TzLocalizationAttribute(26840, "Free party#")]
    [TzValidationField]
    freePartyNum = 4,

    /// <summary>
    /// The account references mostly target TzAccountFrnFilter members. currencyFID alone points at
    /// the base TzAccountFilter.
    /// </summary>
    [TzReference("accountCode",
      TzPayMethodFilter.accountFID, TzAccountFrnFilter.code)]
    [TzLocalizationAttribute(510134, "Account code")]
    [TzValidationField]
    [TzDescription("Code of linked account", TzRequieredState.optional)]
    accountCode = 5,
    [TzReference("accountName", TzPayMethodFilter.accountFID, TzAccountFrnFilter.name)]
    accountName = 6,
    [TzReference("accTypeName", TzPayMethodFilter.accountFID, TzAccountFrnFilter.accTypeName)]
    accTypeName = 7,
    [TzReference("balance", TzPayMethodFilter.accountFID, TzAccountFrnFilter.balance)]
    balance = 8,
    [TzReference("balanceFC", TzPayMethodFilter.accountFID, TzAccountFrnFilter.balanceFC)]
    balanceFC = 9,
    [TzReference("currencyFID", TzPayMethodFilter.accountFID, TzAccountFilter.currencyFID)]
    currencyFID = 10,
    [TzReference("currencyCode", TzPayMethodFilter.accountFID, TzAccountFrnFilter.currencyCode)]
    currencyCode = 11,
    [TzReference("currencyRate", TzPayMethodFilter.accountFID, TzAccountFrnFilter.currencyRate)]
    currencyRate = 12,
    [TzReference("currencyUnit", TzPayMethodFilter.accountFID, TzAccountFrnFilter.currencyUnit)]
    currencyUnit = 13,
    [TzReference("noAccBalance", TzPayMethodFilter.accountFID, TzAccountFrnFilter.noAccBalance)]
    noAccBalance = 14,
    [TzReference("isKCAccount", TzPayMethodFilter.accountFID, TzAccountFrnFilter.isKCAccount)]
    isKCAccount = 15,

    /// <summary>
    /// The bank references read TzBankFilter columns, except bankCountryCode, which targets
    /// TzBankFrnFilter. Only bankCode among them is a validation field.
    /// </summary>
    [TzReference("bankCode",
      TzPayMethodFilter.bankFID, TzBankFilter.code)]
    [TzValidationField]
    [TzDescription("Code of linked bank", TzRequieredState.optional)]
    bankCode = 16,
    [TzReference("bankName", TzPayMethodFilter.bankFID, TzBankFilter.name)]
    bankName = 17,
    [TzReference("bankAddress", TzPayMethodFilter.bankFID, TzBankFilter.address)]
    bankAddress = 18,
    [TzReference("bankPostAddress", TzPayMethodFilter.bankFID, TzBankFilter.postAddress)]
    bankPostAddress = 19,
    [TzReference("bankZipCode", TzPayMethodFilter.bankFID, TzBankFilter.zipCode)]
    bankZipCode = 20,
    [TzReference("bankCountryCode", TzPayMethodFilter.bankFID, TzBankFrnFilter.countryCode)]
    bankCountryCode = 21,
    [TzReference("bankCity", TzPayMethodFilter.bankFID, TzBankFilter.city)]
    bankCity = 22,

    /// <summary>
    /// bankAccountAccountFID follows the bank account to that account's own accountFID. This is
    /// separate from the accountFID stored on the pay method itself.
    /// </summary>
    [TzReference("bankAccountName",
      TzPayMethodFilter.bankAccountFID, TzBankAccountFilter.name)]
    [TzValidationField]
    [TzDescription("Name of linked bank account", TzRequieredState.optional)]
    bankAccountName = 23,
    [TzReference("bankAccountAccountFID",
      TzPayMethodFilter.bankAccountFID, TzBankAccountFilter.accountFID)]
    bankAccountAccountFID = 24,
    /// <summary>
    /// isGenerated passes false as the third argument, the same form used by the trailing members
    /// of TzPartyFrnFilter.
    /// </summary>
    [TzField("isGenerated", TzFieldType.False, false)]
    isGenerated = 25
  } // TzPayMethodFrnFilter

  #endregion TzPayMethodFilter

  #region TzPayTermDataView
  /// <summary>
  /// TzPayTermDataView has no table tag, and every member is visible by default. defOrder gives 0
  /// to 3 to code, description, dueDays and isDefault, while payTermID has no defOrder, criteria or
  /// ordering.
  /// </summary>
  public enum TzPayTermDataView {
    [TzItem(TzPayTermFilter.payTermID)]
    [TzSelectField(defVisible: true)]
    payTermID = 0,
    /// <summary>
    /// The two string columns, code and description, use TzTextCriteria. dueDays and isDefault
    /// below use TzCriteriaField, and all four are keyed to TzFilterDependentType.Client.
    /// </summary>
    [TzOrderField]
    [TzItem(TzPayTermFilter.code)]
    [TzTextCriteria(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 0)]
    code = 1,
    [TzOrderField]
    [TzItem(TzPayTermFilter.description)]
    [TzTextCriteria(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 1)]
    description = 2,
    [TzOrderField]
    [TzItem(TzPayTermFilter.dueDays)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 2)]
    dueDays = 3,
    /// <summary>
    /// isDefault comes from TzPayTermFrnFilter, not the base filter. This shows that a view item
    /// may name either enum of a table pair.
    /// </summary>
    [TzOrderField]
    [TzItem(TzPayTermFrnFilter.isDefault)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 3)]
    isDefault = 4
  }
  #endregion TzPayTermDataView

  #region TzPayTermDetailFilter

  /// <summary>
  /// TzPayTermDetailFilter rows hang off a pay term through payTermFID. Every member after the id
  /// is a coincidence field.
  /// </summary>
  [TzSetupTable(TzTable.PayTermDetail)]
  public enum TzPayTermDetailFilter {
    [TzField("payTermDetailID", TzFieldType.Integer1m)]
    [TzDescription("PayTermDetail unique identifier", TzRequieredState.requiered)]
    payTermDetailID = 0,
    /// <summary>
    /// The parent link is the only member in this file with TzExportField, set to AlwaysExportable.
    /// It joins with TzRemoveConstraint.Auto.
    /// </summary>
    [TzField("payTermFID", TzFieldType.Integer1m)]
    [TzDescription("Link to payTerm", TzRequieredState.requiered)]
    [TzJoin(TzPayTermFilter.payTermID, TzRemoveConstraint.Auto)]
    [TzCoincedenceField]
    [TzExportField(TzExportFieldKind.AlwaysExportable)]
    payTermFID = 1,
    /// <summary>
    /// According to the descriptions, discount is a percentage valid within withinDays days. For
    /// example, a detail with discount 2 and withinDays 10 describes 2 percent off when paid within
    /// 10 days.
    /// </summary>
    [TzField("discount", TzFieldType.Decimal0)]
    [TzDescription("PayTermDetail discount, percentage", TzRequieredState.optional)]
    [TzLocalizationAttribute(9801, "discount")]
    [TzCoincedenceField]
    discount = 2,
    [TzField("withinDays", TzFieldType.Integer0)]
    [TzDescription("Number of days within discount is valid", TzRequieredState.requiered)]
    [TzLocalizationAttribute(9800, "within days")]
    [TzCoincedenceField]
    withinDays = 3
  } // TzPayTermDetailFilter

  /// <summary>
  /// Both reference members start from payTermFID. code shares localization id 9500 with
  /// TzPayTermFilter.code, the field it reads.
  /// </summary>
  [TzSetupTable(TzTable.PayTermDetail, true)]
  public enum TzPayTermDetailFrnFilter {
    [TzReference("clientFID", TzPayTermDetailFilter.payTermFID,
      TzPayTermFilter.clientFID)]
    clientFID = 0,
    [TzReference("code",
      TzPayTermDetailFilter.payTermFID, TzPayTermFilter.code)]
    [TzLocalizationAttribute(9500, "code")]
    [TzValidationField]
    [TzDescription("Code of payterm to which detail is linked", TzRequieredState.optional)]
    code = 1
  } // TzPayTermDetailFrnFilter

  #endregion TzPayTermDetailFilter

  #region TzPayTermFilter

  /// <summary>
  /// TzPayTermFilter is the parent that detail rows join to and the source of most
  /// TzPayTermDataView items. The client link and code are its coincidence fields.
  /// </summary>
  [TzSetupTable(TzTable.PayTerm)]
  public enum TzPayTermFilter {
    [TzField("payTermID", TzFieldType.Integer1m)]
    [TzDescription("PayTerm unique identifier", TzRequieredState.requiered)]
    payTermID = 0,
    [TzField("clientFID", TzFieldType.Integer1m)]
    [TzDescription("Link to client", TzRequieredState.requiered)]
    [TzJoin(TzClientFilter.clientID)]
    [TzCoincedenceField]
    clientFID = 1,
    [TzField("code", TzFieldType.String, 1, 8)]
    [TzLocalizationAttribute(9500, "code")]
    [TzDescription("PayTerm code", TzRequieredState.requiered)]
    [TzCoincedenceField]
    code = 2,
    [TzField("description", TzFieldType.String, 0, 40)]
    [TzLocalizationAttribute(9501, "description")]
    [TzDescription("PayTerm description", TzRequieredState.optional)]
    description = 3,
    /// <summary>
    /// According to its description, the due date is the invoice date plus dueDays. For example, an
    /// invoice dated the 1st with dueDays 14 falls due on the 15th.
    /// </summary>
    [TzField("dueDays", TzFieldType.Integer0)]
    [TzLocalizationAttribute(9502, "due days")]
    [TzDescription("PayTerm Due Days, set due date of invoice by adding this value to invoice date", TzRequieredState.requiered)]
    dueDays = 4
  } // TzPayTermFilter

  /// <summary>
  /// TzPayTermFrnFilter holds no references. Both members are TzField entries tied to
  /// TzCriteriaFilter values.
  /// </summary>
  [TzSetupTable(TzTable.PayTerm, true)]
  public enum TzPayTermFrnFilter {
    [TzField("defPayTermFID", TzFieldType.False, TzCriteriaFilter.defPayTermFID)]
    defPayTermFID = 0,
    [TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultPayTerm)]
    isDefault = 1
  } // TzPayTermFrnFilter

  #endregion TzPayTermFilter

  #region TzPayTypeDataView
  /// <summary>
  /// TzPayTypeDataView shows payTypeID and personRoleFID without a defOrder. The six other members
  /// are ordered 0 to 5 with locName first, and four of them come from TzPayTypeFrnFilter.
  /// </summary>
  public enum TzPayTypeDataView {
    [TzItem(TzPayTypeFilter.payTypeID)]
    [TzSelectField(defVisible: true)]
    payTypeID = 0,
    [TzItem(TzPayTypeFilter.personRoleFID)]
    [TzSelectField(defVisible: true)]
    personRoleFID = 1,
    [TzOrderField]
    [TzItem(TzPayTypeFrnFilter.locName)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 0)]
    locName = 2,
    [TzOrderField]
    [TzItem(TzPayTypeFrnFilter.isDefaultDebit)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 1)]
    isDefaultDebit = 3,
    [TzOrderField]
    [TzItem(TzPayTypeFrnFilter.isDefaultCredit)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 2)]
    isDefaultCredit = 4,
    [TzOrderField]
    [TzItem(TzPayTypeFrnFilter.usedIn)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 3)]
    usedIn = 5,
    [TzOrderField]
    [TzItem(TzPayTypeFilter.isManual)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 4)]
    isManual = 6,
    [TzOrderField]
    [TzItem(TzPayTypeFilter.name)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 5)]
    name = 7
  }
  #endregion TzPayTypeDataView

  #region TzPayTypeFilter

  /// <summary>
  /// TzPayTypeFilter is the only base filter here without TzDescription attributes. name is its
  /// sole coincidence field, and personRoleFID joins to TzPersonRoleFilter.personRoleID.
  /// </summary>
  [TzSetupTable(TzTable.PayType)]
  public enum TzPayTypeFilter {
    [TzField("payTypeID", TzFieldType.Integer1m)]
    payTypeID = 0,
    [TzField("personRoleFID", TzFieldType.Integer1m)]
    [TzJoin(TzPersonRoleFilter.personRoleID)]
    personRoleFID = 1,
    [TzField("name", TzFieldType.String, 1, 32)]
    [TzCoincedenceField]
    name = 2,
    [TzField("isManual", TzFieldType.False)]
    isManual = 3
  } // TzPayTypeFilter

  /// <summary>
  /// Every member is a TzField tied to a TzCriteriaFilter value. locName is reached through
  /// payTypeName, so it is a separate entry from the base name column.
  /// </summary>
  [TzSetupTable(TzTable.PayType, true)]
  public enum TzPayTypeFrnFilter {
    [TzField("isDefaultDebit", TzFieldType.False, TzCriteriaFilter.isDefaultDebitPaymentTypeFID)]
    isDefaultDebit = 0,
    [TzField("isDefaultCredit", TzFieldType.False, TzCriteriaFilter.isDefaultCreditPaymentTypeFID)]
    isDefaultCredit = 1,
    [TzField("usedIn", TzFieldType.String, TzCriteriaFilter.payTypeUsedIn)]
    usedIn = 2,
    [TzField("locName", TzFieldType.String, TzCriteriaFilter.payTypeName)]
    locName = 3
  } // TzPayTypeFrnFilter

  #endregion TzPayTypeFilter

  #region TzPayablesInvoiceDataView
  /// <summary>
  /// TzPayablesInvoiceDataView draws its columns from TzInvoiceFilter and TzInvoiceFrnFilter. Enum
  /// values follow one order and defOrder another; for example, inPaymentNum is value 2 but
  /// defOrder 15, and invoiceNum is value 14 but defOrder 0. defOrder runs from 0 to 19 with no
  /// repeats.
  /// </summary>
  public enum TzPayablesInvoiceDataView {
    [TzItem(TzInvoiceFilter.invoiceID)]
    [TzSelectField(defVisible: true)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    invoiceID = 0,
    /// <summary>
    /// personRoleFID is the only member that passes a second argument, 3, to TzCriteriaField. Like
    /// isOpen at 13, it has criteria but no TzSelectField.
    /// </summary>
    [TzItem(TzInvoiceFilter.personRoleFID)]
    [TzCriteriaField(TzFilterDependentType.Client, 3)]
    personRoleFID = 1,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.inPaymentNum)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 15)]
    inPaymentNum = 2,
    /// <summary>
    /// Members 3 to 12, except currencyFID, are hidden by default and carry no defOrder.
    /// </summary>
    [TzOrderField]
    [TzItem(TzInvoiceFilter.reminderLevel)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    reminderLevel = 3,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.payslipCode)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    payslipCode = 4,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.noReminders)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    noReminders = 5,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.isAuthorized)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    isAuthorized = 6,
    [TzItem(TzInvoiceFrnFilter.currencyFID)]
    [TzSelectField(defVisible: true)]
    currencyFID = 7,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.notConfirmedBalance)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    notConfirmedBalance = 8,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.notConfirmedBalanceFC)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    notConfirmedBalanceFC = 9,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.currentReminder)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    currentReminder = 10,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.bankName)]
    [TzTextCriteria(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    bankName = 11,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.bankAccountName)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false)]
    bankAccountName = 12,
    [TzItem(TzInvoiceFrnFilter.isOpen)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    isOpen = 13,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.invoiceNum)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 0)]
    invoiceNum = 14,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.freeInvoiceNum)]
    [TzTextCriteria(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 1)]
    freeInvoiceNum = 15,
    /// <summary>
    /// partyShortName and partyNum pass currencyCode and invoiceNum of this same enum to
    /// TzOrderField, and partyShortName adds two true flags before them. The other ordered members
    /// use the bare form.
    /// </summary>
    [TzOrderField(true, true, TzPayablesInvoiceDataView.currencyCode, TzPayablesInvoiceDataView.invoiceNum)]
    [TzItem(TzInvoiceFrnFilter.partyShortName)]
    [TzTextCriteria(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 2)]
    partyShortName = 16,
    [TzOrderField(TzPayablesInvoiceDataView.currencyCode, TzPayablesInvoiceDataView.invoiceNum)]
    [TzItem(TzInvoiceFrnFilter.partyNum)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 3)]
    partyNum = 17,
    /// <summary>
    /// invoiceDate and dueDate use TzDateTimeJockerCriteria instead of TzCriteriaField or
    /// TzTextCriteria.
    /// </summary>
    [TzOrderField]
    [TzDateTimeJockerCriteria]
    [TzItem(TzInvoiceFilter.invoiceDate)]
    [TzSelectField(defVisible: true, defOrder: 4)]
    invoiceDate = 18,
    [TzOrderField]
    [TzDateTimeJockerCriteria]
    [TzItem(TzInvoiceFilter.dueDate)]
    [TzSelectField(defVisible: true, defOrder: 5)]
    dueDate = 19,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.payTermCode)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 6)]
    payTermCode = 20,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.accountCode)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 7)]
    accountCode = 21,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.text)]
    [TzTextCriteria(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 8)]
    text = 22,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.totalAmount)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 9)]
    totalAmount = 23,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.balance)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 10)]
    balance = 24,
    /// <summary>
    /// The currency columns from currencyCode to exchangeRate are hidden by default, as are
    /// modifyDate and userName, although all keep defOrder values. docNum and authorizerName are
    /// the visible ones among the later members.
    /// </summary>
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.currencyCode)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false, defOrder: 11)]
    currencyCode = 25,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.totalAmountFC)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false, defOrder: 12)]
    totalAmountFC = 26,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.balanceFC)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false, defOrder: 13)]
    balanceFC = 27,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.exchangeRate)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false, defOrder: 14)]
    exchangeRate = 28,
    [TzOrderField]
    [TzItem(TzInvoiceFilter.modifyDate)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false, defOrder: 17)]
    modifyDate = 29,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.userName)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: false, defOrder: 18)]
    userName = 30,
    [TzOrderField]
    [TzItem(TzInvoiceFrnFilter.docNum)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 16)]
    docNum = 31,
    /// <summary>
    /// Like currencyFID, partyFID is visible by default but has no defOrder, criteria or ordering.
    /// </summary>
    [TzItem(TzInvoiceFilter.partyFID)]
    [TzSelectField(defVisible: true)]
    partyFID = 32,
    /// <summary>
    /// authorizerName writes TzOrderField with empty parentheses, which C# treats the same as the
    /// bare form used elsewhere.
    /// </summary>
    [TzOrderField()]
    [TzItem(TzInvoiceFrnFilter.authorizerName)]
    [TzCriteriaField(TzFilterDependentType.Client)]
    [TzSelectField(defVisible: true, defOrder: 19)]
    authorizerName = 33
  }
  #endregion TzPayablesInvoiceDataView
}
