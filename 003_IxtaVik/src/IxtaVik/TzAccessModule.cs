/*
 * Names the modules that TzAccessArea entries refer to, each with a localization entry and a
 * license attribute. BASIC_PACK and CURRENCY carry dedicated attributes of their own. The rest
 * point at either a license group type or a license item type, and NONE at -1 maps to the NONE
 * license group.
 */
namespace IxtaVik
{
    public enum TzAccessModule
    {
        [TzLocalization(533600, "None"), TzLicenseAccessModule(TzLicenseGroupType.NONE)]
        NONE = -1,
        [TzLocalization(533601, "Basic Pack"), TzBaseLicenseAccessModule]
        BASIC_PACK = 0,
        [TzLocalization(533602, "Budgeting"), TzLicenseAccessModule(TzLicenseGroupType.Budgeting)]
        BUDGETING,
        /// <summary>
        /// COSTCENTER and RECURRENT_TRANSACTION map to license item types, not license group types.
        /// </summary>
        [TzLocalization(533603, "CostCenter"), TzLicenseAccessModule(TzLicenseItemType.CostCenter)]
        COSTCENTER,
        [TzLocalization(533604, "Currency"), TzCurrencyLicenseAccessModule]
        CURRENCY,
        [TzLocalization(533605, "Recurrent Transaction"), TzLicenseAccessModule(TzLicenseItemType.RecurrentTransaction)]
        RECURRENT_TRANSACTION,
        [TzLocalization(533606, "Reporting"), TzLicenseAccessModule(TzLicenseGroupType.ReportingSystem)]
        REPORTING,
        [TzLocalization(533607, "Debtor"), TzLicenseAccessModule(TzLicenseGroupType.Receivables)]
        DEBTOR,
        [TzLocalization(533608, "Creditor"), TzLicenseAccessModule(TzLicenseGroupType.Payables)]
        CREDITOR
    }
}
