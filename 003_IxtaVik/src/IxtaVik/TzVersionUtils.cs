/*
 * Reads and writes version stamps of program files and versioned XML data files. TzVersion wraps
 * System.Version with comparison operators, and TzNameVersion adds a name. TzVersionUtils
 * classifies a path by extension and folder. It then either takes the Windows file version of a
 * binary or reads name and version from a fixed element of the XML. Writers load the XML into a
 * DataSet, rebuild the single-row table that holds the version and write the file back with its
 * schema. The XML readers and writers catch every exception and return false.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.IO;

namespace IxtaVik
{
    public class TzVersion : IComparable
    {
        public TzVersion()
        {
            version = new Version("0.0.0.0");
        }

        public TzVersion(Version version)
        {
            this.version = version;
        }

        public TzVersion(string strVersion)
        {
            if (string.IsNullOrEmpty(strVersion))
            {
                version = new Version("0.0.0.0");
            }
            else
            {
                version = new Version(strVersion);
            }
        }

        public TzVersion(System.Diagnostics.FileVersionInfo info)
        {
            // Uses the file version parts, not the product version.
            version = new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart,
                info.FilePrivatePart);
        }

        /// <summary>
        /// A fresh instance on each call, so no caller can alter a shared minimum.
        /// </summary>
        public static TzVersion MinVersion
        {
            get { return new TzVersion(); }
        }

        public Version Value
        {
            set { version = value; }
            get { return version; }
        }

        public void Reset()
        {
            version = new Version();
        }

        public override string ToString()
        {
            return version.ToString();
        }

        public static explicit operator TzVersion(Version version)
        {
            return new TzVersion(version);
        }
        /// <summary>
        /// Converting a null TzVersion this way throws NullReferenceException.
        /// </summary>
        public static implicit operator Version(TzVersion version)
        {
            return version.Value;            
        }

        /// <summary>
        /// Each operator calls CompareTo on the left operand, so a null left side throws;
        /// Version.CompareTo yields exactly -1, 0 or 1, which the equality tests match.
        /// </summary>
        public static bool operator <(TzVersion version1, TzVersion version2)
        {
            return version1.CompareTo(version2)==-1;
        }
        public static bool operator >(TzVersion version1, TzVersion version2)
        {
           return version1.CompareTo(version2) == 1;
        }
        /// <summary>
        /// == and != compare version numbers, while Equals and GetHashCode keep reference identity,
        /// so two instances with the same version are == but not Equals.
        /// </summary>
        public static bool operator ==(TzVersion version1, TzVersion version2)
        {
            return version1.CompareTo(version2) == 0;
        }
        public static bool operator !=(TzVersion version1, TzVersion version2)
        {
            return version1.CompareTo(version2) != 0;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public int CompareTo(Object obj)
        {
            // A null argument sorts before any version; a non-TzVersion argument compares as equal.
            if (obj == null)
                return 1;

            if (obj is TzVersion)
            {
                TzVersion version_db = obj as TzVersion;
                // Compares major, minor, build and revision in turn; an undefined part (-1) sorts
                // below 0.
                return version.CompareTo(version_db.version);
            }

            return 0;
        }

        #region variables
        Version version;
        #endregion
    }

    public class TzNameVersion : TzVersion
    {
        public TzNameVersion():base("0.0.0.0")
        {
           
        }
        public TzNameVersion(string name, string strVersion):base(strVersion)
        {
            this.Name = name;
        }
        /// <summary>
        /// Stays empty when no name was read.
        /// </summary>
        public string Name = string.Empty;
    }
    public static class TzVersionUtils
    {
        /// <summary>
        /// True only for client template and localization XML files.
        /// </summary>
        public static bool CanChangeVersion(string filePath)
        {
            TzFileEnum fileExtension = GetFileEnum(filePath);
            switch (fileExtension)
            {
                case TzFileEnum.ClientXML:
                case TzFileEnum.LocalizationXML:
                    return true;
                default:
                    return false;
            }
        }
        public static TzFileEnum GetFileEnum(string filePath)
        {
            // Upper-casing the whole path makes the extension and folder tests ignore case.
            filePath = filePath.ToUpper();
            string extension = Path.GetExtension(filePath).ToUpper();
            switch (extension)
            {
                case ".EXE":
                    return TzFileEnum.Exe;
                case ".DLL":
                    return TzFileEnum.Dll;
                case ".LNG":
                    return TzFileEnum.Lng;
                case ".LLX":
                    return TzFileEnum.Llx;
                case ".OCX":
                    return TzFileEnum.Ocx;
                case ".CPL":
                    return TzFileEnum.Cpl;
                case ".XML":
                    // The folder markers use backslashes, match anywhere in the path and are tried
                    // in this order, so a path containing both Template Clients and Localization
                    // counts as client XML.
                    if (filePath.Contains(("Resources\\Template Clients").ToUpper()))
                        return TzFileEnum.ClientXML;
                    if(filePath.Contains(("Resources\\Localization").ToUpper()))
                        return TzFileEnum.LocalizationXML;
                    if (filePath.Contains(("Resources\\Reports").ToUpper()))
                        return TzFileEnum.ReportXML;
                    return TzFileEnum.Xml;
                default:
                    return TzFileEnum.Unknown;
            }
        }
        public static bool GetVersion(string filePath, out TzVersion version)
        {
            
            TzFileEnum fileEnum = GetFileEnum(filePath);
            switch (fileEnum)
            {
                case TzFileEnum.Exe:
                case TzFileEnum.Dll:
                case TzFileEnum.Lng:
                case TzFileEnum.Llx:
                case TzFileEnum.Ocx:
                case TzFileEnum.Cpl:
                    System.Diagnostics.FileVersionInfo info =      System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath);
                    version = new TzVersion(info);
                    return true;
                case TzFileEnum.ClientXML:
                    TzNameVersion client_version = new TzNameVersion();
                    bool resultClient = GetClientVersion(filePath, out client_version);
                    version = client_version;
                    return resultClient;
                case TzFileEnum.LocalizationXML:
                    TzNameVersion locaFileBaseVersion = new TzNameVersion();
                    bool loc_result = GetLocalizationVersion(filePath, out locaFileBaseVersion);
                    version = locaFileBaseVersion;
                    return loc_result;
                case TzFileEnum.ReportXML:
                    TzNameVersion repFileBaseVersion = new TzNameVersion();
                    bool rep_result = GetReportVersion(filePath, out repFileBaseVersion);
                    version = repFileBaseVersion;

                    return rep_result;
                default:
                    version = new TzVersion();
                    return false;
            }
          }
        /// <summary>
        /// Only the numeric version travels into the fresh TzNameVersion, so its Name is empty;
        /// binaries and unknown kinds return false without touching the file.
        /// </summary>
        public static bool SetVersion(string filePath, TzVersion version)
        {

            TzFileEnum fileEnum = GetFileEnum(filePath);
            switch (fileEnum)
            {
                case TzFileEnum.ClientXML:
                    TzNameVersion cliVersion = new TzNameVersion();
                    cliVersion.Value = version.Value;
                    return SetClientVersion(filePath, cliVersion);

                case TzFileEnum.LocalizationXML:
                    TzNameVersion locaVersion = new TzNameVersion();
                    locaVersion.Value = version.Value;
                    return SetLocalizationVersion(filePath, locaVersion);
                case TzFileEnum.ReportXML:
                    return SetReportVersion(filePath, version);
                default:
                    return false;
            }
        }

        /// <summary>
        /// DTD processing is prohibited and no resolver is set, so the files' DTDs and external
        /// entities are not loaded; a document containing a DTD makes the read throw, which callers
        /// turn into false.
        /// </summary>
        static XmlReader CreateXmlReader(string filePath)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(filePath, settings);
        }

       public static bool GetLocalizationVersion(string filePath, out TzNameVersion version)
        {
            version = new TzNameVersion();
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }

                System.Xml.XPath.XPathDocument doc;
                // The reader can close right after loading because XPathDocument keeps its own
                // in-memory copy.
                using (XmlReader reader = CreateXmlReader(filePath))
                {
                    doc = new System.Xml.XPath.XPathDocument(reader);
                }
                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
                System.Xml.XPath.XPathNavigator nav_LocLanguage = nav.SelectSingleNode("/Localization/LocLanguage");
                if (nav_LocLanguage == null)
                {
                    return false;
                }
                System.Xml.XPath.XPathNavigator nav_Name = nav_LocLanguage.SelectSingleNode("name");
                if (nav_Name != null)
                {
                    version.Name = nav_Name.Value;
                }
                System.Xml.XPath.XPathNavigator nav_Version = nav_LocLanguage.SelectSingleNode("version");
                if (nav_Version != null)
                {
                    version.Value = new Version(nav_Version.Value);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites the whole file: the LocLanguage table is taken out, its version changed and a
        /// table rebuilt from that row put back. Anything other than exactly one LocLanguage row
        /// returns false without writing.
        /// </summary>
        public static bool SetLocalizationVersion(string filePath, TzNameVersion version)
        {
            DataSet ds = null;
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }


                ds = new DataSet();
                using (XmlReader reader = CreateXmlReader(filePath))
                {
                    ds.ReadXml(reader, XmlReadMode.Auto);
                }

                TzDataTable tzDT = new TzDataTable(TzTable.LocLanguage, ds );

                if (tzDT.Rows.Count == 1)
                {
                    // Removing the old table first frees its name; adding a second table with the
                    // same name would throw.
                    ds.Tables.Remove(tzDT.TableName);
                }
                else
                {
                    return false;
                }

                TzDataRow tzDR = tzDT.Rows[0];

                // Only the numeric string is stored; the argument's Name is not used.
                tzDR[TzLocLanguageFilter.version].Value = version.ToString();

                ds.Tables.Add(tzDR.ExportToDataTable(tzDR.TableInfo.FilterPrimary));

                FileInfo fi = new FileInfo(filePath);

                // Clearing the read-only attribute lets WriteXml overwrite the file.
                if (fi.IsReadOnly)
                    fi.IsReadOnly = false;

                // WriteSchema puts the DataSet's schema into the file ahead of the data.
                ds.WriteXml(filePath, XmlWriteMode.WriteSchema);               

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on every path, including the early false returns.
                if (ds != null)
                {
                    ds.Dispose();
                    ds = null;
                }
            }
        }

        /// <summary>
        /// Same steps as the localization reader, but for the Client element under NewDataSet, the
        /// default root name of an unnamed DataSet.
        /// </summary>
        public static bool GetClientVersion(string filePath, out TzNameVersion version)
        {
            version = new TzNameVersion();
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }

                System.Xml.XPath.XPathDocument doc;
                using (XmlReader reader = CreateXmlReader(filePath))
                {
                    doc = new System.Xml.XPath.XPathDocument(reader);
                }
                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();               
                System.Xml.XPath.XPathNavigator nav_LocLanguage = nav.SelectSingleNode("/NewDataSet/Client");
                if (nav_LocLanguage == null)
                {
                    return false;
                }
                System.Xml.XPath.XPathNavigator nav_Name = nav_LocLanguage.SelectSingleNode("name");
                if (nav_Name != null)
                {
                    version.Name = nav_Name.Value;
                }
                System.Xml.XPath.XPathNavigator nav_Version = nav_LocLanguage.SelectSingleNode("version");
                if (nav_Version != null)
                {
                    version.Value = new Version(nav_Version.Value);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same rewrite as SetLocalizationVersion, applied to the Client table.
        /// </summary>
        public static bool SetClientVersion(string filePath, TzNameVersion version)
        {
            DataSet ds = null;
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }

                ds = new DataSet();
                using (XmlReader reader = CreateXmlReader(filePath))
                {
                    ds.ReadXml(reader, XmlReadMode.Auto);
                }

                TzDataTable tzDT = new TzDataTable(TzTable.Client, ds);
                
                if (tzDT.Rows.Count == 1)
                {
                    ds.Tables.Remove(tzDT.TableName);
                }
                else
                {
                    return false;
                }

                TzDataRow tzDR = tzDT.Rows[0];

                tzDR[TzClientFilter.version].Value = version.ToString();

                ds.Tables.Add(tzDR.ExportToDataTable(tzDR.TableInfo.FilterPrimary));

                FileInfo fi = new FileInfo(filePath);

                if (fi.IsReadOnly)
                    fi.IsReadOnly = false;

                ds.WriteXml(filePath, XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (ds != null)
                {
                    ds.Dispose();
                    ds = null;
                }
            }
        }

        /// <summary>
        /// Reads the report file at the configured reports path.
        /// </summary>
        public static bool GetReportVersion(out TzNameVersion version)
        {
            return GetReportVersion(TzTypesSettings.ReportsFileName, out version);
        } 
        public static bool GetReportVersion(string filePath, out TzNameVersion version)
        {
            version = new TzNameVersion();
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }

                System.Xml.XPath.XPathDocument doc;
                using (XmlReader reader = CreateXmlReader(filePath))
                {
                    doc = new System.Xml.XPath.XPathDocument(reader);
                }
                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
                // Same steps as the other readers, for the RepLanguage element.
                System.Xml.XPath.XPathNavigator nav_Language = nav.SelectSingleNode("/NewDataSet/RepLanguage");
                if (nav_Language == null)
                {
                    return false;
                }
                System.Xml.XPath.XPathNavigator nav_Name = nav_Language.SelectSingleNode("name");
                if (nav_Name != null)
                {
                    version.Name = nav_Name.Value;
                }
                System.Xml.XPath.XPathNavigator nav_Version = nav_Language.SelectSingleNode("version");
                if (nav_Version != null)
                {
                    version.Value = new Version(nav_Version.Value);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool SetReportVersion(TzVersion version)
        {
            return SetReportVersion(TzTypesSettings.ReportsFileName, version); 
        }
        /// <summary>
        /// Unlike the other writers, a missing or empty RepLanguage table is not an error: a new
        /// row is seeded from the first existing row if there is one, and only that row is written
        /// back, so extra rows are dropped.
        /// </summary>
        public static bool SetReportVersion(string filePath, TzVersion version)
        {
            DataSet ds = null;

            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }

                ds = new DataSet();
                using (XmlReader reader = CreateXmlReader(filePath))
                {
                    ds.ReadXml(reader, XmlReadMode.Auto);
                }

                string tableName = TzTableProvider.Instance[TzTable.RepLanguage].TableName;

                DataTable dt_Language = null;
               
                if (ds.Tables.Contains(tableName))
                {
                    dt_Language = ds.Tables[tableName];
                    // Removed before the rebuilt table is added, so the name is free.
                    ds.Tables.Remove(tableName);
                }

                TzDataRow tzDR = new TzDataRow(TzTable.RepLanguage);
                if (dt_Language != null && dt_Language.Rows.Count > 0)
                {
                    tzDR.Import(dt_Language.Rows[0]);
                }

                tzDR[TzRepLanguageFilter.version].Value = version.ToString();
              
                ds.Tables.Add(tzDR.ExportToDataTable(tzDR.TableInfo.FilterPrimary));

                FileInfo fi = new FileInfo(filePath);
                if (fi.IsReadOnly)
                    fi.IsReadOnly = false;

                ds.WriteXml(filePath, XmlWriteMode.WriteSchema);
    
                return true;
            }
            catch (Exception)
            {
                return false;
            }          
            finally
            {
                if (ds != null)
                {
                    ds.Dispose();
                    ds = null;
                }
            }
        }

    }
}
