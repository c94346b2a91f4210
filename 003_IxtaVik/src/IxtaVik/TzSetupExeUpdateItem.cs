/*
 * Executable update item titled "Obbenix Setup", placed in group 3, with its default name taken
 * from setupAsseblyName.
 */
namespace IxtaVik
{
    public class TzSetupExeUpdateItem : TzExeUpdateItem
    {
        internal TzSetupExeUpdateItem() : base(TzUpdateItemType.setupExe, "Obbenix Setup") { }

        public override int GroupIndex
        {
            get { return 3; }
        }

        protected override string OnGetDefaultName()
        {
            return setupAsseblyName;
        }

    }
}
