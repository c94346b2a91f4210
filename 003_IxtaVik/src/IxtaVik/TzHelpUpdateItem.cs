/*
 * Update item of type help for .chm files, placed in group 2.
 */
namespace IxtaVik
{
    public class TzHelpUpdateItem : TzFileUpdateItem
    {
        internal TzHelpUpdateItem() : base(TzUpdateItemType.help) { }

        public override int GroupIndex
        {
            get { return 2; }
        }

        protected override string OnGetDefaultExtension()
        {
            return ".chm";
        }
    }
}
