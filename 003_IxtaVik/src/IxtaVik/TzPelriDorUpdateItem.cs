/*
 * DLL update item titled "Obbenix Graphics Library", placed in group 1. Its default name comes
 * from guiAsseblyName, and it is marked as a license version item.
 */
namespace IxtaVik
{
    public class TzPelriDorUpdateItem : TzDllUpdateItem
    {
        internal TzPelriDorUpdateItem() : base(TzUpdateItemType.pelriDor, "Obbenix Graphics Library") { }

        public override int GroupIndex
        {
            get { return 1; }
        }

        protected override string OnGetDefaultName()
        {
            return guiAsseblyName;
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
