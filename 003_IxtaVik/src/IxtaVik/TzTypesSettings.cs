/*
 * Central static settings shared across the program: constant names, file names, relative folders,
 * registry paths and limits, mutable defaults, and derived paths. Load rereads the installation
 * values (AppPath, ProductVersion, ProductLanguage, ProductCode, SetupKind) from the machine
 * registry on every property access. The file-system paths are built on top of AppPath, so each
 * path property also reads the registry. Language, Standalone and ServerIP derive from those
 * values. Helper methods build app-data and temp paths, creating folders on request, and the
 * static constructor creates the localization, client and report file objects before first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;


namespace IxtaVik
{
    public static class TzTypesSettings
    {
        public const string DBName = "Obbenix";
        public const string ClientMutexName = "OBBENIX Client Mutex";
        public const string ServerMutexName = "OBBENIX Server Mutex";
        public const string XmlConfigFileName = "ObbenixXmlConfig.xml";        
        public const string ProductName = "Obbenix";
        public const string ApplicationName = "Obbenix Solutions AG";
        public const string quarterCaption = "[%Quarter]";
        public const string yearCaption = "[%Year]";
        /// <summary>
        /// These are the client-side any-string and any-single-character markers, paired by name
        /// with the server-side % and _, which are the SQL LIKE wildcards.
        /// </summary>
        public const string anyStringClient = "*";
        public const string anySymbolStringClient = "?";
        public const string anyStringServer = "%";
        public const string anySymbolStringServer = "_";
        public const string escapeString = "/";
        public const string topUser = "TopUser";
        public const string saUser = "sa";
        public const string saPassword = "<SA_PASSWORD>";
        public const string pelvaTorExe = "Obbenix Client.exe";
        public const string obbenixServerExe = "Obbenix Server.exe";
        public const string obbenixSqlRestoreExe = "OBBENIX SQLRestore.exe";
        public const string evriFenExe = "OBBENIX Update Manager.exe";        
        public const string emptyReportLLLst = "EmptyReport_LL.lst";
        public const string englishLocXml = "English.xml";
        public const string germanLocXml = "GermanCH.xml";
        public const string frenchLocXml = "FrenchCH.xml";
        public const string reportsXml = "Reports.xml";
        public const string zipXML = "Zip.xml";
        public const string obbenixSchemaSql = "ObbenixSchema.sql";
        public const string obbenixDataSql = "ObbenixData.sql";
        public const string obbenixBackup = "Obbenix.backup";
        public const string pluginFilePrefix = "Plugins";
        public const string licDllPrefix = "license.dll";
        public const string licFilePrefix = "license.lic";
        public const string bankFile = "bcbankenstamm.zip";
        public const string clientFilePrefix = "Resources\\Template Clients";
        /// <summary>
        /// Unlike the other folder prefixes, this one uses a forward slash, and Path.Combine keeps
        /// the separators as given.
        /// </summary>
        public const string localizationFilePrefix = "Resources/Localization";
        public const string xmlDataFilePrefix = "Resources\\XML Data";
        public const string reportsFilePrefix = "Resources\\Reports";
        public const string databaseFilePrefix = "Resources\\DataBase";
        public const string bankFilePrefix = "Resources\\Bank";
        public const string backupPrefix = "Backup";
        
        public const string reportTablePrefix = "_Report_";
        public const string reportFilterTablePrefix = "_ReportFilter_";
        
        public const string defLocLanguageName = "English";

        public const string OBBENIX_URL = "http://www.obbenix.example/";
        
        /// <summary>
        /// Every registry path sits below REG_OBBENIX. Where this class opens them, they are read
        /// under HKEY_LOCAL_MACHINE, and REG_OBBENIX_DATABASE is the key TzDBSettings reads, writes
        /// and deletes.
        /// </summary>
        public const string REG_OBBENIX = @"Software\Obbenix Software\Obbenix";
        public const string REG_OBBENIX_SERVER = @"Software\Obbenix Software\Obbenix\Obbenix Server";
        public const string REG_OBBENIX_SERVER_AGENT = @"Software\Obbenix Software\Obbenix\Obbenix Server Agent";
        public const string REG_PELVATOR = @"Software\Obbenix Software\Obbenix\Obbenix Client";
        public const string REG_OBBENIX_DATABASE = @"Software\Obbenix Software\Obbenix\Obbenix Database";

        public const int amountTrancate = 2;
        public const int exchangeTrancate = 4;

        public const int postingTextLenght = 64;

        public const int balanceCFstringID = 35068;

        public const int maxSelectionListCount = 500;

        /// <summary>
        /// These start-up values stand until Load finds the installation key; m_AppPath begins as
        /// the folder of the running executable.
        /// </summary>
        private static string m_AppPath = Application.StartupPath;
        private static string m_ProductVersion = "UNKNOWN";
        private static string m_ProductLanguage = "1033";
        /// <summary>
        /// These stay empty until a successful Load, whose defaults differ: ProductCode falls back
        /// to the empty Guid string and SetupKind to Network.
        /// </summary>
        private static string m_ProductCode = string.Empty;
        private static string m_SetupKind = string.Empty;
        
        /// <summary>
        /// ResetFiles creates these from the static constructor, so they are non-null from first
        /// use.
        /// </summary>
        private static TzLocalizationFiles m_locFiles;
        private static TzClientFiles m_clientFiles;
        private static TzReportFiles m_reportFiles;

        /// <summary>
        /// These are mutable defaults that any code can change at run time; nothing here loads them
        /// from the registry.
        /// </summary>
        public static int ServerPort = 5001;
        public static int ZIP_BUFFER_SIZE = 65536;
        public static byte CompressionLevel = 1;

		public static string SysLogin = topUser;
		public static string SysPassword = saPassword;

        public static int workingSetSize = 10485760;
        public static bool isDebugMode = false;

        /// <summary>
        /// These characters have special meaning in SQL LIKE patterns. EscapeChars copies this
        /// array once at type initialization, so later edits to escapeSymbols do not reach it.
        /// </summary>
        public static char[] escapeSymbols = new char[] { '[', ']', '%', '_' };
        public static readonly List<char> EscapeChars = new List<char>(escapeSymbols);

        public static int DOSCodePage = 850;

        /// <summary>
        /// A new filter is built on each get by chaining TzFilter's | operator from EmptyFilter.
        /// Including another table in the default set means adding one more term to the chain.
        /// </summary>
        public static TzFilter DefaultTableFilter
        {
            get
            { 
                return TzFilter.EmptyFilter
                | TzTable.Account
                | TzTable.AccountArea
                | TzTable.Assignment
                | TzTable.Bank
                | TzTable.BankAccount
                | TzTable.Budget
                | TzTable.BudgetPeriod
                | TzTable.Client
                | TzTable.COA
                | TzTable.COAView
                | TzTable.COATreeView
                | TzTable.COATreeViewState
                | TzTable.CostCenter
                | TzTable.CostCenterMethod
                | TzTable.CounterDetail
                | TzTable.Country
                | TzTable.Creditor
                | TzTable.Currency
                | TzTable.Debtor
                | TzTable.DefaultText
                | TzTable.Depreciation
                | TzTable.ESRDetail
                | TzTable.FiscalYear
                | TzTable.FRTree
                | TzTable.FRTreeView
                | TzTable.FRFormulaItem
                | TzTable.FRGroupItem
                | TzTable.Interest
                | TzTable.InterestRate
                | TzTable.Invoice
                | TzTable.IsDefault
                | TzTable.Language
                | TzTable.NumRange
                | TzTable.Partner
                | TzTable.Party
                | TzTable.PayMethod
                | TzTable.PayTerm
                | TzTable.PayTermDetail
                | TzTable.Payment
                | TzTable.PaymentRun
                | TzTable.Person
                | TzTable.Posting
                | TzTable.RecurrentTransaction
                | TzTable.RecurrentPosting
                | TzTable.Reminder
                | TzTable.ReminderDetail
                | TzTable.ReminderFee
                | TzTable.ReminderMessage
                | TzTable.ReminderMessageTitle
                | TzTable.RepLanguage
                | TzTable.Report
                | TzTable.ReportBody
                | TzTable.ReportFilter
                | TzTable.StandingOrder
                | TzTable.Template 
                | TzTable.TemplateRecord
                | TzTable.Transaction 
                | TzTable.UserAccount
                | TzTable.UserClient
                | TzTable.UserGroup                
                | TzTable.VAT
                | TzTable.VATGroupDetail
                | TzTable.VATPeriod
                | TzTable.VATRate
                | TzTable.ZipCode;
            }
        }

        public static int ExportExcelRowsCountToAskUser = 1000;

        public static int ScanServersDelay = 10000;

        /// <summary>
        /// Each getter calls Load first and so reopens the registry key on every access; when the
        /// key is missing, the previous values remain.
        /// </summary>
        public static string AppPath { get { Load(); return m_AppPath; } }
        public static string ProductVersion { get { Load(); return m_ProductVersion; } }
        public static string ProductLanguage { get { Load(); return m_ProductLanguage; } }
        public static string ProductCode { get { Load(); return m_ProductCode; } }
        public static string SetupKind { get { Load(); return m_SetupKind; } }

        /// <summary>
        /// Every path below derives from AppPath, directly or through another path property, so
        /// each get also runs Load. Example: ZipPath goes through XMLDataPath to AppPath and ends
        /// in Resources\XML Data\Zip.xml beneath it.
        /// </summary>
        public static string PelvaTorPath { get { return Path.Combine(AppPath, pelvaTorExe); } }
        public static string ObbenixServerPath { get { return Path.Combine(AppPath, obbenixServerExe); } }
        public static string ObbenixDBManagementPath { get { return Path.Combine(AppPath, obbenixSqlRestoreExe); } }
        public static string EvriFenPath { get { return Path.Combine(AppPath, evriFenExe); } }
        public static string EmptyReportFileName { get { return Path.Combine(ReportsPath, emptyReportLLLst); } }
        public static string BankFileName { get { return Path.Combine(BanksPath, bankFile); } }
        public static string BanksPath { get { return Path.Combine(AppPath, bankFilePrefix); } }
        public static string ReportsFileName { get { return Path.Combine(ReportsPath, reportsXml); } }
        public static string LocalizationPath { get { return Path.Combine(AppPath, localizationFilePrefix); } }
        public static string TemaplateClientPath { get { return Path.Combine(AppPath, clientFilePrefix); } }
        public static string ReportsPath { get { return Path.Combine(AppPath, reportsFilePrefix); } }
        public static string XMLDataPath { get { return Path.Combine(AppPath, xmlDataFilePrefix); } }
        public static string ZipPath { get { return Path.Combine(XMLDataPath, zipXML); } }
        public static string DataBaseFilesPath { get { return Path.Combine(AppPath, databaseFilePrefix); } }
        public static string PluginsPath { get { return Path.Combine(AppPath, pluginFilePrefix); } }
        public static string LicDllPath { get { return Path.Combine(AppPath, licDllPrefix); } }
        public static string LicFilePath { get { return Path.Combine(AppPath, licFilePrefix); } }
        /// <summary>
        /// The file lies under the roaming application-data folder in a subfolder named
        /// ApplicationName, which is the folder GetAppDirectory returns, but no folder is created
        /// here.
        /// </summary>
        public static string LicFilePathUUL { get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationName), licFilePrefix); } }
        public static string ObbenixSchemaSqlPath { get { return Path.Combine(DataBaseFilesPath, obbenixSchemaSql); } }
        public static string ObbenixDataSqlPath { get { return Path.Combine(DataBaseFilesPath, obbenixDataSql); } }
        public static string ObbenixBackupPath { get { return Path.Combine(DataBaseFilesPath, obbenixBackup); } }
       
        public static string Language
        { 
            get 
            {
                // 1031 and 1036 select the German and French localization names. 1033, any other
                // code and a missing registry key all give defLocLanguageName.
                switch (ProductLanguage)
                {
                    case "1031": return "GermanCH";
                    case "1033": return defLocLanguageName;
                    case "1036": return "FrenchCH";
              }
                
               return defLocLanguageName;
            }
        }

        public static string LocLanguage { get { return TzLocLanguageUtils.GetLocName(Language); } }
        /// <summary>
        /// True only for the exact text Standalone. An empty SetupKind or the Network default from
        /// Load gives false, and ServerIP then becomes the machine name instead of localhost.
        /// </summary>
        public static bool Standalone { get { return SetupKind == "Standalone"; } }
        public static string ServerIP { get { return Standalone ? @"localhost" : Environment.MachineName; } }

        public static TzLocalizationFiles LocFiles { get { return m_locFiles; } }
        public static TzClientFiles ClientFiles { get { return m_clientFiles; } }
        public static TzReportFiles ReportFiles { get { return m_reportFiles; } }

        /// <summary>
        /// TzUtils.CreateDirectory is given its own literal folder name rather than
        /// ApplicationName, so this differs from GetAppDirectory's folder; BackupDatabaseDirectory
        /// nests below it.
        /// </summary>
        public static string AppDataDirectory { get { return TzUtils.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obbenix"); } }
        public static string BackupDatabaseDirectory { get { return TzUtils.CreateDirectory(AppDataDirectory, backupPrefix); } }

        /// <summary>
        /// Runs after all static field initializers and before any member is first used.
        /// </summary>
        static TzTypesSettings()
        {
            ResetFiles();
        }

        /// <summary>
        /// Opens REG_OBBENIX read-only and returns true only when the key exists and every value is
        /// read. Each value is cast to string, so a value stored with another registry type throws.
        /// The exception is swallowed and false is returned, while fields set before the failure
        /// keep their new values.
        /// </summary>
        public static bool Load()
        {
            try
            {
                RegistryKey keyAppDir = Registry.LocalMachine.OpenSubKey(REG_OBBENIX);
                if (keyAppDir != null)
                {
                    m_AppPath = (string)keyAppDir.GetValue("AppPath", Application.StartupPath);
                    m_ProductVersion = (string)keyAppDir.GetValue("ProductVersion", "UNKNOWN");
                    m_ProductCode = (string)keyAppDir.GetValue("ProductCode", Guid.Empty.ToString());
                    m_ProductLanguage = (string)keyAppDir.GetValue("ProductLanguage", "1033");
                    m_SetupKind = (string)keyAppDir.GetValue("SetupKind", "Network");

                    keyAppDir.Close();

                    return true;
                }
            }
            catch 
            {
            }
            return false;
        }
        
        //just to fix the invalid registry strings
        public static Version GetProductVersion()
        {
            // An empty subKey opens REG_OBBENIX itself, and passing false opens it read-only
            // without creating it.
            RegistryKey keyAppVers = GetRegKey(string.Empty, false);
            string sProdVers = keyAppVers != null ? (string)keyAppVers.GetValue("ProductVersion", string.Empty) : string.Empty;
            if (keyAppVers != null)
                keyAppVers.Close();

            // A three-part version is padded to four parts, so 2.1.5 becomes 2.1.5.0. An empty
            // string splits into one part, is left alone and yields 0.0.0.0. A malformed string
            // makes the Version constructor throw, and that is not caught here.
            if (sProdVers.Split('.').Length == 3)
                sProdVers += ".0";

            return sProdVers != string.Empty ? new Version(sProdVers) : new Version(0, 0, 0, 0);
        }

        public static string GetAppDirectory()
        {
            return GetAppDirectory(true);
        }

        /// <summary>
        /// The folder sits under the roaming application-data folder. When autoCreate is true,
        /// Directory.CreateDirectory makes it along with any missing parents.
        /// </summary>
        public static string GetAppDirectory(bool autoCreate)
        {
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string appDir = Path.Combine(appDataDir, ApplicationName);
            if (autoCreate && !Directory.Exists(appDir))
            {
                Directory.CreateDirectory(appDir);
            }
            return appDir;
        }

        /// <summary>
        /// Goes through GetAppDirectory(), so the app-data folder is created as a side effect.
        /// </summary>
        public static string GetAppFileFullPath(string fileName)
        {
            return Path.Combine(GetAppDirectory(), fileName);
        }

        /// <summary>
        /// Resolves against the folder of the running executable, which can differ from AppPath
        /// when the registry points elsewhere.
        /// </summary>
        public static string GetExecApplicationDirectory(string filePath)
        {
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), filePath);
        }

        public static string GetTempDirectory()
        {
            return GetTempDirectory(true);
        }

        public static string GetTempDirectory(bool autoCreate)
        {
            return GetTempDirectory(autoCreate, ProductName);
        }

        public static string GetTempDirectory(bool autoCreate, string tempDirName)
        {
            // The folder sits under the user's temp path and is created only on request; the
            // shorter overloads pass ProductName and true.
            string tempDir = Path.Combine(Path.GetTempPath(), tempDirName);
            if (autoCreate && !Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            return tempDir;
        }

        public static string GetTempFileName()
        {
            // Path.GetRandomFileName only produces a name and creates no file, although
            // GetTempDirectory does create the temp folder.
            return GetTempFileFullPath(Path.GetRandomFileName());
        }

        public static string GetTempFileName(string ext)
        {
            // ChangeExtension replaces the random extension, so abcd1234.xyz with pdf becomes
            // abcd1234.pdf.
            return GetTempFileFullPath(Path.ChangeExtension(Path.GetRandomFileName(), ext));
        }

        public static string GetTempFileFullPath(string fileName)
        {
            return Path.Combine(GetTempDirectory(), fileName);
        }
        /// <summary>
        /// REG_OBBENIX and subKey are joined without a separator, so a nonempty subKey must start
        /// with a backslash. autoCreate also acts as OpenSubKey's writable flag. Only when it is
        /// true is a missing key created with read-write access; otherwise null is returned.
        /// </summary>
        private static RegistryKey GetRegKey(string subKey, bool autoCreate)
        {
            RegistryKey keyAppDir = Registry.LocalMachine.OpenSubKey(REG_OBBENIX + subKey, autoCreate);
            if (keyAppDir == null)
            {
                if (autoCreate)
                    keyAppDir = Registry.LocalMachine.CreateSubKey(REG_OBBENIX + subKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            return keyAppDir;
        }

        /// <summary>
        /// Replaces all three objects, while references obtained earlier through LocFiles,
        /// ClientFiles or ReportFiles still point to the old ones.
        /// </summary>
        public static void ResetFiles() 
        {
            m_locFiles = new TzLocalizationFiles();
            m_clientFiles = new TzClientFiles();
            m_reportFiles = new TzReportFiles();
        }

		/// <summary>
		/// TzDBSettings reads this as its initial SSPI value. It and SqlInstance are initialized in
		/// text order with the other static fields, before the static constructor runs.
		/// </summary>
		public static bool useSSPI = false;
		/// <summary>
		/// Default named instance on this machine, in the form MACHINE\Obbenix.
		/// </summary>
		public static string SqlInstance = Environment.MachineName + @"\" + "Obbenix";
	}
}
