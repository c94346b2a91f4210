/*
 * Maps LSV placeholders to TzInvoiceFilter fields through TzFieldJoker, each with a uint id, a
 * placeholder, a label and a field.
 */
namespace IxtaVik
{
    /// <summary>   
    /// Джокеры применяющиеся для LSV
    /// </summary>
    public enum TzLSVJokers
    {       
        [TzFieldJoker( (uint) 530500, "$1", "Invoice Date", TzInvoiceFilter.invoiceDate)]
        invoiceDate=1,

        /// <summary>
        /// Placeholder numbers are not the enum values: invoiceText is 2 but uses $3, and no member
        /// uses $2.
        /// </summary>
        [TzFieldJoker( (uint) 530501, "$3", "Invoice Text", TzInvoiceFilter.text)]
        invoiceText=2,

        [TzFieldJoker( (uint) 530502, "$4", "Supplier Invoice#", TzInvoiceFilter.freeInvoiceNum)]
        supplierInvoiceNum= 3,

        [TzFieldJoker( (uint) 530503, "$5", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum=4,

        [TzFieldJoker( (uint) 530504, "$6", "Payslip Code", TzInvoiceFilter.payslipCode)]
        payslipCode=5,
    }
}
