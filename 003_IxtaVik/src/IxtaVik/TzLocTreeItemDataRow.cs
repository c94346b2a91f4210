/*
 * Row class tied to TzTable.LocTreeItem by TzTableName; only a constructor.
 */
namespace IxtaVik
{
    [TzTableName(TzTable.LocTreeItem)]
    public class TzLocTreeItemDataRow : TzDataRow
    {
        public TzLocTreeItemDataRow() { }        
    }
}
