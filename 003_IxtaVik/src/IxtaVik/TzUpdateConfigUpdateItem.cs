/*
 * Update item of type updateConfig titled "Update Configuration", placed in group 0, which
 * defaults to an .xml file named by updateConfigFileName. It derives directly from
 * TzUpdateItemAttribute rather than from a file, DLL or exe item base.
 */
namespace IxtaVik
{
    public class TzUpdateConfigUpdateItem : TzUpdateItemAttribute
    {
        internal TzUpdateConfigUpdateItem() : base(TzUpdateItemType.updateConfig, "Update Configuration") { }

        public override int GroupIndex
        {
            get { return 0; }
        }

        protected override string OnGetDefaultExtension()
        {
            return ".xml";
        }

        protected override string OnGetDefaultName()
        {
            return updateConfigFileName;
        }
    }
}
