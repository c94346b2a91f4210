/*
 * Holds the options of an import template: source format, import kind, document-number handling,
 * table filter, source and helper paths, parsing and display flags, start numbers, code page and
 * culture. As in the export settings, each setter is routed through CheckEvent so a
 * PropertyChanged handler can observe or cancel the change, and TzCopyProperty lets CopyTo
 * transfer the value. IsNewClient is the one computed property, derived from ImportKind and
 * TableFilter. parserName is a plain public field outside that mechanism.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion

namespace IxtaVik
{
    public class TzImportSettings : TzTemplateSettings
    {
        #region Variables

        /// <summary>
        /// Read from TzTypesSettings.DefaultTableFilter at construction; IsNewClient consults it
        /// for CUSTOM imports.
        /// </summary>
        TzFilter tableFilter = TzTypesSettings.DefaultTableFilter;
        TzImportSource importSource = TzImportSource.CSV;
        TzImportKind importKind = TzImportKind.CUSTOM;
        TzDocHandlingKind docHandlingKind = TzDocHandlingKind.UseExisting;
        CheckState systemDataState = CheckState.Checked;

        /// <summary>
        /// The three path fields start as empty strings, not null, because CheckEvent calls Equals
        /// on the old value.
        /// </summary>
        string dataPath = string.Empty;
        string parsingFolder = string.Empty;
        string vatConvertPath = string.Empty;

        bool isGLImport = false;
        bool isMandalinkImport = false;
        /// <summary>
        /// isFileSource and isWholeFolder both start true; they are separate flags, and no code
        /// here makes one depend on the other.
        /// </summary>
        bool isFileSource = true;
        bool isSaveParsingFiles = false;
        bool isWholeFolder = true;
        bool isVATConvert = true;
        bool isAutoDependentTables = false;
        bool isShowAllTables = true;
        bool isCommaSeparator = true;
        bool isShowParsingDetails = false;
        /// <summary>
        /// Both detail flags start false.
        /// </summary>
        bool isShowImportDetails = false;

        bool withValidation = false;
        bool withUserData = true;
        bool useSwap = false;
        bool useDefaultVATConvert = true;

        /// <summary>
        /// Both FID fields start at -1, and the three start numbers start at 1.
        /// </summary>
        int defTemplateClientFID = -1;
        int updateNumRangeFID = -1;
        int addressNum = 1;
        int receivablesNum = 1;
        int payablesNum = 1;

        /// <summary>
        /// Taken from Encoding.Default when the object is created, so the default depends on the
        /// platform: the system ANSI code page on .NET Framework, and UTF-8 on .NET Core and later.
        /// </summary>
        int codePage = Encoding.Default.CodePage;
        /// <summary>
        /// A culture name in language-region form, stored as text and not checked here against the
        /// installed cultures.
        /// </summary>
        string cultureName = "de-CH";
        /// <summary>
        /// Because this is a public field rather than a property, CopyTo, which walks only
        /// properties, never copies it, and changing it raises no PropertyChanged. Clone still
        /// copies it through MemberwiseClone.
        /// </summary>
        public string parserName = "Parsing";
        #endregion

        #region Construction

        /// <summary>
        /// Unlike the named constructors, this one leaves Name at its field default and does not
        /// call Init.
        /// </summary>
        public TzImportSettings()
            : base()
        {
        }
        public TzImportSettings(string name, string description)
            : base(name, description)
        {
        }
        /// <summary>
        /// The system flag is stored by the base constructor before it runs Init.
        /// </summary>
        public TzImportSettings(bool system, string name, string description)
            : base(system, name, description)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the property grid, read-only and without TzCopyProperty, so CopyTo skips it;
        /// its value always follows ImportKind and TableFilter.
        /// </summary>
        [Browsable(false)]
        public bool IsNewClient
        {
            get
            {
                // FULL_CLIENT always means a new client. CUSTOM means one only when the filter
                // includes the Client table, so a CUSTOM import whose filter holds Client gives
                // true. Every other kind gives false.
                switch (importKind)
                {
                    case TzImportKind.FULL_CLIENT:
                        return true;
                    case TzImportKind.CUSTOM:
                        return tableFilter.Contains(TzTable.Client);
                    default:
                        return false;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Import Source")]
        public TzImportSource ImportSource
        {
            get
            {
                return importSource;
            }
            set
            {
                // CheckEvent returns true when the value is unchanged, when events are locked or
                // when nobody listens, so in those cases the field is assigned without any
                // notification.
                if (CheckEvent(importSource, value))
                {
                    importSource = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("ImportKind")]
        public TzImportKind ImportKind
        {
            get
            {
                return importKind;
            }
            set
            {
                if (CheckEvent(importKind, value))
                {
                    // Changing ImportKind can change IsNewClient too, but PropertyChanged is
                    // raised only for ImportKind.
                    importKind = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Doc# Handling Kind")]
        public TzDocHandlingKind DocHandlingKind
        {
            get
            {
                return docHandlingKind;
            }
            set
            {
                if (CheckEvent(docHandlingKind, value))
                {
                    // Starts at UseExisting and, like ImportKind, is compared as a boxed enum in
                    // CheckEvent.
                    docHandlingKind = value;
                }
            }
        }

        /// <summary>
        /// Content visibility makes the designer serializer write the filter's members rather than
        /// the object reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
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
                    // For CUSTOM imports IsNewClient follows this filter, so replacing it can
                    // change that result without a separate event.
                    tableFilter = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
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
                    // CheckState allows Checked, Unchecked and Indeterminate; Checked is the
                    // default here.
                    systemDataState = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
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
        [Category("Import Settings")]
        [Description("Folder for parsing files")]
        public string ParsingFolder
        {
            get
            {
                return parsingFolder;
            }
            set
            {
                // The value is only stored; this class never checks that the folder exists.
                if (CheckEvent(parsingFolder, value))
                {
                    parsingFolder = value;
                }
            }
        }
        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Path to VAT Convert file")]
        public string VatConvertPath
        {
            get
            {
                return vatConvertPath;
            }
            set
            {
                // VatConvertPath, IsVATConvert and UseDefaultVATConvert are three independent
                // settings, and this class enforces no combination among them.
                if (CheckEvent(vatConvertPath, value))
                {
                    vatConvertPath = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("File or Folder source flag")]
        public bool IsFileSource
        {
            get
            {
                return isFileSource;
            }
            set
            {
                if (CheckEvent(isFileSource, value))
                {
                    isFileSource = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("GL Import flag")]
        public bool IsGLImport
        {
            get
            {
                return isGLImport;
            }
            set
            {
                if (CheckEvent(isGLImport, value))
                {
                    isGLImport = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Mandalink Import flag")]
        public bool IsMandalinkImport
        {
            get
            {
                return isMandalinkImport;
            }
            set
            {
                if (CheckEvent(isMandalinkImport, value))
                {
                    isMandalinkImport = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("IsSaveParsingFiles")]
        public bool IsSaveParsingFiles
        {
            get
            {
                return isSaveParsingFiles;
            }
            set
            {
                if (CheckEvent(isSaveParsingFiles, value))
                {
                    isSaveParsingFiles = value;
                }
            }
        }
        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("IsWholeFolder")]
        public bool IsWholeFolder
        {
            get
            {
                return isWholeFolder;
            }
            set
            {
                if (CheckEvent(isWholeFolder, value))
                {
                    isWholeFolder = value;
                }
            }
        }
        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("IsVATConvert")]
        public bool IsVATConvert
        {
            get
            {
                return isVATConvert;
            }
            set
            {
                if (CheckEvent(isVATConvert, value))
                {
                    isVATConvert = value;
                }
            }
        }
        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Show all tables in filter")]
        public bool IsShowAllTables
        {
            get
            {
                return isShowAllTables;
            }
            set
            {
                if (CheckEvent(isShowAllTables, value))
                {
                    isShowAllTables = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Is Auto Set Dependents Tables")]
        public bool IsAutoDependentTables
        {
            get
            {
                return isAutoDependentTables;
            }
            set
            {
                if (CheckEvent(isAutoDependentTables, value))
                {
                    // Only the flag is stored; this class does not add dependent tables to
                    // TableFilter when it is turned on.
                    isAutoDependentTables = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("IsCommaSeparator")]
        public bool IsCommaSeparator
        {
            get
            {
                return isCommaSeparator;
            }
            set
            {
                if (CheckEvent(isCommaSeparator, value))
                {
                    isCommaSeparator = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("IsShowParsingDetails")]
        public bool IsShowParsingDetails
        {
            get
            {
                return isShowParsingDetails;
            }
            set
            {
                if (CheckEvent(isShowParsingDetails, value))
                {
                    isShowParsingDetails = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("IsShowImportDetails")]
        public bool IsShowImportDetails
        {
            get
            {
                return isShowImportDetails;
            }
            set
            {
                if (CheckEvent(isShowImportDetails, value))
                {
                    isShowImportDetails = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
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
        [Category("Import Settings")]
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
        [Category("Import Settings")]
        [Description("Use Swap")]
        public bool UseSwap
        {
            // This one-line getter behaves like the others, and the setter still goes through
            // CheckEvent.
            get { return useSwap; }
            set
            {
                if (CheckEvent(useSwap, value))
                {
                    useSwap = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Use Default Vat Convert")]
        public bool UseDefaultVATConvert
        {
            get
            {
                return useDefaultVATConvert;
            }
            set
            {
                if (CheckEvent(useDefaultVATConvert, value))
                {
                    useDefaultVATConvert = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Default template client FID")]
        public int DefTemplateClientFID
        {
            get
            {
                return defTemplateClientFID;
            }
            set
            {
                // -1 is the starting value; nothing here ties it to an existing client.
                if (CheckEvent(defTemplateClientFID, value))
                {
                    defTemplateClientFID = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Number Range FID")]
        public int UpdateNumRangeFID
        {
            get
            {
                return updateNumRangeFID;
            }
            set
            {
                if (CheckEvent(updateNumRangeFID, value))
                {
                    updateNumRangeFID = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Start Address Num#")]
        public int AddressNum
        {
            get
            {
                return addressNum;
            }
            set
            {
                // Start numbers accept any int, including zero or negative values, because the
                // setter consults only CheckEvent.
                if (CheckEvent(addressNum, value))
                {
                    addressNum = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Start Receivables Num#")]
        public int ReceivablesNum
        {
            get
            {
                return receivablesNum;
            }
            set
            {
                if (CheckEvent(receivablesNum, value))
                {
                    receivablesNum = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Start Payables Num#")]
        public int PayablesNum
        {
            get
            {
                return payablesNum;
            }
            set
            {
                if (CheckEvent(payablesNum, value))
                {
                    payablesNum = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("File Encoding CodePage")]
        public int CodePage
        {
            get
            {
                return codePage;
            }
            set
            {
                // Holds a code page number in the same int form as TzEncodingInfo.CodePage, and it
                // is not checked here against the installed encodings.
                if (CheckEvent(codePage, value))
                {
                    codePage = value;
                }
            }
        }

        [TzConfigItem()]
        [TzCopyProperty()]
        [Category("Import Settings")]
        [Description("Thread Culture Name")]
        public string CultureName
        {
            get
            {
                return cultureName;
            }
            set
            {
                // String.Equals is ordinal and case-sensitive, so de-CH and DE-CH count as
                // different and the second one raises an event.
                if (CheckEvent(cultureName, value))
                {
                    cultureName = value;
                }
            }
        }
        #endregion
    }
}
