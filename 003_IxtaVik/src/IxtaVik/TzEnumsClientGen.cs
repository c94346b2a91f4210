/*
 * Declares, as attribute-decorated enums, the field layouts of the account, account type,
 * assignment, balance, bank account, bank and budget setup tables, and the lookups built on them.
 * Each base Filter enum names its table in TzSetupTable and lists its stored columns with TzField,
 * linking keys to other tables with TzJoin. Each FrnFilter enum passes true to TzSetupTable and
 * holds derived fields, mostly TzReference entries that follow a key of the base enum to a member
 * of another enum. DataView enums pick fields through TzItem. The remaining enums and the class
 * hold localized choices, text aliases and a column-name constant.
 */
using System;

namespace IxtaVik
{
    #region Enum TzAccountFilter

    /// <summary>
    /// Stored columns of the Account table. Member values run from 0 to 14 in declaration order, so
    /// inserting a member in the middle shifts the underlying value of every later member.
    /// </summary>
    [TzSetupTable(TzTable.Account)]
    public enum TzAccountFilter
    {
        /// <summary>
        /// The key joins to TzCOATreeViewFilter.accountFID. This is the reverse direction of the
        /// coaTreeViewFID link below, so account and COA tree view are tied both ways. It is also
        /// the only member in this file marked NotExportable.
        /// </summary>
        [TzExportField(TzExportFieldKind.NotExportable)]
        [TzField("accountID", TzFieldType.Integer1m)]
        [TzDescription("Account unique identifier", TzRequieredState.requiered)]
        [TzJoin(TzCOATreeViewFilter.accountFID)]
        accountID = 0,

        /// <summary>
        /// The codes in the description match the values of TzAccountTypeEnum, Assets = 1 through
        /// Cost = 4. Adding an account type therefore means updating both places.
        /// </summary>
        [TzField("accTypeFID", TzFieldType.Integer1m)]
        [TzDescription("Account type (Assets = 1, Liabiliies = 2, Revenue = 3 or Cost = 4)", TzRequieredState.requiered)]
        [TzJoin(TzAccountTypeFilter.accTypeID)]
        accTypeFID = 1,

        [TzField("currencyFID", TzFieldType.Integer1m)]
        [TzDescription("Link to Currency", TzRequieredState.requiered)]
        [TzJoin(TzCurrencyFilter.currencyID)]
        currencyFID = 2,

        /// <summary>
        /// vatFID and costCenterFID are the optional links here, and both pass
        /// TzRemoveConstraint.Resolve. The required coaTreeViewFID passes Auto, and the other joins
        /// pass no constraint argument.
        /// </summary>
        [TzField("vatFID", TzFieldType.Integer1m)]
        [TzDescription("Link to VAT which will be used as default", TzRequieredState.optional)]
        [TzJoin(TzVATFilter.vatID, TzRemoveConstraint.Resolve)]
        vatFID = 3,

        [TzField("costCenterFID", TzFieldType.Integer1m)]
        [TzDescription("Link to Cost Center which will be used as default", TzRequieredState.optional)]
        [TzJoin(TzCostCenterFilter.costcenterID, TzRemoveConstraint.Resolve)]
        costCenterFID = 4,

