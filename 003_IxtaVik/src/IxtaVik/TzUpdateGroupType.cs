namespace IxtaVik
{
    /// <summary>
    /// Group type
    /// </summary>
    public enum TzUpdateGroupType
    {
        /// <summary>
        /// None
        /// </summary>
        [TzString("file.gif")]
        [TzLocalizationAttribute(275523, "none")]
        None = 0,

        /// <summary>
        /// None updatable
        /// </summary>
        [TzString("file.gif")]
        [TzLocalizationAttribute(275527, "None updatable")]
        [TzUpdateFileGroup("*.installstate", "license.lic", "*.pdb", "*.installlog")]
        NoneUpdatable = 1,
        /// <summary>
        /// Update manager
        /// </summary>
        [TzLocalizationAttribute(275524, "Update Manager"), 
        TzString("updateManager.gif"), 
        TzUpdateFileGroup("Obbenix Update Manager.exe")]
        UpdateManager = 2,
        /// <summary>
        /// Setup
        /// </summary>
        [TzLocalizationAttribute(275543, "Setup"), 
        TzString("setup.gif"), 
        TzUpdateFileGroup("setup.exe")]
        Setup = 3,
        /// <summary>
        /// Obbenix Client
        /// </summary>
        [TzLocalizationAttribute(275525, "Obbenix Client"), 
        TzString("client.gif"), TzUpdateFileGroup("Obbenix Client.exe")]
        Client = 4,
        /// <summary>
        /// Obbenix Server
        /// </summary>
        [TzLocalizationAttribute(275526, "Obbenix Server"),
        TzString("server.gif"),
        TzUpdateFileGroup("Obbenix Server.exe")]
        Server = 5,
        /// <summary>
        /// Report system
        /// </summary>
        [TzLocalizationAttribute(275528, "Reporting System"),
        TzString("report.gif"), TzUpdateFileGroup("cm*.*", "cu*.*", "listlabel*.*")]
        Reports = 6,
        /// <summary>
        /// Data files
        /// </summary>
        [TzLocalizationAttribute(275529, "Data files"),
        TzString("DB.gif"),
        TzUpdateFileGroup("*.backup", "*.sql")]
        Database = 7,
        /// <summary>
        /// Help files
        /// </summary>
        [TzLocalizationAttribute(275530, "Help"),
        TzString("help.gif"), TzUpdateFileGroup("*.chm", "topalhelp.*")]
        Help = 8,
        /// <summary>
        /// Licensing tools
        /// </summary>
        [TzLocalizationAttribute(275531, "Lisence tools"),
        TzString("licensing.gif"), TzUpdateFileGroup("license*.*", "libeay32.dll", "ssleay32.dll")]
        Licensing = 9,
        /// <summary>
        /// Utilities
        /// </summary>
        [TzLocalizationAttribute(275532, "Utilities"),
        TzString("utility.gif"), TzUpdateFileGroup("*.dll", "*.exe")]
        Utilities = 10,
        /// <summary>
        /// Other files
        /// </summary>
        [TzLocalizationAttribute(275533, "Other files"),
        TzString("file.gif"), TzUpdateFileGroup("*.*")]
        OtherFiles = 11
    }
}
