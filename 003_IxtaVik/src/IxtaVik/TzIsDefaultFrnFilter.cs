/*
 * Lists code columns read from other tables for the IsDefault table, with true as the second
 * TzSetupTable argument. Each member is a TzReference giving its own name, the TzIsDefaultFilter
 * link field to start from and the target column; for example, defCurrencyCode goes from
 * defCurrencyFID to TzCurrencyFilter.isoCode.
 */
namespace IxtaVik
{
    /// <summary>
    /// Перечисление внешних полей таблицы Is Default
    /// </summary>
    [ TzSetupTable ( TzTable.IsDefault , true ) ]
    public enum TzIsDefaultFrnFilter
    {
        /// <summary>
        /// The first three read the code columns of TzCountryFilter, TzCurrencyFilter and
        /// TzLanguageFilter directly, and none of them carries TzDefaultField.
        /// </summary>
        [ TzReference ( "defCountryCode" , TzIsDefaultFilter.defCountryFID , TzCountryFilter.code ) ]
        defCountryCode,

        [ TzReference ( "defCurrencyCode" , TzIsDefaultFilter.defCurrencyFID , TzCurrencyFilter.isoCode ) ]
        defCurrencyCode,

        [ TzReference ( "defLanguageCode" , TzIsDefaultFilter.defLanguageFID , TzLanguageFilter.code ) ]
        defLanguageCode,

        /// <summary>
        /// Every account code from here on reads TzAccountFrnFilter.code rather than a
        /// TzAccountFilter member, and each is a TzDefaultField. Which account is read comes only
        /// from the start field, whose join in TzIsDefaultFilter holds the qualifier.
        /// </summary>
        [ TzReference ( "defDebtorDiscountAccountCode" , TzIsDefaultFilter.defDebtorDiscountAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defDebtorDiscountAccountCode,

        [ TzReference ( "defCreditorDiscountAccountCode" , TzIsDefaultFilter.defCreditorDiscountAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defCreditorDiscountAccountCode,

        [ TzReference ( "defDebtorWriteOffAccountCode" , TzIsDefaultFilter.defDebtorWriteOffAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defDebtorWriteOffAccountCode,

        [ TzReference ( "defCreditorWriteOffAccountCode" , TzIsDefaultFilter.defCreditorWriteOffAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defCreditorWriteOffAccountCode,

        [ TzReference ( "defFeeAccountCode" , TzIsDefaultFilter.defFeeAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defFeeAccountCode,

        [ TzReference ( "defDebtorAccountCode" , TzIsDefaultFilter.defDebtorAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defDebtorAccountCode, 
 
        [ TzReference ( "defCreditorAccountCode" , TzIsDefaultFilter.defCreditorAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defCreditorAccountCode,  

        [ TzReference ( "defAccrualAccountCode" , TzIsDefaultFilter.defAccrualAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defAccrualAccountCode,

        [ TzReference ( "defDeferralAccountCode" , TzIsDefaultFilter.defDeferralAccountFID , TzAccountFrnFilter.code ) ]
        [ TzDefaultField ]
        defDeferralAccountCode,
    }
}
