/*
 * Holds one set of license flags: tables of group and item objects built from attributes on the
 * TzLicenseGroupType and TzLicenseItemType values, plus status, protect result, role, install code
 * and an error manager. Construction fills the tables. It then either deserializes an initial XML
 * string or lets TzLicenseServer evaluate the instance. Compare narrows an instance's flags to
 * those of the default instance that TzLicenseManager holds. The XML round trip goes through
 * TzConfigManager, which reads and writes the properties marked TzConfigItem. IsLicesed answers
 * the per-item queries the rest of the program makes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace IxtaVik
{
    [TzCustomConfigClass]
    public sealed class TzLicenseInstance
    {
        private const string xmlRootName = "ObbenixLicense";
        private const string licensedPropName = "licensed";
        private const string licenseFileName = "ObbenixLicense.xml";
        /// <summary>
        /// Keyed by TzLicenseGroupType values, with each value mapped to the group object built
        /// from its attribute.
        /// </summary>
        private Hashtable m_groupHash = null;
        /// <summary>
        /// Keyed by TzLicenseItemType values; GetItems scans only this table.
        /// </summary>
        private Hashtable m_itemHash = null;
        /// <summary>
        /// Holds both groups and items; keys of the two enum types never match each other, because
        /// enum equality also compares the type.
        /// </summary>
        private Hashtable m_allItemsHash = null;
        private TzLicenseStatus m_status;
        private TzLicenseProtectResult m_protectResult;
        private TzLicenseRole m_licenseRole;
        private TzErrorManager m_errorManager;

        /// <summary>
        /// An empty value makes Init evaluate through TzLicenseServer instead of deserializing.
        /// </summary>
        private string m_initXML = string.Empty;
        private string m_installCode = string.Empty;

        public TzLicenseInstance()
        {
            Init(true);
        }

        /// <summary>
        /// Nothing sets m_initXML before Init here, so Init takes the TzLicenseServer path.
        /// </summary>
        public TzLicenseInstance(bool autoComapre)
        {
            Init(autoComapre);
        }

        public TzLicenseInstance(string initXML)
        {
            // Must be assigned before Init, because Init branches on it.
            m_initXML = initXML;
            Init(true);
        }

        [TzConfigItem]
        public TzLicenseStatus Status
        {
            get
            { return m_status; }
            set
            { m_status = value; }
        }

        [TzConfigItem]
        public TzLicenseProtectResult ProtectResult
        {
            get
            { return m_protectResult; }
            set
            {
                // Any result other than OK forces Demo status and the demo-mode error. It also
                // adds the matching command error at most once, because the loop returns early if
                // that error is already listed. Setting OK afterwards does not restore the status.
                m_protectResult = value;
                if (value != TzLicenseProtectResult.OK)
                {
                    m_status = TzLicenseStatus.Demo;
                    m_errorManager.Error = TzCommandError.LICENSE_STARTED_IN_DEMO_MODE;
                    TzCommandError error = TzAttributProvider.GetCommandError(value);
                    foreach (TzErrorItemAttribute item in m_errorManager.ErrorItems)
                    {
                        if (item.Error == error) return;
                    }
                    m_errorManager.ErrorItems.Add(new TzErrorItemAttribute(error));
                }
            }
        }

        [TzConfigItem]
        public TzLicenseRole LicenseRole
        {
            get { return m_licenseRole; }
            set { m_licenseRole = value; }
        }

        [TzConfigItem]
        public string InstallCode
        {
            get { return m_installCode; }
            set { m_installCode = value; }
        }

        public TzErrorManager ErrorManager
        {
            get { return m_errorManager; }
        }

        /// <summary>
        /// The table is named "LicenseError" and is added only when an error is set; GetErrorTable
        /// reads the same name back.
        /// </summary>
        public void AddErrorTable(DataSet ds)
        {
            if (m_errorManager.Error != TzCommandError.OK)
            {
                ds.Tables.Add(m_errorManager.GetDataTable("LicenseError"));
            }
        }

        public void GetErrorTable(DataSet ds)
        {
            // A data set without that table clears the error manager, so stale errors do not
            // survive a round trip.
            if (ds.Tables.Contains("LicenseError"))
            {
                m_errorManager.SetDataTable(ds.Tables["LicenseError"]);
            }
            else
            {
                m_errorManager.Clear();
            }
        }

        private void Init(bool autoComapre)
        {
            // New tables on every call, so Reset discards all flags that were set before.
            m_groupHash = new Hashtable();
            m_itemHash = new Hashtable();
            m_allItemsHash = new Hashtable();

            int i;
            // Each index from zero to the value count minus one is cast to the enum, so the values
            // must run contiguously from zero; three values must be 0, 1 and 2.
            for (i = 0; i < Enum.GetValues(typeof(TzLicenseGroupType)).Length; i++)
            {
                TzLicenseGroupType currentType = (TzLicenseGroupType)i;
                TzLicenseGroup group = TzAttributProvider.GetAttribute(currentType, typeof(TzLicenseGroup)) as TzLicenseGroup;
                // The back reference lets each group or item read this instance's status and group
                // table.
                group.LicenseInstance = this;
                m_groupHash.Add(currentType, group);
                m_allItemsHash.Add(currentType, group);
            }

            for (i = 0; i < Enum.GetValues(typeof(TzLicenseItemType)).Length; i++)
            {
                TzLicenseItemType currentType = (TzLicenseItemType)i;
                TzLicenseItem item = TzAttributProvider.GetAttribute(currentType, typeof(TzLicenseItem)) as TzLicenseItem;
                item.LicenseInstance = this;
                m_itemHash.Add(currentType, item);
                m_allItemsHash.Add(currentType, item);
            }

            // Created after the tables but before deserialization or evaluation, because the
            // ProtectResult setter writes into it.
            m_errorManager = new TzErrorManager();

            if (m_initXML != string.Empty)
            {
                SetXMLLicenseString(m_initXML);
                if (autoComapre)
                {
                    // Compare reads TzLicenseManager.LicenseInstance, so the default instance is
                    // built at this point if it does not exist yet.
                    Compare();
                }
            }
            else
            {
                TzLicenseServer.EvaluateLicense(this);
            }
        }

        public Hashtable Groups
        {
            get { return m_groupHash; }
        }

        [TzConfigItem]
        public Hashtable AllLicenseItems
        {
            get
            { return m_allItemsHash; }
        }

        public List<TzLicenseItem> GetItems(Enum group)
        {
            List<TzLicenseItem> list = new List<TzLicenseItem>();
            foreach (TzLicenseItem item in m_itemHash.Values)
            {
                // Enum.Equals compares type and value, so a group value of another enum type never
                // matches.
                if (item.Group.Type.Equals(group))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public List<ITzAccessItem> GetAccessItems()
        {
            List<ITzAccessItem> list = new List<ITzAccessItem>();
            // Groups and items come together, in the Hashtable's unspecified order.
            foreach (ITzAccessItem item in m_allItemsHash.Values)
            {
                list.Add(item);
            }
            return list;
        }

        public List<TzLicenseGroup> GetGroups()
        {
            List<TzLicenseGroup> list = new List<TzLicenseGroup>();
            foreach (TzLicenseGroup group in m_groupHash.Values)
            {
                list.Add(group);
            }
            return list;
        }

        #region IO

        /// <summary>
        /// Setze Lizenzdaten von Xml-Informatonen
        /// </summary>
        /// <param name="licenseString">Lizenz als Xml</param>
        public void SetXMLLicenseString(string licenseString)
        {
            // HACK: TzXmlDocument/XmlDocument kann keine Properties.
            // Deswegen Konvertierung in String und 
            // einlesen mittels Serializationsklasse.
            TzConfigManager.Deserialize(this, licenseString);
        }
        
        /// <summary>
        /// Lade Lizenzdatei als Xml ein
        /// </summary>
        /// <param name="path">Dateipad</param>
        public void SetXMLLicense(string path)
        {
            // An empty name makes the two-argument overload fall back to ObbenixLicense.xml.
            SetXMLLicense(path, string.Empty);
        }
        
        /// <summary>
        /// Lade Lizenzdatei als Xml ein
        /// </summary>
        /// <param name="path">Dateipad</param>
        /// <param name="fileName">Dateiname</param>
        public void SetXMLLicense(string path, string fileName)
        {
            // A blank or whitespace-only name also selects the default file name.
            if (fileName.Trim() == string.Empty)
                fileName = licenseFileName;

            string licenseString = string.Empty;
            // The file is read as UTF-16 (Encoding.Unicode), which matches how SaveXMLLicense
            // writes it.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(System.IO.Path.Combine(path, fileName), Encoding.Unicode))
            {
                licenseString = reader.ReadToEnd();
            }
            SetXMLLicenseString(licenseString);
        }

        public string GetXMLLicenseString()
        {
            // HACK: TzXmlDocument/XmlDocument kann keine Properties.
            // Deswegen Konvertierung in String und 
            // Rückgabe mittels Serializationsklasse.
            return TzConfigManager.Serialize(xmlRootName, this);
        }

        public void SaveXMLLicense(string path)
        {
            SaveXMLLicense(path, string.Empty);
        }

        public void SaveXMLLicense(string path, string fileName)
        {
            if (fileName.Trim() == string.Empty)
                fileName = licenseFileName;

            // The second argument, false, overwrites any existing file instead of appending to it.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(System.IO.Path.Combine(path, fileName), false, Encoding.Unicode))
            {
                writer.Write(GetXMLLicenseString());
            }
        }

        #endregion IO

        public bool IsLicesed(Enum itemType)
        {
            // This returns true in Demo status, for a null type, and for a type missing from the
            // table; only otherwise does it return the entry's Licensed value. In Demo, every
            // query therefore passes.
            return Status == TzLicenseStatus.Demo || itemType == null || !m_allItemsHash.Contains(itemType) || (m_allItemsHash[itemType] as ITzLicenseItem).Licensed;
        }

        public void Compare()
        {
            ITzServerLicenseItem licenseItem;
            foreach (ITzServerLicenseItem item in AllLicenseItems.Values)
            {
                // Looks up the entry of the same type in the default instance; with no entry of
                // that type, the as cast yields null and the Licensed check throws.
                licenseItem = TzLicenseManager.LicenseInstance.AllLicenseItems[item.Type] as ITzServerLicenseItem;
                // Restriction counts are re-read from the server only when both sides are
                // licensed, the entry is a restriction license and the two counts differ.
                if ((item.Licensed) && (licenseItem.Licensed) && (item.IsRestrictionLicense) && (item.RestrictionCount != licenseItem.RestrictionCount))
                {
                    if (item.Code != string.Empty)
                    {
                        item.SetRestriction(item.Code, TzLicenseServer.GetLicense(item.Code));
                    }

                    if (item.LicenseHeaders != null)
                    {
                        // Headers are tried in order, and each one overwrites the restriction
                        // until the server reports one as licensed. For the client item, a
                        // licensed "1050" sets -1 and stops the loop.
                        foreach (string header in item.LicenseHeaders)
                        {
                            item.SetRestriction(header, TzLicenseServer.GetLicense(header));
                            if (TzLicenseServer.IsLicensed(header))
                            {
                                break;
                            }
                        }

                    }
                }
                // An entry stays licensed only if the default instance licenses it too.
                item.Licensed = item.Licensed && licenseItem.Licensed;
            }

            if (Status != TzLicenseStatus.Demo)
            {
                // A Demo status set earlier, for example by the ProtectResult setter, is kept; any
                // other status is replaced by the server's.
                Status = TzLicenseServer.Status;
            }
        }

        public void Reset()
        {
            ErrorManager.Clear();
            // m_initXML is kept, so an instance built from a string reloads that same XML.
            Init(true);
        }
    }
}