        /// <summary>
        /// This is the only member of the enum carrying TzCoincedenceField and
        /// TzCOAAccountValidationInfo. Most entries of TzAccountFrnFilter (client, code, names,
        /// account area, noAccBalance, interestFID) are reached through this link.
        /// </summary>
        [TzField("coaTreeViewFID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        [TzCOAAccountValidationInfo]
        [TzDescription("Link to Master COA TreeView", TzRequieredState.requiered)]
        [TzJoin(TzCOATreeViewFilter.coaTreeViewID, TzRemoveConstraint.Auto)]
        coaTreeViewFID = 5,

        /// <summary>
        /// The boolean flags from here down to isInactiv use TzFieldType.False. inclInValuation at
        /// the end is the only one in this enum that uses TzFieldType.True.
        /// </summary>
        [TzField("isMoneyAcc", TzFieldType.False)]
        [TzDescription("Shows whether it's money account( true = 1) or not (false = 0)", TzRequieredState.optional)]
        isMoneyAcc = 6,

        [TzField("noAccDetails", TzFieldType.False)]
        [TzDescription("Shows whether account details will be shown in account statement report( true = 1) or not (false = 0)", TzRequieredState.optional)]
        noAccDetails = 7,

        [TzField("isCcRequired", TzFieldType.False)]
        [TzDescription("Shows whether cost center requiered for posting with this account( true = 1) or not (false = 0)", TzRequieredState.optional)]
        isCcRequired = 8,

        [TzField("noZeroPrint", TzFieldType.False)]
        [TzDescription("Shows whether zero balance will be printed", TzRequieredState.optional)]
        noZeroPrint = 9,

        [TzField("noDirectPosting", TzFieldType.False)]
        [TzDescription("Shows whether it's possible to make direct posting", TzRequieredState.optional)]
        noDirectPosting = 10,

        /// <summary>
        /// This is the only field in the enum with TzValidationRedirectField, and it passes two
        /// false arguments.
        /// </summary>
        [TzField("isInactiv", TzFieldType.False)]
        [TzValidationRedirectField(false, false)]
        [TzDescription("Shows whether this account selectable for posting", TzRequieredState.optional)]
        isInactiv = 11,

        /// <summary>
        /// startingBalance and startingBalanceFC form a pair, and the FC member is described as the
        /// foreign-currency amount. The same FC suffix pattern recurs in the balance and amount
        /// fields below.
        /// </summary>
        [TzField("startingBalance", TzFieldType.Decimal0)]
        [TzDescription("Starting balance of the account (only for first fiscal year)", TzRequieredState.optional)]
        startingBalance = 12,

        [TzField("startingBalanceFC", TzFieldType.Decimal0)]
        [TzDescription("Starting balance of the account in foreign currency", TzRequieredState.optional)]
        startingBalanceFC = 13,

        [TzField("inclInValuation", TzFieldType.True)]
        [TzDescription("Include account in FC valuation", TzRequieredState.optional)]
        inclInValuation = 14
    }
    #endregion Enum TzAccountFilter

    #region Enum TzAccountFrnFilter

    /// <summary>
    /// Derived fields of Account, marked by true as the second TzSetupTable argument. Each
    /// TzReference gives an output name, the TzAccountFilter key to follow and the target member.
    /// The target may itself sit in another FrnFilter enum, which forms a chain.
    /// </summary>
    [TzSetupTable(TzTable.Account, true)]
    public enum TzAccountFrnFilter
    {
        /// <summary>
        /// The client is not stored on Account. It is reached through coaTreeViewFID into
        /// TzCOATreeViewFrnFilter.clientFID, which is itself a derived field, so an account's
        /// client depends on its COA element.
        /// </summary>
        [TzReference("clientFID", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFrnFilter.clientFID)]
        clientFID = 0,

        /// <summary>
        /// code, name, name2, accAreaName, currencyCode, vatCode and costCenterCode carry
        /// TzValidationField. code is the only one of them with a TzLocalization.
        /// </summary>
        [TzValidationField]
        [TzLocalization(510127, "code")]
        [TzReference("code", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFilter.code)]
        [TzDescription("Code of linked COA element", TzRequieredState.optional)]
        code = 1,

        /// <summary>
        /// name and name2 both read the COA element's columns through coaTreeViewFID, so the
        /// account has no name of its own in TzAccountFilter.
        /// </summary>
        [TzValidationField]
        [TzReference("name", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFilter.name)]
        [TzDescription("Name of linked COA element", TzRequieredState.optional)]
        name = 2,

        [TzValidationField]
        [TzReference("name2", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFilter.name2)]
        name2 = 3,

        [TzReference("coaFID", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFilter.coaFID)]
        coaFID = 4,

        [TzReference("accAreaFID", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFilter.accAreaFID)]
        [TzDescription("Link to Account area through the COA element", TzRequieredState.optional)]
        accAreaFID = 5,

        [TzValidationField]
        [TzReference("accAreaName", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFrnFilter.accAreaName)]
        [TzDescription("Name of account area in which linked COA element presented", TzRequieredState.optional)]
        accAreaName = 6,

        [TzValidationField]
        [TzReference("currencyCode", TzAccountFilter.currencyFID, TzCurrencyFilter.isoCode)]
        [TzDescription("Code of linked currency", TzRequieredState.optional)]
        currencyCode = 7,

        [TzReference("currencyRate", TzAccountFilter.currencyFID, TzCurrencyFilter.rate)]
        currencyRate = 8,

        [TzReference("currencyUnit", TzAccountFilter.currencyFID, TzCurrencyFilter.unit)]
        currencyUnit = 9,

        /// <summary>
        /// accTypeName follows TzAccountTypeFrnFilter.locName, a derived field carrying
        /// TzCriteriaFilter.accountTypeName, rather than the stored TzAccountTypeFilter.name
        /// column.
        /// </summary>
        [TzReference("accTypeName", TzAccountFilter.accTypeFID, TzAccountTypeFrnFilter.locName)]
        accTypeName = 10,

        [TzValidationField]
        [TzReference("vatCode", TzAccountFilter.vatFID, TzVATFilter.code)]
        [TzDescription("Code of linked VAT", TzRequieredState.optional)]
        vatCode = 11,

        [TzValidationField]
        [TzReference("costCenterCode", TzAccountFilter.costCenterFID, TzCostCenterFilter.code)]
        [TzDescription("Code of linked cost center", TzRequieredState.optional)]
        costCenterCode = 12,

        /// <summary>
        /// Members declared with TzField instead of TzReference have no column in TzAccountFilter.
        /// Their third argument is either a TzCriteriaFilter value (balance, balanceFC,
        /// creditAmount, debitAmount, isPaymentAccount) or false.
        /// </summary>
        [TzField("balance", TzFieldType.Decimal0, TzCriteriaFilter.accountBalance)]
        balance = 13,
        [TzField("balanceFC", TzFieldType.Decimal0, TzCriteriaFilter.accountBalanceFC)]
        balanceFC = 14,

        [TzField("creditAmount", TzFieldType.Decimal0, TzCriteriaFilter.accountCreditAmount)]
        creditAmount = 15,
        /// <summary>
        /// The FC twins of the credit and debit amounts pass false where their base fields pass a
        /// TzCriteriaFilter value.
        /// </summary>
        [TzField("creditAmountFC", TzFieldType.Decimal0, false)]
        creditAmountFC = 16,

        [TzField("debitAmount", TzFieldType.Decimal0, TzCriteriaFilter.accountDebitAmount)]
        debitAmount = 17,
        [TzField("debitAmountFC", TzFieldType.Decimal0, false)]
        debitAmountFC = 18,

        /// <summary>
        /// Both budget amounts are computed fields that pass false and name no criteria filter.
        /// </summary>
        [TzField("budgetAmount", TzFieldType.Decimal0, false)]
        budgetAmount = 19,

        [TzField("budgetAmount2", TzFieldType.Decimal0, false)]
        budgetAmount2 = 20,

        [TzField("previousBalance", TzFieldType.Decimal0, false)]
        previousBalance = 21,

        /// <summary>
        /// The counts use Integer0, while every key and link field in this file uses Integer1m.
        /// </summary>
        [TzField("numCredit", TzFieldType.Integer0, false)]
        numCredit = 22,
        [TzField("numDebit", TzFieldType.Integer0, false)]
        numDebit = 23,

        /// <summary>
        /// currencyAccountFID reads TzCurrencyFilter.accountFID, an account id stored on the linked
        /// currency rather than this account's own key.
        /// </summary>
        [TzReference("currencyAccountFID", TzAccountFilter.currencyFID, TzCurrencyFilter.accountFID)]
        currencyAccountFID = 24,

        [TzField("isPaymentAccount", TzFieldType.False, TzCriteriaFilter.isPaymentAccount)]
        isPaymentAccount = 25,

        /// <summary>
        /// noAccBalance and interestFID, like the code and name entries, come from the COA element
        /// through coaTreeViewFID. interestFID goes one hop further into TzCOATreeViewFrnFilter.
        /// </summary>
        [TzReference("noAccBalance", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFilter.noAccBalance)]
        noAccBalance = 26,

        [TzReference("interestFID", TzAccountFilter.coaTreeViewFID, TzCOATreeViewFrnFilter.interestFID)]
        interestFID = 27,

        /// <summary>
        /// isKCAccount follows currencyFID to TzCurrencyFrnFilter.isDefault, so it mirrors a flag
        /// of the linked currency rather than of the account itself.
        /// </summary>
        [TzReference("isKCAccount", TzAccountFilter.currencyFID, TzCurrencyFrnFilter.isDefault)]
        isKCAccount = 28
    }
    #endregion Enum TzAccountFrnFilter

    #region Enum TzAccountTypeEnum

    /// <summary>
    /// Values 1 to 4 match the codes listed in the description of TzAccountFilter.accTypeFID. None
    /// = 0 is the only member without a TzLocalization.
    /// </summary>
    public enum TzAccountTypeEnum
    {
        None = 0,

        [TzLocalization(531800, "Assets")]
        Assets = 1,

        [TzLocalization(531801, "Liabilities")]
        Liabilities = 2,

        [TzLocalization(531802, "Revenue")]
        Revenue = 3,

        [TzLocalization(531803, "Cost")]
        Cost = 4
    }
    #endregion Enum TzAccountTypeEnum

    #region Enum TzAccountTypeFilter

    [TzSetupTable(TzTable.AccountType)]
    public enum TzAccountTypeFilter
    {
        [TzField("accTypeID", TzFieldType.Integer1m)]
        accTypeID = 0,

        /// <summary>
        /// name passes 1 and 22 after TzFieldType.String and is marked TzCoincedenceField, as the
        /// name columns of the bank account type and budget tables are.
        /// </summary>
        [TzField("name", TzFieldType.String, 1, 22)]
        [TzCoincedenceField]
        name = 1
    }
    #endregion Enum TzAccountTypeFilter

    #region Enum TzAccountTypeFrnFilter

    /// <summary>
    /// locName is read by TzAccountFrnFilter.accTypeName.
    /// </summary>
    [TzSetupTable(TzTable.AccountType, true)]
    public enum TzAccountTypeFrnFilter
    {
        [TzField("locName", TzFieldType.String, TzCriteriaFilter.accountTypeName)]
        locName = 0
    }
    #endregion Enum TzAccountTypeFrnFilter

    #region Enum TzAmountReportColumnType

    /// <summary>
    /// Column kinds for an amount report. Every member, including none = 0, carries a
    /// TzLocalization.
    /// </summary>
    public enum TzAmountReportColumnType
    {
        [TzLocalization(534620, "None")]
        none = 0,

        [TzLocalization(534621, "Balance")]
        balance = 1,

        [TzLocalization(534622, "Budget")]
        budget = 2,

        [TzLocalization(534623, "Cost Center")]
        costCenter = 3,

        [TzLocalization(534624, "Difference")]
        difference = 4
    }
    #endregion Enum TzAmountReportColumnType

    #region Enum TzAssignmentFilter

    /// <summary>
    /// Stored columns of Assignment, tied to a COA element through coaTreeViewFID, which is the
    /// only TzCoincedenceField here. liquidityGroupFID is the only link in this enum without a
    /// TzJoin.
    /// </summary>
    [TzSetupTable(TzTable.Assignment)]
    public enum TzAssignmentFilter
    {
        [TzField("assignmentID", TzFieldType.Integer1m)]
        assignmentID = 0,

        [TzField("coaTreeViewFID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        [TzJoin(TzCOATreeViewFilter.coaTreeViewID, TzRemoveConstraint.Auto)]
        coaTreeViewFID = 1,

        [TzField("liquidityGroupFID", TzFieldType.Integer1m)]
        liquidityGroupFID = 2,

        [TzField("depreciationFID", TzFieldType.Integer1m)]
        [TzJoin(TzDepreciationFilter.depreciationID)]
        depreciationFID = 3,

        /// <summary>
        /// capitalPartnerFID and privatePartnerFID both join TzPartnerFilter.partnerID. The string
        /// argument, CapPartner or PrivPartner, is what differs between the two joins.
        /// </summary>
        [TzField("capitalPartnerFID", TzFieldType.Integer1m)]
        [TzJoin(TzPartnerFilter.partnerID, "CapPartner")]
        capitalPartnerFID = 4,

        [TzField("privatePartnerFID", TzFieldType.Integer1m)]
        [TzJoin(TzPartnerFilter.partnerID, "PrivPartner")]
        privatePartnerFID = 5,

        [TzField("interestFID", TzFieldType.Integer1m)]
        [TzJoin(TzInterestFilter.interestID)]
        interestFID = 6
    }
    #endregion Enum TzAssignmentFilter

    #region Enum TzAssignmentFrnFilter

    /// <summary>
    /// Derived Assignment fields. The partner name, participation and description entries come in
    /// two sets of three, one set per partner key, and each set reads the same TzPartnerFilter
    /// members.
    /// </summary>
    [TzSetupTable(TzTable.Assignment, true)]
    public enum TzAssignmentFrnFilter
    {
        /// <summary>
        /// As with Account, the assignment's client is reached through its COA element rather than
        /// stored.
        /// </summary>
        [TzReference("clientFID", TzAssignmentFilter.coaTreeViewFID, TzCOATreeViewFrnFilter.clientFID)]
        clientFID = 0,

        [TzReference("coaTreeViewCode", TzAssignmentFilter.coaTreeViewFID, TzCOATreeViewFilter.code)]
        coaTreeViewCode = 1,

        [TzReference("depreciationName", TzAssignmentFilter.depreciationFID, TzDepreciationFilter.name)]
        depreciationName = 2,

        [TzReference("depreciationRate", TzAssignmentFilter.depreciationFID, TzDepreciationFilter.rate)]
        depreciationRate = 3,

        [TzReference("capitalParterName", TzAssignmentFilter.capitalPartnerFID, TzPartnerFilter.name)]
        capitalParterName = 4,

        [TzReference("capitalParterParticipation", TzAssignmentFilter.capitalPartnerFID, TzPartnerFilter.participation)]
        capitalParterParticipation = 5,

        [TzReference("capitalParterDescription", TzAssignmentFilter.capitalPartnerFID, TzPartnerFilter.description)]
        capitalParterDescription = 6,

        [TzReference("privateParterName", TzAssignmentFilter.privatePartnerFID, TzPartnerFilter.name)]
        privateParterName = 7,

        [TzReference("privateParterParticipation", TzAssignmentFilter.privatePartnerFID, TzPartnerFilter.participation)]
        privateParterParticipation = 8,

        [TzReference("privateParterDescription", TzAssignmentFilter.privatePartnerFID, TzPartnerFilter.description)]
        privateParterDescription = 9,

        [TzReference("interestName", TzAssignmentFilter.interestFID, TzInterestFilter.name)]
        interestName = 10
    }
    #endregion Enum TzAssignmentFrnFilter

    #region Enum TzBalanceFilter

    /// <summary>
    /// Each Balance row links a fiscal year and an account. Both keys are TzCoincedenceField
    /// members and both join with TzRemoveConstraint.Auto.
    /// </summary>
    [TzSetupTable(TzTable.Balance)]
    public enum TzBalanceFilter
    {
        [TzField("balanceID", TzFieldType.Integer1m)]
        balanceID = 0,

        [TzField("fiscalYearFID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        [TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto)]
        fiscalYearFID = 1,

        [TzField("accountFID", TzFieldType.Integer1m)]
        [TzJoin(TzAccountFilter.accountID, TzRemoveConstraint.Auto)]
        [TzCoincedenceField]
        accountFID = 2,

        /// <summary>
        /// Debit and credit totals come in plain, resultCF and FC variants. numDebit and numCredit
        /// follow as Integer0 counts.
        /// </summary>
        [TzField("amountDebit", TzFieldType.Decimal0)]
        amountDebit = 3,

        [TzField("amountCredit", TzFieldType.Decimal0)]
        amountCredit = 4,

        [TzField("resultCFDebitAmount", TzFieldType.Decimal0)]
        resultCFDebitAmount = 5,

        [TzField("resultCFCreditAmount", TzFieldType.Decimal0)]
        resultCFCreditAmount = 6,

        [TzField("amountDebitFC", TzFieldType.Decimal0)]
        amountDebitFC = 7,

        [TzField("amountCreditFC", TzFieldType.Decimal0)]
        amountCreditFC = 8,

        [TzField("numDebit", TzFieldType.Integer0)]
        numDebit = 9,
        [TzField("numCredit", TzFieldType.Integer0)]
        numCredit = 10
    }
    #endregion Enum TzBalanceFilter

    #region Enum TzBalanceFrnFilter

    /// <summary>
    /// Derived Balance fields. accCode chains twice: accountFID leads to TzAccountFrnFilter.code,
    /// which then follows coaTreeViewFID to TzCOATreeViewFilter.code. The code shown for a balance
    /// is therefore the COA element's code.
    /// </summary>
    [TzSetupTable(TzTable.Balance, true)]
    public enum TzBalanceFrnFilter
    {
        /// <summary>
        /// The balance's client is reached through the fiscal year. Account and Assignment reach
        /// theirs through the COA element instead.
        /// </summary>
        [TzReference("clientFID", TzBalanceFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
        clientFID = 0,

        [TzReference("accTypeFID", TzBalanceFilter.accountFID, TzAccountFilter.accTypeFID)]
        accTypeFID = 1,

        [TzReference("accAreaFID", TzBalanceFilter.accountFID, TzAccountFrnFilter.accAreaFID)]
        accAreaFID = 2,

        [TzReference("accCode", TzBalanceFilter.accountFID, TzAccountFrnFilter.code)]
        accCode = 3,

        /// <summary>
        /// balance and balanceFC pass false as the third argument, so unlike
        /// TzAccountFrnFilter.balance they name no TzCriteriaFilter.
        /// </summary>
        [TzField("balance", TzFieldType.Decimal0, false)]
        balance = 4,

        [TzField("balanceFC", TzFieldType.Decimal0, false)]
        balanceFC = 5
    }
    #endregion Enum TzBalanceFrnFilter

    #region Enum TzBankAccountDataView

    /// <summary>
    /// A view over bank accounts in which each member points through TzItem at a stored or derived
    /// field. The id fields pass TzSelectField(true) with no position, and clientFID has no
    /// TzSelectField. The visible columns pass positions 0 to 8 in declaration order.
    /// </summary>
    public enum TzBankAccountDataView
    {
        [TzItem(TzBankAccountFilter.bankAccountID)]
        [TzSelectField(true)]
        bankAccountID = 0,

        [TzItem(TzBankAccountFilter.clientFID)]
        clientFID = 1,

        [TzItem(TzBankAccountFilter.accountFID)]
        [TzSelectField(true)]
        accountFID = 2,

        [TzItem(TzBankAccountFilter.bankAccountTypeFID)]
        [TzSelectField(true)]
        bankAccountTypeFID = 3,

        [TzItem(TzBankAccountFilter.bankFID)]
        [TzSelectField(true)]
        bankFID = 4,

        /// <summary>
        /// name and iban use TzTextCriteria, and the other visible columns use TzCriteriaField. All
        /// of them pass TzFilterDependentType.Client.
        /// </summary>
        [TzItem(TzBankAccountFilter.name)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 0)]
        name = 5,

        /// <summary>
        /// currencyCode, accountCode, bankCode, bankAccountType and isDefault come from
        /// TzBankAccountFrnFilter. The other visible columns are stored TzBankAccountFilter
        /// columns.
        /// </summary>
        [TzItem(TzBankAccountFrnFilter.currencyCode)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 1)]
        currencyCode = 6,

        [TzItem(TzBankAccountFrnFilter.accountCode)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 2)]
        accountCode = 7,

        [TzItem(TzBankAccountFilter.accountNum)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 3)]
        accountNum = 8,

        [TzItem(TzBankAccountFrnFilter.bankCode)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 4)]
        bankCode = 9,

        [TzItem(TzBankAccountFilter.iban)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 5)]
        iban = 10,

        [TzItem(TzBankAccountFilter.creditLine)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 6)]
        creditLine = 11,

        [TzItem(TzBankAccountFrnFilter.bankAccountType)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 7)]
        bankAccountType = 12,

