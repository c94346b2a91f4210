/*
 * Holds the options of an export template on top of TzTemplateSettings: target format, export
 * kind, table filter, compression, file path, several flags and two dates. Every property follows
 * one pattern. The getter returns its field, and the setter first passes the old and new value to
 * CheckEvent, which may raise PropertyChanged and lets a handler cancel the change, so the field
 * is assigned only when CheckEvent returns true. Each property carries TzCopyProperty, so the base
 * CopyTo transfers it to a target whose same-named property also has that attribute.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

#endregion

namespace IxtaVik
{
    public class TzExportSettings : TzTemplateSettings
    {
        #region Variables

        /// <summary>
        /// Read from TzTypesSettings.DefaultTableFilter when the object is constructed.
        /// </summary>
        TzFilter tableFilter = TzTypesSettings.DefaultTableFilter;
        TzExportTarget exportTarget = TzExportTarget.XML;
        TzExportKind exportKind = TzExportKind.CUSTOM;
        /// <summary>
        /// Compression level used when WithCompression is on. It defaults to the Normal level.
        /// </summary>
        TzZipLevel zipLevel = TzZipLevel.Normal;
        /// <summary>
        /// Checked by default; as a CheckState it can also hold Indeterminate, a third state beside
        /// on and off.
        /// </summary>
        CheckState systemDataState = CheckState.Checked;

        /// <summary>
        /// CheckEvent calls Equals on the old value, so this field is kept non-null from the start.
        /// </summary>
        string dataPath = string.Empty;
        /// <summary>
        /// isGLExport and isMandalinkExport are independent booleans; nothing here stops both from
        /// being true at once.
        /// </summary>
        bool isGLExport = false;
        bool isMandalinkExport = false;
        bool withValidation = false;
        /// <summary>
        /// Besides isAutoFileName, this is the only export flag that starts as true.
        /// </summary>
        bool withUserData = true;
        bool withCompression = false;
        bool isAutoDependentTables = false;
        bool isAutoFileName = true;

        /// <summary>
        /// Both Mandalink dates start at TzDataColumn.SqlMinDateTime.
        /// </summary>
        DateTime mandalinkDocDate = TzDataColumn.SqlMinDateTime;
        DateTime mandalinkModifyDate = TzDataColumn.SqlMinDateTime;

        #endregion
        #region Construction

        /// <summary>
        /// Unlike the two named constructors, this one does not run the base Init.
        /// </summary>
        public TzExportSettings()
            : base()
        {
        }
        public TzExportSettings(string name, string description)
            : base(name, description)
        {
        }
        public TzExportSettings(bool system, string name, string description)
            : base(system, name, description)
        {
        }

        #endregion
        #region Properties

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("Export Target")]
        public TzExportTarget ExportTarget
        {
            get
            {
                return exportTarget;
            }
            set
            {
                // CheckEvent receives boxed values and compares them with Equals. An equal value
                // raises no event and is simply assigned again, while a cancelled change leaves
                // exportTarget untouched.
                if (CheckEvent(exportTarget, value))
                {
                    exportTarget = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("ExportKind")]
        public TzExportKind ExportKind
        {
            get
            {
                return exportKind;
            }
            set
            {
                // ExportKind and TableFilter are stored separately; setting one never changes the
                // other.
                if (CheckEvent(exportKind, value))
                {
                    exportKind = value;
                }
            }
        }

        /// <summary>
        /// Content visibility tells the designer serializer to write the filter's own members
        /// rather than a reference to it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("Table Filter")]
        public TzFilter TableFilter
        {
            get
            {
                return tableFilter;
            }
            set
            {
                if (CheckEvent(tableFilter, value))
                {
                    tableFilter = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("System Data State")]
        public CheckState SystemDataState
        {
            get
            {
                return systemDataState;
            }
            set
            {
                if (CheckEvent(systemDataState, value))
                {
                    systemDataState = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("Zip Compression")]
        public TzZipLevel ZipLevel
        {
            get
            {
                return zipLevel;
            }
            set
            {
                // The level and WithCompression are stored independently, so setting a level does
                // not switch compression on.
                if (CheckEvent(zipLevel, value))
                {
                    zipLevel = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("Path to data file/folder")]
        public string DataPath
        {
            get
            {
                return dataPath;
            }
            set
            {
                if (CheckEvent(dataPath, value))
                {
                    dataPath = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("GL Export flag")]
        public bool IsGLExport
        {
            get
            {
                return isGLExport;
            }
            set
            {
                if (CheckEvent(isGLExport, value))
                {
                    isGLExport = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("Mandalink Export flag")]
        public bool IsMandalinkExport
        {
            get
            {
                return isMandalinkExport;
            }
            set
            {
                if (CheckEvent(isMandalinkExport, value))
                {
                    isMandalinkExport = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("WithValidation")]
        public bool WithValidation
        {
            get
            {
                return withValidation;
            }
            set
            {
                if (CheckEvent(withValidation, value))
                {
                    withValidation = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("WithUserData")]
        public bool WithUserData
        {
            get
            {
                return withUserData;
            }
            set
            {
                if (CheckEvent(withUserData, value))
                {
                    withUserData = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("WithCompression")]
        public bool WithCompression
        {
            get
            {
                return withCompression;
            }
            set
            {
                if (CheckEvent(withCompression, value))
                {
                    withCompression = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("Is Auto Set Dependents Tables")]
        public bool IsAutoDependentTables
        {
            get
            {
                return isAutoDependentTables;
            }
            set
            {
                // Only the flag is stored here; nothing in this class adds dependent tables to
                // TableFilter when it is set.
                if (CheckEvent(isAutoDependentTables, value))
                {
                    isAutoDependentTables = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("Generate File Name flag")]
        public bool IsAutoFileName
        {
            get
            {
                return isAutoFileName;
            }
            set
            {
                if (CheckEvent(isAutoFileName, value))
                {
                    isAutoFileName = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("MandalinkDocDate")]
        public DateTime MandalinkDocDate
        {
            get
            {
                return mandalinkDocDate;
            }
            set
            {
                // DateTime.Equals compares ticks only, so two dates that differ only in Kind count
                // as equal and raise no event.
                if (CheckEvent(mandalinkDocDate, value))
                {
                    mandalinkDocDate = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Export Settings")]
        [Description("MandalinkModifyDate")]
        public DateTime MandalinkModifyDate
        {
            get
            {
                return mandalinkModifyDate;
            }
            set
            {
                if (CheckEvent(mandalinkModifyDate, value))
                {
                    mandalinkModifyDate = value;
                }
            }
        }
        #endregion
    }

}
