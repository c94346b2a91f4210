/*
 * Describes TzTable.VATRate, where each row ties a VAT to a VAT period with a rate and a quote. A
 * second enum, whose TzSetupTable takes true, reads VAT and period values through vatFID and
 * vatPeriodFID.
 */
namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of vat rate table
    /// </summary>
    [TzSetupTable(TzTable.VATRate)]
    public enum TzVATRateFilter
    {
        [TzField("vatRateID", TzFieldType.Integer1m)
        ,TzDescription("VATRate unique identifier", TzRequieredState.requiered)]
        vatRateID = 0,

        /// <summary>
        /// vatFID and vatPeriodFID both use TzRemoveConstraint.Auto and are marked
        /// TzCoincedenceField; TzVATFilter.vatID names vatFID in its own TzJoin.
        /// </summary>
        [TzField("vatFID", TzFieldType.Integer1m), 
        TzCoincedenceField, 
        TzJoin(TzVATFilter.vatID, TzRemoveConstraint.Auto)
        ,TzDescription("Link to VAT", TzRequieredState.requiered)]
        vatFID = 1,

        [TzField("vatPeriodFID", TzFieldType.Integer1m), 
        TzCoincedenceField, TzJoin(TzVATPeriodFilter.vatPeriodID, TzRemoveConstraint.Auto)
        ,TzDescription("Link to VAT period", TzRequieredState.requiered)]
        vatPeriodFID = 2,

        /// <summary>
        /// rate uses TzFieldType.Decimal0 and quote uses Decimal100, and only quote is described as
        /// optional.
        /// </summary>
        [TzField("rate", TzFieldType.Decimal0)
        ,TzDescription("VAT rate", TzRequieredState.requiered)]
        rate = 3,

        [TzField("quote", TzFieldType.Decimal100)
        ,TzDescription("VAT quote(percentage)", TzRequieredState.optional)]
        quote = 4,
    }

    /// <summary>
    /// Contains containst for filter names of vat rate fournier table
    /// </summary>
    [TzSetupTable(TzTable.VATRate, true)]
    public enum TzVATRateFrnFilter
    {
        /// <summary>
        /// Every reference in this enum except dateFrom goes through vatFID into TzVATFilter or
        /// TzVATFrnFilter.
        /// </summary>
        [TzReference("clientFID", TzVATRateFilter.vatFID, TzVATFilter.clientFID)]
        clientFID = 0,

        /// <summary>
        /// creates for xml file.
        /// </summary>
        [TzReference("code", TzVATRateFilter.vatFID, TzVATFilter.code),
        TzDescription("Code of the VAT to which rate is linked", TzRequieredState.optional)
        ,TzValidationField]
        code = 1,

        /// <summary>
        /// isInclusive and isInputTax repeat the VAT's two flags under the same names.
        /// </summary>
        [TzReference("isInclusive", TzVATRateFilter.vatFID, TzVATFilter.isInclusive)]
        isInclusive = 2,

        [TzReference("isInputTax", TzVATRateFilter.vatFID, TzVATFilter.isInputTax)]
        isInputTax = 3,

        /// <summary>
        /// accountFID gives the VAT's account key. The accountCode member below reads
        /// TzVATFrnFilter.accountCode, which is itself a reference from the VAT through accountFID,
        /// so that value chains through two references.
        /// </summary>
        [TzReference("accountFID", TzVATRateFilter.vatFID, TzVATFilter.accountFID)]
        accountFID = 4,

        /// <summary>
        /// accountFID
        /// </summary>
        [TzReference("accountCode", TzVATRateFilter.vatFID, TzVATFrnFilter.accountCode)]
        accountCode = 5,
        
        /// <summary>
        /// vatPeriodFID
        /// </summary>
        [TzReference("dateFrom", TzVATRateFilter.vatPeriodFID, TzVATPeriodFilter.dateFrom)
        ,TzValidationField,TzXmlDateReplaceField(TzFiscalYearFilter.dateFrom)]
        dateFrom = 6
    }
}
