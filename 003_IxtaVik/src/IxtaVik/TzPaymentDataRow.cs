/*
 * Row class tied to TzTable.Payment by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.Payment)]
    public class TzPaymentDataRow : TzDataRow
    {
        public TzPaymentDataRow() { }
    }
}
