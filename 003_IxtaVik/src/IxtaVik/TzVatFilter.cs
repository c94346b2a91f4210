/*
 * Describes TzTable.VAT as columns with TzField and TzDescription attributes. A second enum, whose
 * TzSetupTable takes true, reads the rate, period and account code through vatID and accountFID.
 * Its isUsed member is a TzField with a TzCriteriaFilter instead of a reference.
 */
using System;

namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of vat table
    /// </summary>
    [TzSetupTable(TzTable.VAT)]
    public enum TzVATFilter
    {
        /// <summary>
        /// vatID joins TzVATRateFilter.vatFID, and that column joins back to vatID, so the VAT and
        /// VAT rate tables name each other.
        /// </summary>
        [TzField("vatID", TzFieldType.Integer1m)
        ,TzDescription("VAT unique identifier", TzRequieredState.requiered),
        TzJoin(TzVATRateFilter.vatFID)]
        vatID = 0,
        /// <summary>
        /// clientFID and code are the two members in this enum marked TzCoincedenceField.
        /// </summary>
        [TzField("clientFID", TzFieldType.Integer1m),
        TzCoincedenceField, TzJoin(TzClientFilter.clientID)
        ,TzDescription("Link to client", TzRequieredState.requiered)]
        clientFID = 1,

        /// <summary>
        /// accountFID joins TzAccountFilter.accountID, and TzVATFrnFilter.accountCode reads the
        /// account code through this column.
        /// </summary>
        [TzJoin(TzAccountFilter.accountID)
        ,TzDescription("Link to account", TzRequieredState.requiered)
        ,TzField("accountFID", TzFieldType.Integer1m)]
        accountFID = 2,

        /// <summary>
        /// code passes 1 and 12 after its String type and carries localization number 10200.
        /// </summary>
        [TzField("code", TzFieldType.String, 1, 12), 
        TzCoincedenceField, TzLocalizationAttribute(10200, "code")
        ,TzDescription("VAT code", TzRequieredState.requiered)]
        code = 3,

        /// <summary>
        /// description passes 0 and 80 and, unlike the columns above, is described as optional.
        /// </summary>
        [TzField("description", TzFieldType.String, 0, 80)
        ,TzDescription("VAT description", TzRequieredState.optional)]
        description = 4,

        /// <summary>
        /// both in taxation and accounting
        /// </summary>
        [TzField("isInclusive", TzFieldType.True)
        ,TzDescription("Whether vat amount included = true or excluded = false to posting amount",
            TzRequieredState.optional)]
        isInclusive = 5,

        /// <summary>
        /// both in taxation and accounting
        /// </summary>
        [TzField("isInputTax", TzFieldType.False)
        ,TzDescription("Whether vat is input tax (used in reports)", TzRequieredState.optional)]
        isInputTax = 6
    }

    /// <summary>
    /// Contains containst for filter names of vat fournier table
    /// </summary>
    [TzSetupTable(TzTable.VAT, true)]
    public enum TzVATFrnFilter
    {
        /// <summary>
        /// vatRateFID, vatPeriodFID, rate and quote all go through vatID into TzVATRateFilter.
        /// </summary>
        [TzReference("vatRateFID", TzVATFilter.vatID, TzVATRateFilter.vatRateID)]
        vatRateFID = 0,

        [TzReference("vatPeriodFID", TzVATFilter.vatID, TzVATRateFilter.vatPeriodFID)]
        vatPeriodFID = 1,

        [TzReference("rate", TzVATFilter.vatID, TzVATRateFilter.rate)
        , TzDescription("VAT rate", TzRequieredState.optional)]
        rate = 2,

        /// <summary>
        /// quote reads TzVATRateFilter.quote, which is typed Decimal100 there.
        /// </summary>
        [TzReference("quote", TzVATFilter.vatID, TzVATRateFilter.quote),
        TzDescription("VAT quote", TzRequieredState.optional)]
        quote = 3,

        /// <summary>
        /// creates for xml file.
        /// </summary>
        [TzReference("accountCode", TzVATFilter.accountFID, TzAccountFrnFilter.code),
        TzDescription("Code of linked account", TzRequieredState.optional), TzValidationField]
        accountCode = 4,

        /// <summary>
        /// creates for xml file.
        /// </summary>
        [TzField("isUsed", TzFieldType.False, TzCriteriaFilter.isUsedVAT)]
        isUsed = 5,
    }
}
