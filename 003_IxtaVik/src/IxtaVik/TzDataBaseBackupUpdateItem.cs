namespace IxtaVik
{
    /// <summary>
    /// File update item for ".backup" files; it keeps the inherited group index.
    /// </summary>
    public class TzDataBaseBackupUpdateItem : TzFileUpdateItem
    {
        internal TzDataBaseBackupUpdateItem() : base(TzUpdateItemType.backup) { }

        protected override string OnGetDefaultExtension()
        {
            return ".backup";
        }

    }
}
