/*
 * Row class tied to TzTable.PaymentRun by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.PaymentRun)]
    public class TzPaymentRunDataRow : TzDataRow
    {
        public TzPaymentRunDataRow() { }
    }
}
