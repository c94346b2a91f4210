namespace IxtaVik
{
    /// <summary>
    /// Update item of a library.
    /// </summary>
    public class TzDllUpdateItem : TzFileUpdateItem
    {
        internal TzDllUpdateItem() : base(TzUpdateItemType.dll) { }

        internal TzDllUpdateItem(TzUpdateItemType type, string name) : base(type, name) { }

        protected override string OnGetDefaultExtension()
        {
            return ".dll";
        }
    }
}
