/*
 * Update item of type tzBackup whose files default to the .tzbackup extension and are placed in
 * group 6.
 */
namespace IxtaVik
{
    public class TzBackupUpdateItem : TzFileUpdateItem
    {
        internal TzBackupUpdateItem() : base(TzUpdateItemType.tzBackup) { }

        public override int GroupIndex
        {
            get { return 6; }
        }

        protected override string OnGetDefaultExtension()
        {
            return ".tzbackup";
        }

    }
}
