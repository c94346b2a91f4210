/*
 * Declares a custom config class with nine string fields, each marked TzConfigItem and named after
 * an area: Groups, MasterData, Client, GL, Debtor, Creditor, Party, COA and Budget.
 */
namespace IxtaVik
{
    [TzCustomConfigClass]
    public class TzReportTreeConfig
    {
        #region Data
        [TzConfigItem]
        public string str_Groups;

        [TzConfigItem]
        public string str_MasterData;

        [TzConfigItem]
        public string str_Client;

        [TzConfigItem]
        public string str_GL;

        [TzConfigItem]
        public string str_Debtor;

        [TzConfigItem]
        public string str_Creditor;

        [TzConfigItem]
        public string str_Party;

        [TzConfigItem]
        public string str_COA;

        [TzConfigItem]
        public string str_Budget;


        #endregion
    }
}
