/*
 * Row class tied to TzTable.PaymentOrder by TzTableName; only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.PaymentOrder)]
    public class TzPaymentOrderDataRow : TzDataRow
    {
        public TzPaymentOrderDataRow() { }        
    }
}
