/*
 * DLL update item titled "IxtaVik Library", placed in group 1. Its default name comes from
 * typesAsseblyName, and it is marked as a license version item.
 */
namespace IxtaVik
{
    public class TzIxtaVikUpdateItem : TzDllUpdateItem
    {
        internal TzIxtaVikUpdateItem() : base(TzUpdateItemType.ixtaVik, "IxtaVik Library") { }

        public override int GroupIndex
        {
            get { return 1; }
        }

        protected override string OnGetDefaultName()
        {
            return typesAsseblyName;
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
