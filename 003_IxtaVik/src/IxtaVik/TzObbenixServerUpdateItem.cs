/*
 * Executable update item titled "Obbenix Server", placed in group 1. Its default name comes from
 * serverAsseblyName, and it is marked as a license version item.
 */
namespace IxtaVik
{
    public class TzObbenixServerUpdateItem : TzExeUpdateItem
    {
        internal TzObbenixServerUpdateItem() : base(TzUpdateItemType.obbenixServer, "Obbenix Server") { }

        public override int GroupIndex
        {
            get { return 1; }
        }

        protected override string OnGetDefaultName()
        {
            return serverAsseblyName;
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
