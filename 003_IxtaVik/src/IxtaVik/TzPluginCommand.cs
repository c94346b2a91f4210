/*
 * Carries a plugin name and command code and moves them through a one-row DataTable named Plugin.
 * The Table property writes that row, and the DataSet constructor reads it back.
 */
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// information about command, passed to the plugin
    /// </summary>
    public class TzPluginCommand
    {
        private int cmdCode;
        private bool success = false;
        private string pluginName = string.Empty;

        public TzPluginCommand(IPlugin plugin)
        {
            this.pluginName = plugin.GetName();        
        }

        /// <summary>
        /// Reads only the first row of the Plugin table. Success is true only when that table was
        /// found, so a command built from an IPlugin, or from a DataSet that lacks the table,
        /// reports false.
        /// </summary>
        public TzPluginCommand(DataSet ds)
        {
            DataTable dtItem = ds.Tables["Plugin"];
            if (dtItem != null)
            {
                this.pluginName = (string) dtItem.Rows[0]["name"];
                this.cmdCode = (int) dtItem.Rows[0]["cmd"];
                this.success = true;
            }
        }

        public DataTable Table
        {
            get
            {
                // The table and column names here must match the names the DataSet constructor
                // looks up.
                DataTable dtItem = new DataTable("Plugin");

                dtItem.Columns.Add("name", typeof(string));
                dtItem.Columns.Add("cmd", typeof(int));

                DataRow drNew = dtItem.NewRow();
                drNew["name"] = this.pluginName;
                drNew["cmd"] = this.cmdCode;

                dtItem.Rows.Add(drNew);
                return dtItem;
            }
        }

        public string Name
        {
            get { return pluginName; }
            set { pluginName = value; }
        }

        public int CmdCode
        {
            get { return cmdCode; }
            set { cmdCode = value; }
        }

        public bool Success
        {
            get { return success; }
        }
    }
}
