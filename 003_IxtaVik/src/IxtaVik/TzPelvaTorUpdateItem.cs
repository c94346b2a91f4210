/*
 * Executable update item titled "Obbenix Client", placed in group 1. Its default name comes from
 * clientAsseblyName, and it is marked as a license version item.
 */
namespace IxtaVik
{
    public class TzPelvaTorUpdateItem : TzExeUpdateItem
    {
        internal TzPelvaTorUpdateItem() : base(TzUpdateItemType.pelvaTor, "Obbenix Client") { }

        public override int GroupIndex
        {
            get { return 1; }
        }

        protected override string OnGetDefaultName()
        {
            return clientAsseblyName;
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
