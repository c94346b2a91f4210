namespace IxtaVik
{
    /// <summary>
    /// Update item of a file that no other update item claims.
    /// </summary>
    public class TzFileUpdateItem : TzUpdateItemAttribute
    {
        internal TzFileUpdateItem() : base(TzUpdateItemType.file, null) { }

        internal TzFileUpdateItem(TzUpdateItemType type) : base(type, null) { }

        internal TzFileUpdateItem(TzUpdateItemType type, string name) : base(type, name) { }

        public override int GroupIndex
        {
            get { return 4; }
        }
    }
}
