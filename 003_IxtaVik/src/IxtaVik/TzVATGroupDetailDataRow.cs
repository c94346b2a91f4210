/*
 * Row class tied to TzTable.VATGroupDetail by TzTableName; only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.VATGroupDetail)]
    public class TzVATGroupDetailDataRow : TzDataRow
    {
        public TzVATGroupDetailDataRow() { }        
    }
}
