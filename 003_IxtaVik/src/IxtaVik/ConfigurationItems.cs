/*
 * Defines a configuration entry holding an active flag and a URL, plus the config array type for
 * such entries.
 */
namespace IxtaVik
{
    [TzConfigClass]
    public class TzBankSyncUrlDownloadItem
    {
        public bool     IsActive;
        public string   Url;
    }

    public class TzBankSyncUrlDownloadItems : TzConfigArray
    {
        private TzBankSyncUrlDownloadItems()
            : base(typeof(TzBankSyncUrlDownloadItem))
        {
        }
  
    }
}
