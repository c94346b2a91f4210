/*
 * Executable update item titled "Update Manager", placed in group 0 alongside the update
 * configuration item. It sets its own default extension to .exe and its default name to
 * updateManagerFileName, and it is marked as a license version item.
 */
namespace IxtaVik
{
    public class TzUpdateManagerUpdateItem : TzExeUpdateItem
    {
        internal TzUpdateManagerUpdateItem() : base(TzUpdateItemType.updateManager, "Update Manager") { }

        public override int GroupIndex
        {
            get { return 0; }
        }

        protected override string OnGetDefaultExtension()
        {
            return ".exe";
        }

        protected override string OnGetDefaultName()
        {
            return updateManagerFileName;
        }

        public override bool IsLicenseVersionItem
        {
            get
            {
                return true;
            }
        }

    }
}
