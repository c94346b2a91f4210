/*
 * Binds TzInvoiceDataRow to the Invoice table. Its constructors pass straight to the base, and it
 * derives a Discount amount from two columns.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Invoice)]
    public class TzInvoiceDataRow : TzDataRow
    {
        public TzInvoiceDataRow()
            : base()
        {
        }

        public TzInvoiceDataRow(System.Data.DataRow dr)
            : base(dr)
        {
        }
        public decimal Discount
        {
            get
            {
                // The multiplication comes before the division and no rounding is applied.
                // Example: balanceFC 250.00 with discountPercent 2 gives 500.00 / 100 = 5.00.
                return this[TzInvoiceFrnFilter.balanceFC].DecimalValue * this[TzInvoiceFrnFilter.discountPercent].DecimalValue / 100;
            }
        }
    }
}
