/*
 * DLL update item titled "Obbenix API Library", placed in group 1. Its default name comes from
 * sapiAsseblyName, and it is marked as a license version item.
 */
namespace IxtaVik
{
    public class TzObbenixSAPIUpdateItem : TzDllUpdateItem
    {
        internal TzObbenixSAPIUpdateItem() : base(TzUpdateItemType.obbenixSAPI, "Obbenix API Library") { }

        public override int GroupIndex
        {
            get { return 1; }
        }

        protected override string OnGetDefaultName()
        {
            return sapiAsseblyName;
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
