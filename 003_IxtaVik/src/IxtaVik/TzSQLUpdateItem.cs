/*
 * Update item of type sql whose files default to the .sql extension.
 */
namespace IxtaVik
{
    public class TzSQLUpdateItem : TzFileUpdateItem
    {
        internal TzSQLUpdateItem() : base(TzUpdateItemType.sql) { }

        protected override string OnGetDefaultExtension()
        {
            return ".sql";
        }
    
    }
}
