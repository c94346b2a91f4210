/*
 * Maps the print placeholders $1 to $7 to invoice fields. Each member's TzFieldJoker gives a uint
 * id, the placeholder text, a label and the TzInvoiceFilter or TzInvoiceFrnFilter member whose
 * value it stands for. The explicit values 1 to 7 match the placeholder numbers.
 */
namespace IxtaVik
{
    /// <summary>   
    /// Джокеры применяющиеся для печати с инвойса
    /// </summary>
    public enum TzInvoiceJokers
    {
        [TzFieldJoker( (uint) 530000, "$1", "Debtor-/Creditor#", TzInvoiceFrnFilter.partyNum)]
        partyNum=1,

        [TzFieldJoker( (uint) 530001, "$2", "Party Short Name", TzInvoiceFrnFilter.partyShortName)]
        partyShortName=2,

        [TzFieldJoker( (uint) 530002, "$3", "Party Name", TzInvoiceFrnFilter.partyName)]
        partyName=3,

        [TzFieldJoker( (uint) 530003, "$4", "Invoice#", TzInvoiceFilter.invoiceNum)]
        invoiceNum=4,
        
        [TzFieldJoker( (uint) 530004, "$5", "Free#", TzInvoiceFilter.freeInvoiceNum)]
        invoiceFreeNum=5,
        
        [TzFieldJoker( (uint) 530005, "$6", "Currency code", TzInvoiceFrnFilter.currencyCode)]
        currencyCode=6,
        
        /// <summary>
        /// The ids do not follow from the value: partyNum is 1 with id 530000 and currencyCode is 6
        /// with id 530005, yet invoiceAmount is 7 with id 530007.
        /// </summary>
        [TzFieldJoker( (uint) 530007, "$7", "Invoice Amount", TzInvoiceFilter.totalAmount)]
        invoiceAmount=7,
    }
}
