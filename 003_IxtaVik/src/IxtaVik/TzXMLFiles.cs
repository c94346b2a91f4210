/*
 * Catalogs the versioned XML files in a folder and decides which should be imported into a
 * database. Each TzXMLFile reads its name and version when constructed, through the subclass's
 * OnGetVersion. Each TzXMLFiles subclass supplies the folder and file type, and its constructor
 * loads every file that read successfully, putting one named English first. Synchronize then
 * matches files to table rows by name. It marks a file for import when the file has a real version
 * that is newer than its row's or has no matching row, and sets NeedUpdate if any file is marked.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IxtaVik
{
    public abstract class TzXMLFile
    {
        /// <summary>
        /// FilePath is set first because the report subclass's Name reads it; OnGetVersion is a
        /// virtual call from the base constructor, so it runs before the subclass constructor body.
        /// </summary>
        public TzXMLFile(string filePath)
        {
            this.FilePath = filePath;
            FileName = Path.GetFileNameWithoutExtension(filePath);
            // isValid is false when the file is missing or unreadable; version is then the
            // empty-named 0.0.0.0.
            isValid = OnGetVersion(filePath, out version);
            dbVersion = new TzNameVersion(Name,null);
        }
        public virtual string Name
        {
            get { return version.Name; }
        }

        public virtual string DisplayName
        {
            get { return Name; }
        }

        public override string ToString()
        {
            return Name;
        }

        public readonly string FilePath;
        public readonly string FileName;
        public readonly bool isValid;
        public readonly TzNameVersion version;
        public readonly TzNameVersion dbVersion;
        /// <summary>
        /// Stays -1 unless Synchronize finds a row with the same name.
        /// </summary>
        public int DatabaseID = -1;
        
        /// <summary>
        /// Set by Synchronize for every file in the list.
        /// </summary>
        public bool IsImport;
        public abstract bool OnGetVersion(string filePAth, out TzNameVersion version);


    }
    public class TzLocalizationFile : TzXMLFile
    {
        public TzLocalizationFile(string filePath)
            : base(filePath)
        {
        }
        public override bool OnGetVersion(string filePath, out TzNameVersion version)
        {
            return TzVersionUtils.GetLocalizationVersion(filePath, out version);
        }
        
    }
    public class TzClientFile : TzXMLFile
    {
        public TzClientFile(string filePath)
            : base(filePath)
        {
        }
        public override bool OnGetVersion(string filePath, out TzNameVersion version)
        {
            return TzVersionUtils.GetClientVersion(filePath, out version);
        }
    }
    public class TzReportFile : TzXMLFile
    {
        public TzReportFile(string filePath)
            : base(filePath)
        {
        }
        public override bool OnGetVersion(string filePath, out TzNameVersion version)
        {
            return TzVersionUtils.GetReportVersion(filePath, out version);
        }

        public override string DisplayName
        {
            get
            {
                // An empty name, which the default reports file gets from Name, is shown as a
                // localized None text.
                if (this.Name == string.Empty)
                    return TzLocalization.CreateText(532800, "None");
                return base.DisplayName;
            }
        }
        public override string Name
        {
            get
            {
                // The default reports file is reported with no name; paths are compared ignoring
                // case and surrounding whitespace.
                if (this.FilePath.ToUpper().Trim() == TzTypesSettings.ReportsFileName.ToUpper().Trim())
                    return string.Empty;
                return base.Name;
            }
        }
    }

    public abstract class TzXMLFiles : List<TzXMLFile>
    {
        protected abstract TzXMLFile OnCreateInstance(string path);
        protected abstract string InitDirectory
        {
            get;
        }
        /// <summary>
        /// InitDirectory and OnCreateInstance are called from this base constructor, so subclasses
        /// must serve them without their own constructor having run; a missing folder leaves the
        /// list empty.
        /// </summary>
        public TzXMLFiles()
        {
            if (Directory.Exists(InitDirectory))
            {
                string[] dirFiles = Directory.GetFiles(InitDirectory, "*.xml");
                foreach (String s in dirFiles)
                {
                    TzXMLFile file = OnCreateInstance(s);
                    if (file.isValid)
                    {
                        // Each English file, ignoring case, is inserted at the front, so with
                        // several the last one found ends up first.
                        if (file.Name.ToUpper() == "English".ToUpper())
                        {
                            Insert(0,file);

                        }
                        else
                        {
                            Add(file);
                        }
                    }
                }
            }
        }

        public abstract TzNameVersion GetNameVersion(TzDataRow dr);
        
        public void Synchronize(System.Data.DataTable dt)
        {
            m_needUpdate = false;
            foreach (TzXMLFile file in this)
            {
                if (file.version.Value == TzVersion.MinVersion.Value)
                {
                    file.IsImport = false;
                    continue;
                }               
                file.IsImport = true;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    TzDataRow tzDr = new TzDataRow(dr);                   
                    // Every row is parsed again for each file; a row version that Version cannot
                    // parse throws out of Synchronize.
                    TzNameVersion tzDr_version = this.GetNameVersion(tzDr);

                    // Names match ignoring case; the first matching row decides and ends the scan.
                    if (file.Name.ToUpper() == tzDr_version.Name.ToUpper())
                    {
                        file.dbVersion.Value = tzDr_version.Value;
                        file.DatabaseID = tzDr.PKey.IntValue;
                        if (file.version.CompareTo(file.dbVersion) > 0)
                        {
                            break;
                        }
                        else
                        {
                            file.IsImport = false;
                            break;
                        }
                    }
                }
                if (file.IsImport)
                {
                    m_needUpdate = true;
                }
            }
        }

        bool m_needUpdate = false;
        /// <summary>
        /// False until a Synchronize call marks some file for import.
        /// </summary>
        public bool NeedUpdate
        {
            get
            {
                return m_needUpdate;
            }
        }
    }

    public class TzLocalizationFiles : TzXMLFiles
    {
        protected override TzXMLFile OnCreateInstance(string path)
        {
            return new TzLocalizationFile(path);
        }
        protected override string InitDirectory
        {
            get { return TzTypesSettings.LocalizationPath; }
        }
        public override TzNameVersion GetNameVersion(TzDataRow dr)
        {
            // The key is the row's trimmed name and version columns; an empty version means
            // 0.0.0.0.
            return new TzNameVersion(dr[TzLocLanguageFilter.name].StringTrimValue, dr[TzLocLanguageFilter.version].StringTrimValue); ;
        }
    }
    public class TzClientFiles : TzXMLFiles
    {
        protected override TzXMLFile OnCreateInstance(string path)
        {
            return new TzClientFile(path);
        }
        protected override string InitDirectory
        {
            get { return TzTypesSettings.TemaplateClientPath; }
        }
        public override TzNameVersion GetNameVersion(TzDataRow dr)
        {
            return new TzNameVersion(dr[TzClientFilter.name].StringTrimValue, dr[TzClientFilter.version].StringTrimValue); ;
        }

    }
    public class TzReportFiles : TzXMLFiles
    {
        protected override TzXMLFile OnCreateInstance(string path)
        {
            return new TzReportFile(path);
        }
        protected override string InitDirectory
        {
            get { return TzTypesSettings.ReportsPath; }
        }
        public override TzNameVersion GetNameVersion(TzDataRow dr)
        {
            return new TzNameVersion(dr[TzRepLanguageFilter.name].StringTrimValue, dr[TzRepLanguageFilter.version].StringTrimValue); ;
        }
    }
}
