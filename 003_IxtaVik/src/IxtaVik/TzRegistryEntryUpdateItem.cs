/*
 * Update item of type registryEntry whose files default to the .reg extension and are placed in
 * group 5.
 */
namespace IxtaVik
{
    public class TzRegistryEntryUpdateItem : TzFileUpdateItem
    {
        internal TzRegistryEntryUpdateItem() : base(TzUpdateItemType.registryEntry) { }

        public override int GroupIndex
        {
            get { return 5; }
        }

        protected override string OnGetDefaultExtension()
        {
            return ".reg";
        }
    }
}
