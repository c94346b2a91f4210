/*
 * Builds a list of update items from the files a file provider finds in a directory and,
 * optionally, all of its subdirectories, then refines it with an XML configuration file found
 * among them. The constructors run a fixed sequence: read the installed version from the registry,
 * collect the files, split out the configuration file from the updatable items, apply the
 * configuration's names, descriptions, versions and compatible version, and finally derive the
 * highest item version. The provider's CurrentDirectory is shared state that each file operation
 * sets before reading, writing or deleting. SaveConfig writes the same two tables that Configure
 * reads, so a saved configuration can be loaded again.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using IxtaVik;

namespace EvriFen
{
    /// <summary>
    /// Provides the update items found in a directory and their configuration.
    /// </summary>
    public class TzUpdateConfigProvider
    {		
        private const string updateConfigItemsName = "UpdateItems";
        private const string updateConfigInfoName = "UpdateConfigInfo";
        public const string REG_OBBENIX = @"Software\Obbenix Software\Obbenix";

        private TzUpdateItemAttributeCollection m_items;

        private TzUpdateItemAttribute m_configItem;
        public event EventHandler OnConfigItemsRefreshed;

        private Version m_systemUpdateVersion = new Version(0,0,0,0);

        /// <summary>
        /// Highest FileVersion among the items after configuration, exposed as UpdateVersion and
        /// written to the registry by SetSystemVersion.
        /// </summary>
        private Version m_maxItemVersion = new Version(0,0,0,0);

        private Version m_compatibleVersion = new Version(0,0,0,0);

        private ITzUpdateFileProvider m_provider;

        /// <summary>
        /// Highest Major part among the items flagged as license version items, or 0 if there are
        /// none.
        /// </summary>
        private int m_majorVersion;

        /// <summary>
        /// Initializes a new instance of the TzUpdateConfigProvider class.
        /// </summary>
        public TzUpdateConfigProvider(ITzUpdateFileProvider provider, string initDirectory)
        {
            Init(provider, initDirectory, true);
        }

        public TzUpdateConfigProvider(ITzUpdateFileProvider provider, string initDirectory, bool allLevels)
        {
            Init(provider, initDirectory, allLevels);
        }

        public TzUpdateItemAttribute ConfigItem
        {
            get
            {
                return m_configItem;
            }				
        }

        public TzUpdateItemAttributeCollection Items
        {
            get
            {
                return m_items;
           }
        }

        public Version UpdateVersion
        {
            get
            {
                return m_maxItemVersion;
            }
        }

        public int MajorVersion
        {
            get
            {
                return m_majorVersion;
            }
        }

        public bool Compatible
        {
            get
            {
                return m_compatibleVersion <= m_systemUpdateVersion;
            }
        }

        public Version CompatibleVersion
        {
            get
            {
                return m_compatibleVersion;
            }
            set
            {
                m_compatibleVersion = value;
            }
        }

        public void DeleteItem(TzUpdateItemAttribute item)
        {
            // The provider resolves the file name against its current directory, so the item's own
            // directory must be set first.
            m_provider.CurrentDirectory = item.Directory;
            m_provider.DeleteFile(item.FileName);
            
            Items.Remove(item);
            if (OnConfigItemsRefreshed != null)
            {
                OnConfigItemsRefreshed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Compares FileName exactly against fileInfo.Name by linear search, unlike the
        /// collection's file indexer, which matches the non-archived name without regard to case;
        /// returns the first match or null.
        /// </summary>
        public TzUpdateItemAttribute GetItem(TzFileInfo fileInfo)
        {
            foreach (TzUpdateItemAttribute item in m_items)
            {
                if (item.FileName == fileInfo.Name)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the contents of this list.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            if (OnConfigItemsRefreshed != null)
            {
                OnConfigItemsRefreshed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// For every item that also exists in the target (matched by non-archived name), drops it
        /// from this list if the target already has the same or a newer version, and otherwise
        /// raises the target item's version to this one.
        /// </summary>
        public void EvaluateConfig(TzUpdateConfigProvider targetConfig)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                TzUpdateItemAttribute sourceUpdateItem = Items[i];
                TzUpdateItemAttribute updateItem = targetConfig.Items[sourceUpdateItem.FileInfo];
                if (updateItem != null)
                {
                    if (updateItem.FileVersion >= sourceUpdateItem.FileVersion)
                    {
                        m_items.RemoveAt(i);
                        // Steps back so the item shifted into the removed slot is not skipped.
                        i--;
                    }
                    else
                    {
                        updateItem.FileVersion = sourceUpdateItem.FileVersion;
                    }
                }
            }
        }

        /// <summary>
        /// Stores UpdateVersion as ProductVersion, the value GetSystemVersion reads back, creating
        /// the key when it is missing.
        /// </summary>
        public void SetSystemVersion()
        {
            RegistryKey regKey = GetRegKey(String.Empty, true);
            regKey.SetValue("ProductVersion", UpdateVersion.ToString());
            if (regKey != null)
            {
                regKey.Close();
            }
        }

        /// <summary>
        /// Order matters: FillItems needs the collected files, and the system version must be known
        /// before EvaluateVersion compares it with the compatible version.
        /// </summary>
        private void Init(ITzUpdateFileProvider provider, string directory, bool allLevels)
        {
            m_provider = provider;
            m_items = new TzUpdateItemAttributeCollection();
            m_systemUpdateVersion = GetSystemVersion();
            TzFileInfo[] fileInfos = new TzFileInfo[0];
            GetAllFilesFromDir(m_provider, directory, ref fileInfos, allLevels);

            FillItems(m_provider, fileInfos);
        }

        /// <summary>
        /// Configure relies on m_configItem set by the first pass, and EvaluateVersion relies on
        /// the versions Configure may have raised.
        /// </summary>
        private void FillItems(ITzUpdateFileProvider fileProvider, TzFileInfo[] files)
        {
            FillItems(files);
            Configure(fileProvider);
            EvaluateVersion();
        }

        private void FillItems(TzFileInfo[] files)
        {
            // Reset so Configure returns early when no configuration file is found; if several are
            // found, the last one wins.
            m_configItem = null;
            foreach (TzFileInfo fileInfo in files)
            {
                TzUpdateItemAttribute item = GetItemByFile(fileInfo);
                if (item.Type == TzUpdateItemType.updateConfig)
                {
                    m_configItem = item;
                } // updatable files will be added
                else if (item.UpdateGroup != TzUpdateGroupType.NoneUpdatable)
                {					
                    m_items.Add(item);
                }
            }
            m_items.Sort();
            if (OnConfigItemsRefreshed != null)
            {
                OnConfigItemsRefreshed(this, EventArgs.Empty);
            }
        }

        public void SaveConfig(ITzUpdateFileProvider fileProvider, string path)
        {
            // saving the config items to file
            DataSet d = new DataSet("ObbenixUpdateConfig");
            // The table and column names must match what Configure looks up, or a saved file will
            // not be applied when read back.
            DataTable t = d.Tables.Add(updateConfigItemsName);
            t.Columns.Add("name", typeof(string));
            t.Columns.Add("description", typeof(string));
            t.Columns.Add("fileName", typeof(string));
            t.Columns.Add("fileVersion", typeof(string));
            m_items.Sort();
            foreach (TzUpdateItemAttribute updateConfigItem in m_items)
            {
                DataRow row = t.NewRow();
                row["name"] = updateConfigItem.Name;
                row["description"] = updateConfigItem.Description;
                // The non-archived name is stored because Configure matches on it first.
                row["fileName"] = updateConfigItem.FileInfo.NonArchivedName;
                row["fileVersion"] = updateConfigItem.FileVersion.ToString();
                t.Rows.Add(row);
            }

            DataTable ic = d.Tables.Add(updateConfigInfoName);
            ic.Columns.Add("CompatibleVersion", typeof(string));
            DataRow ir = ic.NewRow();
            ir["CompatibleVersion"] = m_compatibleVersion.ToString();
            ic.Rows.Add(ir);


            // GetXml emits the data without a schema; it is written as UTF-8 to a fixed file name
            // in the given directory.
            string s = d.GetXml();
            byte[] bytes = null;
            bytes = Encoding.UTF8.GetBytes(s);
            fileProvider.CurrentDirectory = path;
            using (Stream str = fileProvider.GetWriteStream("OBBENIX Update Configuration.xml"))
            {
                str.Write(bytes, 0, bytes.Length);
            }

        }

        private RegistryKey GetRegKey(string subKey, bool autoCreate)
        {
            // Opens the key writable only when autoCreate is set; without it, a missing key yields
            // null.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(REG_OBBENIX + subKey, autoCreate);
            if (regKey == null)
            {
                if (autoCreate)
                {
                    regKey = Registry.LocalMachine.CreateSubKey(REG_OBBENIX + subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
            }
            return regKey;
        }

        public Version GetSystemVersion()
        {
            RegistryKey regKey = GetRegKey(String.Empty, false);
            string regValue = regKey != null ? (string)regKey.GetValue("ProductVersion", string.Empty) : string.Empty;
            if (regKey != null)
            {
                regKey.Close();
            }
            if (regValue.Split('.').Length == 3)
                regValue += ".0";

            return regValue != string.Empty ? new Version(regValue) : new Version(0, 0, 0, 0);
        }

        private Version ExtractProductVersion(string versionString)
        {
            return new Version(versionString + ".0");
        }

        private void Configure(ITzUpdateFileProvider fileProvider)
        {
            if (m_configItem == null)
                return;

            DataSet d = new DataSet();
            fileProvider.CurrentDirectory = m_configItem.Directory;
            using (Stream str = fileProvider.GetReadStream(m_configItem.FileName))
            {
                d.ReadXml(str);
            }
            // The info table is optional; when present, its first row supplies the compatible
            // version.
            DataTable ic = d.Tables[updateConfigInfoName];
            if (ic != null)
            {
                DataRow ir = ic.Rows[0];
                m_compatibleVersion = new Version(ir["CompatibleVersion"].ToString());
            }

            DataTable t = d.Tables[updateConfigItemsName];
            if (t == null)
                return;

            foreach (TzUpdateItemAttribute updateItem in m_items)
            {
                // Single quotes are doubled for DataTable.Select syntax, so a name like O'Neil.dll
                // becomes 'O''Neil.dll' in the filter.
                string filter = "fileName = '" + updateItem.FileInfo.NonArchivedName.Replace("'", "''") + "'";
                DataRow[] rows = t.Select(filter);

                // try it with the short version for the special eases :)
                if (rows.Length == 0)
                {
                    filter = "fileName = '" + updateItem.FileName.Replace("'", "''") + "'";
                    rows = t.Select(filter);
                }
                // Only a single matching row is applied; an item with zero or several matching
                // rows keeps its own name, description and version.
                if (rows.Length == 1)
                {
                    updateItem.Description = rows[0]["description"].ToString();
                    updateItem.Name = rows[0]["name"].ToString();
                    try
                    {
                        // The configured version can only raise the item's version above the
                        // file's own; an unparsable value resets it to the file's version.
                        if (new Version(rows[0]["fileVersion"].ToString()) > updateItem.FileInfo.FileVersion)
                        {
                            updateItem.FileVersion = new Version(rows[0]["fileVersion"].ToString());
                        }
                    }
                    catch
                    {
                        updateItem.FileVersion = updateItem.FileInfo.FileVersion;
                    }
                }
            }
        }

        private void EvaluateVersion()
        {
            foreach (TzUpdateItemAttribute updateItem in m_items)
            {
                if (updateItem.FileVersion > m_maxItemVersion)
                {
                    m_maxItemVersion = updateItem.FileVersion;
                }
                if (updateItem.IsLicenseVersionItem && updateItem.FileVersion.Major > m_majorVersion)
                {
                    m_majorVersion = updateItem.FileVersion.Major;
                }
            }
            // When a version is installed and it is older than the required compatible version,
            // every item is removed and listeners are notified; when nothing is installed, the
            // items are kept.
            if (m_systemUpdateVersion != new Version(0, 0, 0, 0) && m_systemUpdateVersion < m_compatibleVersion)
            {
                Clear();
            }
        }

        /// <summary>
        /// Returns the right UpdateItem object depending on the specified file.
        /// </summary>
        /// <param name="fileInfo">The file for which to create the UpdateItem object.</param>
        /// <returns>The created UpdateItem object.</returns>
        public static TzUpdateItemAttribute GetItemByFile(TzFileInfo fileInfo)
        {
            // Only the file info is used to create the item.
            string fileName = fileInfo.NonArchivedName;
            string fileNameExt = Path.GetExtension(fileName);
            string fileNameNoExt = Path.GetFileNameWithoutExtension(fileName);
            return TzUpdateItemAttribute.Create(fileInfo);
        }

        /// <summary>
        /// Fills an array with the infos of all files in the specified directory, optionally including all subdirectories.
        /// </summary>
        /// <param name="currentDirectory">The directory for which to get the list of files.</param>
        /// <param name="files">In-Out parameter. The array of file infos to append to.</param>
        public static void GetAllFilesFromDir(ITzUpdateFileProvider fileProvider, string currentDirectory, ref TzFileInfo[] files, bool allLevels)
        {
            // Sets the provider's shared CurrentDirectory, which remains at the last visited
            // directory afterwards.
            fileProvider.CurrentDirectory = currentDirectory;
            TzFileInfo[] temp = fileProvider.GetFileList();

            // Appends in place: with 3 existing entries and 2 new files, the array grows to 5 and
            // the new files fill slots 3 and 4.
            Array.Resize(ref files, files.Length + temp.Length);

            for (int i = 0; i < temp.Length; i++)
            {
                files[files.Length - temp.Length + i] = temp[i];
            }
            if (allLevels)
            {
                // The subdirectory list is taken before recursing, because each recursive call
                // moves the provider's CurrentDirectory elsewhere.
                string[] subDirs = fileProvider.GetDirectoryList();

                foreach (string s in subDirs)
                {
                    GetAllFilesFromDir(fileProvider, fileProvider.Combine(currentDirectory, s), ref files, allLevels);
                }
            }
        }
    }

}
