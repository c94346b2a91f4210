/*
 * Declares attribute-tagged enums that describe the columns of the client, COA view and COA tree
 * view state tables, lists of client and cash flow columns for data views, and a set of
 * coincidence action codes. Each Filter enum lists a table's own columns with TzField type and
 * length arguments. Each FrnFilter enum carries the same TzTable with a true flag and lists values
 * reached from a key column of that table into another filter enum. The data view enums point each
 * member at one of those columns through TzItem, so renaming a Filter or FrnFilter member touches
 * them too.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace IxtaVik
{
    /// <summary>
    /// The true flag matches the one on TzCOAViewFrnFilter and TzClientFrnFilter, and every member
    /// here starts its reference from TzCOATreeViewStateFilter.coaTreeViewFID.
    /// </summary>
    [TzSetupTable(TzTable.COATreeViewState, true)]
    public enum TzCOATreeViewStateFrnFilter
    {
        /// <summary>
        /// Unlike the other four members, this one targets TzCOATreeViewFrnFilter rather than
        /// TzCOATreeViewFilter, so its value comes from a foreign entry of the tree view and not
        /// from a tree view column.
        /// </summary>
        [TzReference("clientFID", TzCOATreeViewStateFilter.coaTreeViewFID, TzCOATreeViewFrnFilter.clientFID)]
        clientFID,
        [TzReference("coaFID", TzCOATreeViewStateFilter.coaTreeViewFID, TzCOATreeViewFilter.coaFID)]
        coaFID,
        [TzReference("coaTreeViewCode", TzCOATreeViewStateFilter.coaTreeViewFID, TzCOATreeViewFilter.code)]
        coaTreeViewCode,
        [TzReference("coaTreeViewType", TzCOATreeViewStateFilter.coaTreeViewFID, TzCOATreeViewFilter.type)]
        coaTreeViewType,
        [TzReference("accAreaFID", TzCOATreeViewStateFilter.coaTreeViewFID, TzCOATreeViewFilter.accAreaFID)]
        accAreaFID
    } //TzCOATreeViewStateFrnFilter

    /// <summary>
    /// Two of the three columns, coaFID and name, carry TzCoincedenceField; the identifier
    /// coaViewID does not.
    /// </summary>
    [TzSetupTable(TzTable.COAView)]
    public enum TzCOAViewFilter
    {
        [TzField("coaViewID", TzFieldType.Integer1m)]
        [TzDescription("COA View unique identifier", TzRequieredState.requiered)]
        coaViewID,

        /// <summary>
        /// Joined to TzCOAFilter.coaID and always exportable; TzCOAViewFrnFilter uses this member
        /// as the starting key for each value it takes from the COA.
        /// </summary>
        [TzField("coaFID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        [TzJoin(TzCOAFilter.coaID)]
        [TzExportField(TzExportFieldKind.AlwaysExportable)]
        [TzDescription("Link to COA", TzRequieredState.requiered)]
        coaFID,

        /// <summary>
        /// For the string columns in this file, the first length number is 1 on required columns
        /// and 0 on optional ones, in line with the state given in TzDescription; the second number
        /// varies per column, here 50 against 35 for the client name.
        /// </summary>
        [TzField("name", TzFieldType.String, 1, 50)]
        [TzCoincedenceField]
        [TzDescription("COA View name", TzRequieredState.requiered)]
        [TzLocalization(510130, "name")]
        name
    } //enum TzCOAViewFilter

    /// <summary>
    /// Same table as TzCOAViewFilter; each member reads one TzCOAFilter column through coaFID.
    /// </summary>
    [TzSetupTable(TzTable.COAView, true)]
    public enum TzCOAViewFrnFilter
    {
        [TzReference("clientFID", TzCOAViewFilter.coaFID, TzCOAFilter.clientFID)]
        clientFID,
        [TzReference("isMaster", TzCOAViewFilter.coaFID, TzCOAFilter.isMaster)]
        isMaster,
        [TzReference("coaName", TzCOAViewFilter.coaFID, TzCOAFilter.name)]
        coaName
    } //enum TzCOAViewFrnFilter

    /// <summary>
    /// Single criteria member pointing at TzFRTreeViewFilter.frTreeFID, with the same client
    /// dependency used across TzClientDataView.
    /// </summary>
    public enum TzCashFlowDataView
    {
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzItem(TzFRTreeViewFilter.frTreeFID)]
        frTreeFID
    }

    /// <summary>
    /// Members map own or foreign client columns for listing, and the second TzSelectField argument
    /// gives positions 0 to 21 that do not follow declaration order. Flag columns such as
    /// vatRequired and isTemplate use TzCriteriaField, while text columns such as code and city use
    /// TzTextCriteria.
    /// </summary>
    public enum TzClientDataView
    {
        /// <summary>
        /// clientID is the only member with no position argument and no TzOrderField.
        /// </summary>
        [TzSelectField(true)]
        [TzItem(TzClientFilter.clientID)]
        clientID,

        [TzOrderField]
        [TzSelectField(true, 0)]
        [TzItem(TzClientFilter.code)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        code,

        [TzOrderField]
        [TzSelectField(true, 1)]
        [TzItem(TzClientFilter.name)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        name,

        [TzOrderField]
        [TzSelectField(true, 2)]
        [TzItem(TzClientFrnFilter.currencyCode)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        currencyCode,

        [TzOrderField]
        [TzSelectField(true, 3)]
        [TzItem(TzClientFrnFilter.countryCode)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        countryCode,

        [TzOrderField]
        [TzSelectField(true, 4)]
        [TzItem(TzClientFilter.zip)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        zip,

        [TzOrderField]
        [TzSelectField(true, 5)]
        [TzItem(TzClientFilter.city)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        city,

        [TzOrderField]
        [TzSelectField(true, 6)]
        [TzItem(TzClientFilter.vatNumber)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        vatNumber,

        [TzOrderField]
        [TzSelectField(true, 7)]
        [TzItem(TzClientFilter.vatRequired)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatRequired,

        [TzOrderField]
        [TzSelectField(true, 8)]
        [TzItem(TzClientFilter.vatSimplefied)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatSimplefied,

        [TzOrderField]
        [TzSelectField(true, 9)]
        [TzItem(TzClientFilter.vatAgreed)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatAgreed,

        [TzOrderField]
        [TzSelectField(true, 10)]
        [TzItem(TzClientFilter.vatPaymentBased)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        vatPaymentBased,

        /// <summary>
        /// Position 11 is skipped here and given to locXMLBackupState at the end of the enum, so
        /// adding a column means checking positions across the whole list, not only those of its
        /// neighbours.
        /// </summary>
        [TzOrderField]
        [TzSelectField(true, 12)]
        [TzItem(TzClientFilter.backupTS)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        backupTS,

        [TzOrderField]
        [TzSelectField(true, 13)]
        [TzItem(TzClientFilter.lastTimestamp)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        lastTimestamp,

        [TzOrderField]
        [TzSelectField(true, 14)]
        [TzItem(TzClientFrnFilter.languageCode)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        languageCode,

        [TzOrderField]
        [TzSelectField(true, 15)]
        [TzItem(TzClientFilter.street)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        street,

        [TzOrderField]
        [TzSelectField(true, 16)]
        [TzItem(TzClientFilter.telephone)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        telephone,

        [TzOrderField]
        [TzSelectField(true, 17)]
        [TzItem(TzClientFilter.person)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        person,

        [TzOrderField]
        [TzSelectField(true, 18)]
        [TzItem(TzClientFilter.remarks)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        remarks,

        [TzSelectField(true, 19)]
        [TzItem(TzClientFilter.isTemplate)]
        [TzOrderField]
        [TzCriteriaField(TzFilterDependentType.Client)]
        isTemplate,

        [TzOrderField]
        [TzSelectField(true, 20)]
        [TzItem(TzClientFilter.modifyDate)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        modifyDate,

        [TzOrderField]
        [TzSelectField(true, 21)]
        [TzItem(TzClientFrnFilter.userName)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        userName,

        /// <summary>
        /// The only member with no criteria attribute; it reads the foreign locXMLBackupState
        /// rather than the stored xmlBackupState column of TzClientFilter.
        /// </summary>
        [TzOrderField]
        [TzSelectField(true, 11)]
        [TzItem(TzClientFrnFilter.locXMLBackupState)]
        locXMLBackupState
    }




    /// <summary>
    /// code is the single TzCoincedenceField of the client table. Members get implicit values in
    /// declaration order, so inserting one shifts the number of every later member.
    /// </summary>
    [TzSetupTable(TzTable.Client)]
    public enum TzClientFilter
    {
        /// <summary>
        /// Joins TzIsDefaultFilter.clientFID, and TzClientFrnFilter reaches all but two of its
        /// values through this member.
        /// </summary>
        [TzField("clientID", TzFieldType.Integer1m)]
        [TzDescription("Client unique identifier", TzRequieredState.requiered)]
        [TzJoin(TzIsDefaultFilter.clientFID)]
        clientID,

        [TzField("code", TzFieldType.String, 0, 10)]
        [TzCoincedenceField]
        [TzDescription("Client code", TzRequieredState.optional)]
        code,

        [TzField("name", TzFieldType.String, 1, 35)]
        [TzDescription("Client name", TzRequieredState.requiered)]
        [TzLocalization(3001, "name")]
        name,

        [TzField("street", TzFieldType.String, 0, 35)]
        [TzDescription("Client address street", TzRequieredState.optional)]
        street,

        [TzField("zip", TzFieldType.String, 0, 35)]
        [TzDescription("Zip of client", TzRequieredState.optional)]
        zip,

        [TzField("city", TzFieldType.String, 0, 22)]
        [TzDescription("Client city", TzRequieredState.optional)]
        city,

        [TzField("telephone", TzFieldType.String, 0, 22)]
        [TzDescription("Client telephone", TzRequieredState.optional)]
        telephone,

        [TzField("person", TzFieldType.String, 0, 22)]
        [TzDescription("Client person", TzRequieredState.optional)]
        person,

        [TzField("remarks", TzFieldType.String, 0, 40)]
        [TzDescription("Remarks to client", TzRequieredState.optional)]
        remarks,

        [TzField("vatNumber", TzFieldType.String, 0, 18)]
        [TzDescription("Client VAT number", TzRequieredState.optional)]
        vatNumber,

        /// <summary>
        /// The four VAT columns alternate between the True and False field types, and
        /// TzClientDataView lists them at positions 7 to 10 in this same order.
        /// </summary>
        [TzField("vatRequired", TzFieldType.True)]
        [TzDescription("Is VAT required for postings", TzRequieredState.optional)]
        vatRequired,

        [TzField("vatSimplefied", TzFieldType.False)]
        [TzDescription("Is VAT calculations simplified", TzRequieredState.optional)]
        vatSimplefied,

        [TzField("vatAgreed", TzFieldType.True)]
        [TzDescription("Reserved", TzRequieredState.optional)]
        vatAgreed,

        [TzField("vatPaymentBased", TzFieldType.False)]
        [TzDescription("Reserved", TzRequieredState.optional)]
        vatPaymentBased,

        [TzField("isTemplate", TzFieldType.True)]
        [TzDescription("Shows is this client template(true = 1) or not (false = 0)", TzRequieredState.optional)]
        isTemplate,

        /// <summary>
        /// backupTS and lastTimestamp share the SqlDateMin type, while modifyDate is declared as
        /// DateTime.
        /// </summary>
        [TzField("backupTS", TzFieldType.SqlDateMin)]
        [TzDescription("Reserved", TzRequieredState.optional)]
        backupTS,

        [TzField("lastTimestamp", TzFieldType.SqlDateMin)]
        [TzDescription("Reserved", TzRequieredState.optional)]
        lastTimestamp,

        [TzField("isKCSwissRounded", TzFieldType.True)]
        [TzDescription("Shows key currency amounts will be Swiss rounded(true = 1) or not (false = 0)", TzRequieredState.optional)]
        isKCSwissRounded,

        [TzField("isVATSwissRounded", TzFieldType.True)]
        [TzDescription("Shows VAT will be Swiss rounded(true = 1) or not (false = 0)", TzRequieredState.optional)]
        isVATSwissRounded,

        [TzField("isDiscountSwissRounded", TzFieldType.True)]
        [TzDescription("Shows will discount be Swiss rounded(true = 1) or not (false = 0)", TzRequieredState.optional)]
        isDiscountSwissRounded,

        /// <summary>
        /// The only column here with no TzDescription; its type is Version with bounds 0 and 128.
        /// </summary>
        [TzField("version", TzFieldType.Version, 0, 128)]
        version,

        /// <summary>
        /// The join to TzUserAccountFilter.userID carries TzRemoveConstraint.Resolve, and
        /// TzClientFrnFilter.userName reads the user's name through this key.
        /// </summary>
        [TzField("userFID", TzFieldType.Integer1m)]
        [TzDescription("Link to user which edit instance last time", TzRequieredState.optional)]
        [TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Resolve)]
        userFID,

        [TzField("modifyDate", TzFieldType.DateTime)]
        [TzDescription("Date of last instance modifying", TzRequieredState.optional)]
        modifyDate,

        /// <summary>
        /// By its description the stored value is 0, 1 or 2. TzClientFrnFilter.locXMLBackupState is
        /// a separate string field tied to TzCriteriaFilter.clientXMLBackupState.
        /// </summary>
        [TzField("xmlBackupState", TzFieldType.Integer1)]
        [TzDescription("Default state when XML backup processed (0 - Do not backup, 1 - Backup when changed, 2 - Backup always)", TzRequieredState.optional)]
        xmlBackupState
    } //enum TzClientFilter

    /// <summary>
    /// The first string argument is not always the member name: countryCode passes "country" and
    /// defCountryFID passes "countryFID", so the two must not be read as interchangeable.
    /// </summary>
    [TzSetupTable(TzTable.Client, true)]
    public enum TzClientFrnFilter
    {
        [TzReference("countryFID", TzClientFilter.clientID, TzIsDefaultFilter.defCountryFID)]
        defCountryFID,
        [TzReference("currencyFID", TzClientFilter.clientID, TzIsDefaultFilter.defCurrencyFID)]
        defCurrencyFID,
        [TzReference("languageFID", TzClientFilter.clientID, TzIsDefaultFilter.defLanguageFID)]
        defLanguageFID,
        [TzReference("defBankAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defBankAccountFID)]
        defBankAccountFID,
        [TzReference("defDebitPaymentTypeFID", TzClientFilter.clientID, TzIsDefaultFilter.defDebitPaymentTypeFID)]
        defDebitPaymentTypeFID,
        [TzReference("defCreditPaymentTypeFID", TzClientFilter.clientID, TzIsDefaultFilter.defCreditPaymentTypeFID)]
        defCreditPaymentTypeFID,
        [TzReference("defPaymentTermFID", TzClientFilter.clientID, TzIsDefaultFilter.defPaymentTermFID)]
        defPaymentTermFID,
        [TzReference("defDebtorDiscountAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defDebtorDiscountAccountFID)]
        defDebtorDiscountAccountFID,
        [TzReference("defDebtorWriteOffAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defDebtorWriteOffAccountFID)]
        defDebtorWriteOffAccountFID,
        [TzReference("defCreditorDiscountAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defCreditorDiscountAccountFID)]
        defCreditorDiscountAccountFID,
        [TzReference("defCreditorWriteOffAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defCreditorWriteOffAccountFID)]
        defCreditorWriteOffAccountFID,
        [TzReference("defFeeAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defFeeAccountFID)]
        defFeeAccountFID,
        [TzReference("defDebtorAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defDebtorAccountFID)]
        defDebtorAccountFID,
        [TzReference("defCreditorAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defCreditorAccountFID)]
        defCreditorAccountFID,
        [TzReference("defMoneyAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defMoneyAccountFID)]
        defMoneyAccountFID,
        [TzReference("defAutoDiscountAmount", TzClientFilter.clientID, TzIsDefaultFilter.defAutoDiscountAmount)]
        defAutoDiscountAmount,
        [TzReference("defNoReminderAmount", TzClientFilter.clientID, TzIsDefaultFilter.defNoReminderAmount)]
        defNoReminderAmount,
        [TzReference("currPartyNum", TzClientFilter.clientID, TzIsDefaultFilter.currPartyNum)]
        currPartyNum,
        [TzReference("currPurchaseInvoiceNum", TzClientFilter.clientID, TzIsDefaultFilter.currPurchaseInvoiceNum)]
        currPurchaseInvoiceNum,
        [TzReference("currSalesInvoiceNum", TzClientFilter.clientID, TzIsDefaultFilter.currSalesInvoiceNum)]
        currSalesInvoiceNum,
        [TzReference("currReminderNum", TzClientFilter.clientID, TzIsDefaultFilter.currReminderNum)]
        currReminderNum,
        /// <summary>
        /// These three go to TzIsDefaultFrnFilter rather than TzIsDefaultFilter, so each code comes
        /// from a reference held by the defaults row and not from one of its columns.
        /// </summary>
        [TzReference("country", TzClientFilter.clientID, TzIsDefaultFrnFilter.defCountryCode)]
        countryCode,
        [TzReference("currency", TzClientFilter.clientID, TzIsDefaultFrnFilter.defCurrencyCode)]
        currencyCode,
        [TzReference("language", TzClientFilter.clientID, TzIsDefaultFrnFilter.defLanguageCode)]
        languageCode,
        [TzReference("defDeferralAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defDeferralAccountFID)]
        defDeferralAccountFID,
        [TzReference("defAccrualAccountFID", TzClientFilter.clientID, TzIsDefaultFilter.defAccrualAccountFID)]
        defAccrualAccountFID,
        [TzReference("defRecurrentBeginDate", TzClientFilter.clientID, TzIsDefaultFilter.defRecurrentBeginDate)]
        defRecurrentBeginDate,
        [TzReference("defRecurrentEndDate", TzClientFilter.clientID, TzIsDefaultFilter.defRecurrentEndDate)]
        defRecurrentEndDate,
        [TzReference("inclAddressInReport", TzClientFilter.clientID, TzIsDefaultFilter.inclAddressInReport)]
        inclAddressInReport,
        [TzReference("isLeftPosition", TzClientFilter.clientID, TzIsDefaultFilter.isLeftPosition)]
        isLeftPosition,
        /// <summary>
        /// Only member that starts from userFID instead of clientID, and the only one marked
        /// TzValidationField.
        /// </summary>
        [TzReference("userName", TzClientFilter.userFID, TzUserAccountFilter.name)]
        [TzValidationField]
        [TzDescription("Name of linked user", TzRequieredState.optional)]
        userName,
        /// <summary>
        /// Declared with TzField and a TzCriteriaFilter argument instead of TzReference, so unlike
        /// the other members it names no key column of the client table.
        /// </summary>
        [TzField("locXMLBackupState", TzFieldType.String, TzCriteriaFilter.clientXMLBackupState)]
        locXMLBackupState,
    } //enum TzClientFrnFilter

    /// <summary>
    /// Byte-backed with explicit values 0 to 3, so each action keeps its number if members are
    /// reordered; a byte cast to this type outside 0 to 3 is still legal but matches no named
    /// action.
    /// </summary>
    public enum TzCoincidenceAction : byte
    {
        INSERT = 0,
        USE_EXISTING = 1,
        UPDATE_EXISTING = 2,
        DENIAL = 3
    }
}
