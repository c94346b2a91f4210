/*
 * Row class tied to TzTable.MandaLink by TzTableName; adds only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.MandaLink)]
    public class TzMandaLinkDataRow : TzDataRow
    {
        public TzMandaLinkDataRow() { }
    }
}
