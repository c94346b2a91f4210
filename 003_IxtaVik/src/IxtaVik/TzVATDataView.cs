/*
 * Lists the columns of a VAT data view; each member maps by TzItem to a column of TzVATFilter or
 * TzVATFrnFilter. Most members also carry TzSelectField, TzOrderField and a criteria attribute.
 * Unlike the table enums, this view has no TzSetupTable attribute.
 */
namespace IxtaVik
{
    #region vat data view description

    /// <summary>
    /// Contains containst for column names of vat data view
    /// </summary>
    public enum TzVATDataView
    {
        /// <summary>
        /// vatID and accountFID pass only true to TzSelectField, while the other selected columns
        /// add a second number; clientFID has no TzSelectField at all.
        /// </summary>
        [TzSelectField(true), TzItem(TzVATFilter.vatID)]
        vatID = 0, 

        [TzItem(TzVATFilter.clientFID)]
        clientFID = 1,

        [TzSelectField(true), TzItem(TzVATFilter.accountFID)]
        accountFID = 2,

        /// <summary>
        /// The second TzSelectField numbers run from 0 to 7 but not in member order: code is 0,
        /// description is 1 and accountCode is 2.
        /// </summary>
        [TzSelectField(true, 0),
        TzItem(TzVATFilter.code),
        TzTextCriteria(TzFilterDependentType.Client),
        TzOrderField]
        code = 3,

        /// <summary>
        /// accountCode, rate, quote and isUsed map to TzVATFrnFilter members rather than
        /// TzVATFilter columns.
        /// </summary>
        [TzSelectField(true, 2)]
        [TzCriteriaField(TzFilterDependentType.Client), 
        TzOrderField, 
        TzItem(TzVATFrnFilter.accountCode)]
        accountCode = 4,

        [TzSelectField(true, 3),
        TzItem(TzVATFilter.isInclusive),
        TzCriteriaField(TzFilterDependentType.Client),
        TzOrderField]
        isInclusive = 5,

        [TzSelectField(true, 4), 
        TzCriteriaField(TzFilterDependentType.Client), 
        TzOrderField, 
        TzItem(TzVATFilter.isInputTax)]
        isInputTax = 6,

        [TzSelectField(true, 5),
        TzCriteriaField(TzFilterDependentType.Client), 
        TzOrderField, 
        TzItem(TzVATFrnFilter.rate)]
        rate = 7,

        [TzSelectField(true, 6),
        TzCriteriaField(TzFilterDependentType.Client), 
        TzOrderField, 
        TzItem(TzVATFrnFilter.quote)]
        quote = 8,

        /// <summary>
        /// code and description use TzTextCriteria, while the other criteria columns use
        /// TzCriteriaField; all of them pass TzFilterDependentType.Client.
        /// </summary>
        [TzSelectField(true, 1), 
        TzTextCriteria(TzFilterDependentType.Client), 
        TzOrderField,
        TzItem(TzVATFilter.description)
        ]
        description = 9,

        [TzSelectField(true, 7), TzCriteriaField(TzFilterDependentType.Client), TzOrderField, TzItem(TzVATFrnFilter.isUsed)]
        isUsed = 10,
    }
    #endregion
}
