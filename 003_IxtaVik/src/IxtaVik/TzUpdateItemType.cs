namespace IxtaVik
{
    /// <summary>
    /// Update item type
    /// </summary>
    public enum TzUpdateItemType 
    {
        /// <summary>
        /// Folder
        /// </summary>
        [TzString("folder.gif")]
        folder = 0, 
        /// <summary>
        /// Update manager
        /// </summary>
        [TzString("updateManager.gif"), 
        TzUpdateManagerUpdateItem()]
        updateManager = 1,
        /// <summary>
        /// Obbenix Client
        /// </summary>
        [TzString("Exe.gif"), 
        TzPelvaTorUpdateItem()]        
        pelvaTor = 2,
        /// <summary>
        /// Obbenix Server
        /// </summary>
        [TzString("Exe.gif"), 
        TzObbenixServerUpdateItem()]        
        obbenixServer = 3,
        /// <summary>
        /// IxtaVik
        /// </summary>
        [TzString("Dll.gif"), 
        TzIxtaVikUpdateItem()]        
        ixtaVik = 4,
        /// <summary>
        /// TSAPi
        /// </summary>
        [TzString("Dll.gif"), 
        TzObbenixSAPIUpdateItem()]        
        obbenixSAPI = 5,
        /// <summary>
        /// Obbenix GUI
        /// </summary>
        [TzString("Dll.gif"), 
        TzPelriDorUpdateItem()]        
        pelriDor = 6,
        /// <summary>
        /// Configs
        /// </summary>
        [TzString("file.gif"), 
        TzUpdateConfigUpdateItem()]                
        updateConfig = 7,
        /// <summary>
        /// Exe files
        /// </summary>
        [TzString("Exe.gif"), 
        TzExeUpdateItem()]        
        exe = 8,
        /// <summary>
        /// Dll files
        /// </summary>
        [TzString("Dll.gif"), 
        TzDllUpdateItem()]        
        dll = 9,
        /// <summary>
        /// Registry entries
        /// </summary>
        [TzString("Reg.gif"), 
        TzRegistryEntryUpdateItem()]        
        registryEntry = 10,
        /// <summary>
        /// Help files
        /// </summary>
        [TzString("help.gif"), 
        TzHelpUpdateItem()]        
        help = 11,
        /// <summary>
        /// Pre server backup files
        /// </summary>
        [TzString("archive.gif"), 
        TzBackupUpdateItem()]
        tzBackup = 12,
        /// <summary>
        /// Setup.exe
        /// </summary>
        [TzString("setup.gif"), 
        TzSetupUpdateItem()]    
        setup = 13,
        /// <summary>
        /// Database sql scipts
        /// </summary>
        [TzString("archive.gif"), 
        TzSQLUpdateItem()]    
        sql = 14,
        /// <summary>
        /// SQL backup files
        /// </summary>
        [TzString("archive.gif"), 
        TzDataBaseBackupUpdateItem()]        
        backup = 15,
        /// <summary>
        /// Other files
        /// </summary>
        [TzString("file.gif"), 
        TzFileUpdateItem()]
        file = 16,
        /// <summary>
        /// setup.exe file
        /// </summary>
        [TzString("setup.gif"), 
        TzSetupExeUpdateItem()]
        setupExe = 17
    }
}
