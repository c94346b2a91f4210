/*
 * Update item of type setup for .msi files, sharing group 3 with the setup executable item.
 */
namespace IxtaVik
{
    public class TzSetupUpdateItem : TzFileUpdateItem
    {
        internal TzSetupUpdateItem() : base(TzUpdateItemType.setup) { }

        public override int GroupIndex
        {
            get { return 3; }
        }

        protected override string OnGetDefaultExtension()
        {
            return ".msi";
        }
    }
}
