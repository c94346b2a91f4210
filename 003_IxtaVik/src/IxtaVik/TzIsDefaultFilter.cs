/*
 * Declares the fields of the TzTable.IsDefault table, which holds per-client defaults: country,
 * currency, language, payment types and term, a set of accounts, running numbers for parties,
 * invoices and reminders, and report options. Each member is described by TzField and
 * TzDescription, and most link fields carry a TzJoin to another table's key. Several joins target
 * the same key and differ only by a qualifier string; TzIsDefaultFrnFilter starts from these link
 * fields to read codes. Values are implicit, from 0 for defaultID to 31 for isLeftPosition.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Перечислениее полей таблицы IsDefault
    /// </summary>
    [ TzSetupTable ( TzTable.IsDefault ) ] 
    public enum TzIsDefaultFilter
    {
        /// <summary>
        /// defaultID is marked optional and has no join. clientFID, next, is the only member here
        /// with TzCoincedenceField.
        /// </summary>
        [ TzDescription ( "Default unique identifier" , TzRequieredState.optional ) ]
        [ TzField ( "defaultID" , TzFieldType.Integer1m ) ]
        defaultID,

        [ TzDescription ( "Link to Client" , TzRequieredState.requiered ) ]
        [ TzCoincedenceField ]
        [ TzField ( "clientFID" , TzFieldType.Integer1m ) ]
        [ TzJoin ( TzClientFilter.clientID ) ]
        clientFID,

        /// <summary>
        /// The country, currency and language joins pass no qualifier. TzIsDefaultFrnFilter reads
        /// defCountryCode, defCurrencyCode and defLanguageCode through them.
        /// </summary>
        [ TzDescription ( "Link to Client's Country" , TzRequieredState.requiered ) ]
        [ TzJoin ( TzCountryFilter.countryID ) ]
        [ TzField ( "defCountryFID" , TzFieldType.Integer1m ) ]
        defCountryFID,

        [ TzDescription ( "Link to Client's Currency" , TzRequieredState.requiered ) ]
        [ TzJoin ( TzCurrencyFilter.currencyID ) ]
        [ TzField ( "defCurrencyFID" , TzFieldType.Integer1m ) ]
        defCurrencyFID,

        [ TzDescription ( "Link to Client's Language" , TzRequieredState.requiered ) ]
        [ TzJoin ( TzLanguageFilter.languageID ) ]
        [ TzField ( "defLanguageFID" , TzFieldType.Integer1m ) ]
        defLanguageFID,

        [ TzDescription ( "Link to default Client's Internal Bank Account" , TzRequieredState.optional ) ]
        [ TzJoin ( TzBankAccountFilter.bankAccountID ) ]
        [ TzField ( "defBankAccountFID" , TzFieldType.Integer1m ) ]
        defBankAccountFID,    

        /// <summary>
        /// The two pay type joins target the same key, TzPayTypeFilter.payTypeID, and differ only
        /// by the qualifier; both are TzDefaultField members. The qualifier Deb is also used by
        /// defDebtorAccountFID, but there on TzAccountFilter.accountID, so a qualifier is distinct
        /// only together with its target.
        /// </summary>
        [ TzDescription ( "Link to default debit payment type" , TzRequieredState.requiered ) ]
        [ TzJoin ( TzPayTypeFilter.payTypeID , "Deb" ) ] //qualificator Debit
        [ TzDefaultField ]
        [ TzField ( "defDebitPaymentTypeFID" , TzFieldType.Integer1m ) ]
        defDebitPaymentTypeFID,

        [ TzDescription ( "Link to default credit payment type" , TzRequieredState.requiered ) ]
        [ TzJoin ( TzPayTypeFilter.payTypeID , "Cre" ) ] //qualificator Credit
        [ TzDefaultField ]
        [ TzField ( "defCreditPaymentTypeFID" , TzFieldType.Integer1m ) ]
        defCreditPaymentTypeFID,

        [ TzDescription ( "Link to default Payment Term" , TzRequieredState.requiered ) ]
        [ TzJoin ( TzPayTermFilter.payTermID ) ]
        [ TzField ( "defPaymentTermFID" , TzFieldType.Integer1m ) ]
        defPaymentTermFID,

        /// <summary>
        /// Every join to TzAccountFilter.accountID uses TzRemoveConstraint.Resolve and its own
        /// qualifier. There are ten: DebDisc, CreDisc, DebWrite, CreWrite, Fee, Deb, Cre, Money,
        /// Accrual and Deferral. A further account link would take a qualifier not already used
        /// with this target.
        /// </summary>
        [ TzDescription ( "Link to debtor discount Account" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "DebDisc" , TzRemoveConstraint.Resolve ) ] // qualificator DiscountDebit
        [ TzField ( "defDebtorDiscountAccountFID" , TzFieldType.Integer1m ) ]
        defDebtorDiscountAccountFID,

        [ TzDescription ( "Link to creditor discount Account" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "CreDisc" , TzRemoveConstraint.Resolve ) ] // qualificator DiscountCredit
        [ TzField ( "defCreditorDiscountAccountFID" , TzFieldType.Integer1m ) ]
        defCreditorDiscountAccountFID,

        [ TzDescription ( "Link to debtor write Off Account" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "DebWrite" , TzRemoveConstraint.Resolve ) ] // qualificator DebtorWrite
        [ TzField ( "defDebtorWriteOffAccountFID" , TzFieldType.Integer1m) ]
        defDebtorWriteOffAccountFID,

        [ TzDescription ( "Link to creditor write Off Account" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "CreWrite" , TzRemoveConstraint.Resolve ) ] // qualificator CreditorWrite
        [ TzField ( "defCreditorWriteOffAccountFID" , TzFieldType.Integer1m ) ]
        defCreditorWriteOffAccountFID,

        [ TzDescription ( "Link to default fee Account" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "Fee" , TzRemoveConstraint.Resolve ) ] // qualificator Fee
        [ TzField ( "defFeeAccountFID" , TzFieldType.Integer1m ) ]
        defFeeAccountFID,

        [ TzDescription ( "Link to default debtor Account (used in Payment(Transaction) Method)" , TzRequieredState.optional ) ]        
        [ TzJoin ( TzAccountFilter.accountID , "Deb" , TzRemoveConstraint.Resolve ) ] // qualificator Debit
        [ TzField ( "defDebtorAccountFID" , TzFieldType.Integer1m ) ]
        defDebtorAccountFID,

        [ TzDescription ( "Link to default creditor Account (used in Payment(Transaction) Method)" , TzRequieredState.optional ) ]        
        [ TzJoin ( TzAccountFilter.accountID , "Cre" , TzRemoveConstraint.Resolve ) ] // qualificator Credit
        [ TzField ( "defCreditorAccountFID" , TzFieldType.Integer1m ) ]
        defCreditorAccountFID,

        /// <summary>
        /// Of the ten account links, this is the only one that TzIsDefaultFrnFilter gives no code
        /// reference.
        /// </summary>
        [ TzDescription ( "Link to default money Account" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "Money" , TzRemoveConstraint.Resolve ) ] // qualificator Money
        [ TzField ( "defMoneyAccountFID" , TzFieldType.Integer1m) ]
        defMoneyAccountFID,

        /// <summary>
        /// defBudgetPeriodFID carries no TzJoin, so unlike the other link fields it is not linked
        /// to another table here.
        /// </summary>
        [ TzDescription  ( "Kind of default budget representation (4  = Quarters, 8 = Months)" , TzRequieredState.optional ) ] 
        [ TzField ( "defBudgetPeriodFID" , TzFieldType.Integer1m ) ]
        defBudgetPeriodFID,

        /// <summary>
        /// TzDefaultField marks nine members: defDebitPaymentTypeFID, defCreditPaymentTypeFID,
        /// defAutoDiscountAmount, defNoReminderAmount, clientConfig, defRecurrentBeginDate,
        /// defRecurrentEndDate, inclAddressInReport and isLeftPosition. No account link here
        /// carries it, whereas the account codes in TzIsDefaultFrnFilter do.
        /// </summary>
        [ TzDescription ( "Default discount amount" , TzRequieredState.optional ) ]
        [ TzDefaultField ]
        [ TzField ( "defAutoDiscountAmount" , TzFieldType.Decimal0 ) ]
        defAutoDiscountAmount,

        [ TzDescription ( "Maximum Amount with which invoices do not proposed to reminders" , TzRequieredState.optional ) ]
        [ TzDefaultField ]
        [ TzField ( "defNoReminderAmount" , TzFieldType.Decimal0 ) ]
        defNoReminderAmount,

        /// <summary>
        /// The four current-number fields use TzFieldType.Integer1 rather than the Integer1m used
        /// by the link fields, and all four are required.
        /// </summary>
        [ TzDescription ( "Current Party Number" , TzRequieredState.requiered ) ]
        [ TzField ( "currPartyNum" , TzFieldType.Integer1 ) ]
        currPartyNum,

        [ TzDescription ( "Current Purchase Invoice Number" , TzRequieredState.requiered ) ]
        [ TzField ( "currPurchaseInvoiceNum" , TzFieldType.Integer1 ) ]
        currPurchaseInvoiceNum,

        [ TzDescription ( "Current Sales Invoice Number" , TzRequieredState.requiered ) ]
        [ TzField ( "currSalesInvoiceNum" , TzFieldType.Integer1 ) ]
        currSalesInvoiceNum,

        [ TzDescription ( "Current Reminder Number" , TzRequieredState.requiered) ]
        [ TzField ( "currReminderNum" , TzFieldType.Integer1 ) ]
        currReminderNum,    

        /// <summary>
        /// clientConfig is the only member with TzFieldType.Array and the required state none.
        /// </summary>
        [ TzDescription ( "Archived XML Client config (handled by the system)" , TzRequieredState.none ) ]
        [ TzDefaultField ]
        [ TzField ( "clientConfig" , TzFieldType.Array ) ]
        clientConfig,        

        [ TzDescription ( "Default account which used in accruals recurrent transactions" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "Accrual" , TzRemoveConstraint.Resolve ) ] // qualificator Accrual
        [ TzField ( "defAccrualAccountFID" , TzFieldType.Integer1m ) ]
        defAccrualAccountFID,

        [ TzDescription ( "Default account which used in deferrals recurrent transactions" , TzRequieredState.optional ) ]
        [ TzJoin ( TzAccountFilter.accountID , "Deferral" , TzRemoveConstraint.Resolve ) ] // qualificator Deferral
        [ TzField ( "defDeferralAccountFID" , TzFieldType.Integer1m ) ]
        defDeferralAccountFID,

        /// <summary>
        /// The recurrent begin and end dates are declared as String fields with 0 and 64, not as
        /// TzFieldType.Date.
        /// </summary>
        [ TzDescription ( "Default begin date of recurrent transaction" , TzRequieredState.optional ) ]
        [ TzDefaultField ]
        [ TzField ( "defRecurrentBeginDate" , TzFieldType.String , 0 , 64 ) ]
        defRecurrentBeginDate,

        [ TzDescription ( "Default end date of recurrent transaction" , TzRequieredState.optional ) ]
        [ TzDefaultField ]
        [ TzField ( "defRecurrentEndDate" , TzFieldType.String , 0 , 64 ) ]
        defRecurrentEndDate,

        /// <summary>
        /// Both report options use TzFieldType.True.
        /// </summary>
        [ TzDescription ( "Whether the client address included to reminder report" , TzRequieredState.optional ) ]
        [ TzDefaultField ]
        [ TzField ( "inclAddressInReport" , TzFieldType.True ) ]
        inclAddressInReport,

        /// <summary>
        /// defRepLanguageFID has no TzJoin, unlike defLanguageFID, which joins
        /// TzLanguageFilter.languageID.
        /// </summary>
        [ TzDescription ( "Default Report Language" , TzRequieredState.optional ) ]
        [ TzField ( "defRepLanguageFID" , TzFieldType.Integer1m ) ]
        defRepLanguageFID,

        [ TzDescription ( "Position of text in reminder reports" , TzRequieredState.optional ) ]
        [ TzDefaultField ]
        [ TzField ( "isLeftPosition" , TzFieldType.True ) ]
        isLeftPosition,
    } 
}