        [TzItem(TzBankAccountFrnFilter.isDefault)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 8)]
        isDefault = 13
    }
    #endregion Enum TzBankAccountDataView

    #region Enum TzBankAccountFilter

    /// <summary>
    /// Stored Bank Account columns. clientFID and name are the TzCoincedenceField members.
    /// </summary>
    [TzSetupTable(TzTable.BankAccount)]
    public enum TzBankAccountFilter
    {
        [TzField("bankAccountID", TzFieldType.Integer1m)]
        [TzDescription("Bank Account unique identifier", TzRequieredState.requiered)]
        bankAccountID = 0,

        [TzField("clientFID", TzFieldType.Integer1m)]
        [TzCoincedenceField]
        [TzDescription("Link to client", TzRequieredState.requiered)]
        [TzJoin(TzClientFilter.clientID)]
        clientFID = 1,

        [TzField("accountFID", TzFieldType.Integer1m)]
        [TzDescription("Link to account", TzRequieredState.requiered)]
        [TzJoin(TzAccountFilter.accountID)]
        accountFID = 2,

        /// <summary>
        /// bankFID is the only field in this file described with TzRequieredState.both.
        /// </summary>
        [TzField("bankFID", TzFieldType.Integer1m)]
        [TzDescription("Link to bank", TzRequieredState.both)]
        [TzJoin(TzBankFilter.bankID)]
        bankFID = 3,

        /// <summary>
        /// The codes in the description match TzBankAccountType: BankAccount = 1, PostalAccount =
        /// 2, GLAccount = 3.
        /// </summary>
        [TzField("bankAccountTypeFID", TzFieldType.Integer1m)]
        [TzDescription("Type of bankAccount (BankAccount = 1, PostalAccount = 2,GLAccount = 3)", TzRequieredState.requiered)]
        [TzJoin(TzBankAccountTypeFilter.bankAccountTypeID)]
        bankAccountTypeFID = 4,

        [TzField("accountNum", TzFieldType.String, 0, 36)]
        [TzDescription("Bank account number", TzRequieredState.optional)]
        accountNum = 5,

        [TzField("name", TzFieldType.String, 1, 52)]
        [TzCoincedenceField]
        [TzLocalization(7600, "name")]
        [TzDescription("Name of bank account", TzRequieredState.requiered)]
        name = 6,

        [TzField("iban", TzFieldType.String, 0, 22)]
        [TzDescription("IBAN", TzRequieredState.optional)]
        iban = 7,

        [TzField("creditLine", TzFieldType.Decimal0)]
        [TzDescription("Credit line(limit) of bank account", TzRequieredState.optional)]
        creditLine = 8
    }
    #endregion Enum TzBankAccountFilter

    #region Enum TzBankAccountFrnFilter

    /// <summary>
    /// Derived Bank Account fields. Bank details come through bankFID, type names through
    /// bankAccountTypeFID, and currency and balance data through accountFID.
    /// </summary>
    [TzSetupTable(TzTable.BankAccount, true)]
    public enum TzBankAccountFrnFilter
    {
        [TzValidationField]
        [TzReference("bankCode", TzBankAccountFilter.bankFID, TzBankFilter.code)]
        [TzDescription("Code of linked bank", TzRequieredState.optional)]
        bankCode = 0,

        [TzValidationField]
        [TzReference("bankName", TzBankAccountFilter.bankFID, TzBankFilter.name)]
        [TzDescription("Name of linked currency", TzRequieredState.optional)]
        bankName = 1,

        [TzReference("bankAddress", TzBankAccountFilter.bankFID, TzBankFilter.address)]
        bankAddress = 2,

        [TzReference("bankCity", TzBankAccountFilter.bankFID, TzBankFilter.city)]
        bankCity = 3,

        [TzReference("bankZipCode", TzBankAccountFilter.bankFID, TzBankFilter.zipCode)]
        bankZipCode = 4,

        [TzReference("bankCountryCode", TzBankAccountFilter.bankFID, TzBankFrnFilter.countryCode)]
        bankCountryCode = 5,

        [TzReference("bankPostAddress", TzBankAccountFilter.bankFID, TzBankFilter.postAddress)]
        bankPostAddress = 6,

        /// <summary>
        /// bankAccountType reads the derived locName, while bankAccountTypeName reads the stored
        /// name. Only bankAccountTypeName carries TzValidationField.
        /// </summary>
        [TzReference("bankAccountType", TzBankAccountFilter.bankAccountTypeFID, TzBankAccountTypeFrnFilter.locName)]
        bankAccountType = 7,

        [TzValidationField]
        [TzReference("bankAccountTypeName", TzBankAccountFilter.bankAccountTypeFID, TzBankAccountTypeFilter.name)]
        bankAccountTypeName = 8,

        [TzValidationField]
        [TzReference("accountCode", TzBankAccountFilter.accountFID, TzAccountFrnFilter.code)]
        [TzDescription("Code of linked account", TzRequieredState.optional)]
        accountCode = 9,

        /// <summary>
        /// currencyFID reads the account's stored column directly. currencyCode, currencyRate and
        /// currencyUnit instead target TzAccountFrnFilter and so take one more hop through the
        /// account's currencyFID.
        /// </summary>
        [TzReference("currencyFID", TzBankAccountFilter.accountFID, TzAccountFilter.currencyFID)]
        currencyFID = 10,

        [TzReference("currencyCode", TzBankAccountFilter.accountFID, TzAccountFrnFilter.currencyCode)]
        currencyCode = 11,

        [TzReference("currencyRate", TzBankAccountFilter.accountFID, TzAccountFrnFilter.currencyRate)]
        currencyRate = 12,

        [TzReference("currencyUnit", TzBankAccountFilter.accountFID, TzAccountFrnFilter.currencyUnit)]
        currencyUnit = 13,

        /// <summary>
        /// accountBalance targets TzAccountFrnFilter.balance, a computed field with
        /// TzCriteriaFilter.accountBalance, so the bank account shows the linked account's balance.
        /// </summary>
        [TzReference("accountBalance", TzBankAccountFilter.accountFID, TzAccountFrnFilter.balance)]
        accountBalance = 14,

        /// <summary>
        /// defBankAccountFID and isDefault are computed TzFieldType.False fields, each with its own
        /// TzCriteriaFilter value. TzBankAccountDataView exposes isDefault as its last column.
        /// </summary>
        [TzField("defBankAccountFID", TzFieldType.False, TzCriteriaFilter.defBankAccountFID)]
        defBankAccountFID = 15,

        [TzField("isDefault", TzFieldType.False, TzCriteriaFilter.isDefaultBankAccount)]
        isDefault = 16,

        [TzReference("noAccBalance", TzBankAccountFilter.accountFID, TzAccountFrnFilter.noAccBalance)]
        noAccBalance = 17
    }
    #endregion Enum TzBankAccountFrnFilter

    #region Enum TzBankAccountType

    /// <summary>
    /// Values 1 to 3 match the codes in the description of TzBankAccountFilter.bankAccountTypeFID.
    /// None = 0 is the only member without a TzLocalization.
    /// </summary>
    public enum TzBankAccountType
    {
        None = 0,

        [TzLocalization(531807, "BankAccount")]
        BankAccount = 1,

        [TzLocalization(531809, "PostalAccount")]
        PostalAccount = 2,

        [TzLocalization(531808, "GLAccount")]
        GLAccount = 3
    }
    #endregion Enum TzBankAccountType

    #region Enum TzBankAccountTypeFilter

    [TzSetupTable(TzTable.BankAccountType)]
    public enum TzBankAccountTypeFilter
    {
        [TzField("bankAccountTypeID", TzFieldType.Integer1m)]
        bankAccountTypeID = 0,

        [TzField("name", TzFieldType.String, 1, 30)]
        [TzCoincedenceField]
        name = 1
    }
    #endregion Enum TzBankAccountTypeFilter

    #region Enum TzBankAccountTypeFrnFilter

    /// <summary>
    /// locName is read by TzBankAccountFrnFilter.bankAccountType.
    /// </summary>
    [TzSetupTable(TzTable.BankAccountType, true)]
    public enum TzBankAccountTypeFrnFilter
    {
        [TzField("locName", TzFieldType.String, TzCriteriaFilter.bankAccountTypeName)]
        locName = 0
    }
    #endregion Enum TzBankAccountTypeFrnFilter

    #region Enum TzBankDataView

    /// <summary>
    /// Bank view. The second TzSelectField argument runs from 0 to 8 but not in declaration order:
    /// zipCode and city take 2 and 3, ahead of address at 4 and postAddress at 5. The member named
    /// country points at the derived countryCode.
    /// </summary>
    public enum TzBankDataView
    {
        [TzItem(TzBankFilter.bankID)]
        [TzSelectField(true)]
        bankID = 0,

        [TzItem(TzBankFilter.clientFID)]
        clientFID = 1,

        [TzItem(TzBankFilter.code)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 0)]
        code = 2,

        [TzItem(TzBankFilter.name)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 1)]
        name = 3,

        [TzItem(TzBankFilter.address)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 4)]
        address = 4,

        [TzItem(TzBankFilter.postAddress)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 5)]
        postAddress = 5,

        [TzItem(TzBankFilter.zipCode)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 2)]
        zipCode = 6,

        [TzItem(TzBankFilter.city)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 3)]
        city = 7,

        [TzItem(TzBankFrnFilter.countryCode)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 6)]
        country = 8,

        /// <summary>
        /// bankPC and country use TzCriteriaField, while the other visible columns use
        /// TzTextCriteria.
        /// </summary>
        [TzItem(TzBankFilter.bankPC)]
        [TzCriteriaField(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 7)]
        bankPC = 9,

        [TzItem(TzBankFilter.swift)]
        [TzTextCriteria(TzFilterDependentType.Client)]
        [TzOrderField]
        [TzSelectField(true, 8)]
        swift = 10,

        [TzItem(TzBankFilter.countryFID)]
        [TzSelectField(true)]
        countryFID = 11
    }
    #endregion Enum TzBankDataView

    #region Enum TzBankFilter

    /// <summary>
    /// Stored Bank columns. clientFID and code are the TzCoincedenceField members, and code is the
    /// only one with a TzLocalization.
    /// </summary>
    [TzSetupTable(TzTable.Bank)]
    public enum TzBankFilter
    {
        [TzField("bankID", TzFieldType.Integer1m)]
        [TzDescription("Bank unique identifier", TzRequieredState.requiered)]
        bankID = 0,

        [TzField("clientFID", TzFieldType.Integer1m)]
        [TzDescription("Link to client", TzRequieredState.requiered)]
        [TzJoin(TzClientFilter.clientID)]
        [TzCoincedenceField]
        clientFID = 1,

        [TzField("code", TzFieldType.String, 1, 12)]
        [TzCoincedenceField]
        [TzLocalization(7300, "code")]
        [TzDescription("Bank code", TzRequieredState.requiered)]
        code = 2,

        [TzField("name", TzFieldType.String, 1, 64)]
        [TzDescription("Name of bank", TzRequieredState.optional)]
        name = 3,

        [TzField("address", TzFieldType.String, 0, 64)]
        [TzDescription("Bank address", TzRequieredState.optional)]
        address = 4,

        [TzField("postAddress", TzFieldType.String, 0, 64)]
        [TzDescription("Bank post address", TzRequieredState.optional)]
        postAddress = 5,

        [TzField("city", TzFieldType.String, 0, 64)]
        [TzDescription("Bank city", TzRequieredState.optional)]
        city = 6,

        [TzField("bankPC", TzFieldType.String, 0, 22)]
        [TzDescription("Bank postal code", TzRequieredState.optional)]
        bankPC = 7,

        [TzField("swift", TzFieldType.String, 0, 12)]
        [TzDescription("SWIFT", TzRequieredState.optional)]
        swift = 8,

        [TzField("zipCode", TzFieldType.String, 0, 22)]
        [TzDescription("Bank zip code", TzRequieredState.optional)]
        zipCode = 9,

        /// <summary>
        /// countryFID is the link that TzBankFrnFilter.countryCode follows to TzCountryFilter.code.
        /// </summary>
        [TzField("countryFID", TzFieldType.Integer1m)]
        [TzDescription("Link to country", TzRequieredState.optional)]
        [TzJoin(TzCountryFilter.countryID)]
        countryFID = 10
    }
    #endregion Enum TzBankFilter

    #region Enum TzBankFrnFilter

    [TzSetupTable(TzTable.Bank, true)]
    public enum TzBankFrnFilter
    {
        [TzReference("countryCode", TzBankFilter.countryFID, TzCountryFilter.code)]
        [TzDescription("Code of linked country", TzRequieredState.optional)]
        countryCode = 0
    }
    #endregion Enum TzBankFrnFilter

    #region Class TzBankSyncColumnsNames

    /// <summary>
    /// Holds the text of a bank column header as a constant, accented letter included. Any change
    /// to the spelling reaches every user of the constant.
    /// </summary>
    public static class TzBankSyncColumnsNames
    {
        public const string FrenchBankNameColumnName = "Banque/établissement";
    }
    #endregion Class TzBankSyncColumnsNames

    #region Enum TzBankSyncProcessState

    /// <summary>
    /// Both default texts end in a colon followed by a space.
    /// </summary>
    public enum TzBankSyncProcessState
    {
        [TzLocalization(282014, "Downloading file: ")]
        Download = 0,

        [TzLocalization(282015, "Preparing file: ")]
        Prepare = 1
    }
    #endregion Enum TzBankSyncProcessState

    #region Enum TzBaseStringAliases

    /// <summary>
    /// Each member passes itself as the first TzDSStringAlias argument, then a source name, a field
    /// name and one or more alias strings. clientNum lists two aliases, Client# and ClientNum.
    /// TzAliasLocName repeats the first alias, so editing an alias means editing both attributes.
    /// </summary>
    public enum TzBaseStringAliases
    {
        [TzDSStringAlias(TzBaseStringAliases.clientNum, "CurrentClient", "code", "Client#", "ClientNum")]
        [TzAliasLocName(534407, "Client#")]
        [TzLocalization(534400, "Client Number")]
        clientNum = 0,

        [TzDSStringAlias(TzBaseStringAliases.clientName, "CurrentClient", "name", "ClientName")]
        [TzAliasLocName(534408, "ClientName")]
        [TzLocalization(534401, "Client Name")]
        clientName = 1,

        [TzDSStringAlias(TzBaseStringAliases.clientStreet, "CurrentClient", "street", "ClienStreet")]
        [TzAliasLocName(534409, "ClienStreet")]
        [TzLocalization(534402, "Client Address")]
        clientStreet = 2,

        [TzDSStringAlias(TzBaseStringAliases.clientZIP, "CurrentClient", "zip", "ClientZip")]
        [TzAliasLocName(534410, "ClientZip")]
        [TzLocalization(534403, "Client Country/ZIP")]
        clientZIP = 3,

        [TzDSStringAlias(TzBaseStringAliases.clientCity, "CurrentClient", "city", "ClientCity")]
        [TzAliasLocName(534411, "ClientCity")]
        [TzLocalization(534404, "Client City")]
        clientCity = 4,

        [TzDSStringAlias(TzBaseStringAliases.clientCurrency, "CurrentClient", "currency", "ClientCurrency")]
        [TzAliasLocName(534412, "ClientCurrency")]
        [TzLocalization(534405, "Client Key Currency Code")]
        clientCurrency = 5,

        /// <summary>
        /// date is the only member drawing from Current_Date. All the others draw from
        /// CurrentClient.
        /// </summary>
        [TzDSStringAlias(TzBaseStringAliases.date, "Current_Date", "date", "date")]
        [TzAliasLocName(534413, "date")]
        [TzLocalization(534406, "Current Date")]
        date = 6
    }
    #endregion Enum TzBaseStringAliases

    #region Enum TzBudgetFilter

    /// <summary>
    /// Stored Budget columns. A budget belongs to a fiscal year joined with
    /// TzRemoveConstraint.Auto, and fiscalYearFID and name are the TzCoincedenceField members.
    /// </summary>
    [TzSetupTable(TzTable.Budget)]
    public enum TzBudgetFilter
    {
        [TzField("budgetID", TzFieldType.Integer1m)]
        [TzDescription("Budget unique identifier", TzRequieredState.requiered)]
        budgetID = 0,

        /// <summary>
        /// This is the only member in this file marked AutoExportable.
        /// </summary>
        [TzField("fiscalYearFID", TzFieldType.Integer1m)]
        [TzDescription("Link to fiscal year", TzRequieredState.requiered)]
        [TzExportField(TzExportFieldKind.AutoExportable)]
        [TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto)]
        [TzCoincedenceField]
        fiscalYearFID = 1,

        [TzField("name", TzFieldType.String, 1, 24)]
        [TzDescription("Name of budget", TzRequieredState.optional)]
        [TzCoincedenceField]
        name = 2,

        [TzField("comment", TzFieldType.String, 0, 64)]
        [TzDescription("Commentary to budget", TzRequieredState.optional)]
        comment = 3
    }
    #endregion Enum TzBudgetFilter
}
