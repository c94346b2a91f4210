namespace IxtaVik
{
    /// <summary>
    /// Update item of an executable.
    /// </summary>
    public class TzExeUpdateItem : TzFileUpdateItem
    {
        internal TzExeUpdateItem() : base(TzUpdateItemType.exe) { }

        internal TzExeUpdateItem(TzUpdateItemType type, string name) : base(type, name) { }

        protected override string OnGetDefaultExtension()
        {
            return ".exe";
        }
    }
}
