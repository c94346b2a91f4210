/*
 * Defines the numeric command codes the program passes around, as 16-bit unsigned values, and tags
 * each one with two attributes. TzCommandAttribute receives the command itself, an access area, an
 * access method and, on some members, a trailing true. TzLocalization receives a numeric text id
 * and a fallback display string. Codes are grouped into numeric blocks, with each functional area
 * starting at a round hundred or thousand. An enum value carries only its number, so any code that
 * wants the area, method, flag or text has to read these attributes back from the enum field by
 * reflection.
 */
namespace IxtaVik {


/// <summary>
/// The underlying type is ushort, so the codes must stay within 0 to 65535; the largest here is
/// 6903. Every value is written out, so reordering members never renumbers them. C# does not reject
/// two members with the same value, so a new code has to be checked by hand against its block. Any
/// ushort converts to TzCommand without error even when no member matches it, and Enum.IsDefined is
/// how a received number is tested against the list. In an unchecked context, an int above 65535
/// cast to this type keeps only its low 16 bits, so 65537 becomes 1, CMD_SYSTEM_MESSAGE.
/// </summary>
public enum TzCommand : ushort {

        /// <summary>
        /// Zero is the default of the enum, so an uninitialised TzCommand field,
        /// default(TzCommand), or the out value of a failed Enum.TryParse all read as CMD_ERROR. It
        /// carries NONE for both area and method, the same as the system block that follows. In
        /// every member of this file, the first attribute argument repeats the member being
        /// declared, so a copied entry must have that argument changed along with the name and
        /// value.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_ERROR, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506015, "Error")]
        CMD_ERROR = 0,


        /// <summary>
        /// Codes 1 to 9 form the system block. All of them pass TzAccessArea.NONE and
        /// TzAccessMethod.NONE and have no trailing flag. This includes the server state get and
        /// set pair, which therefore carry no area and no method distinction in their metadata,
        /// unlike the get and set pairs in the later blocks.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_SYSTEM_MESSAGE, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506016, "System Message")]
        CMD_SYSTEM_MESSAGE = 1,

        [TzCommandAttribute(TzCommand.CMD_SYSTEM_SAR_UPDATED, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506241, "SAR updated")]
        CMD_SYSTEM_SAR_UPDATED = 2,

        [TzCommandAttribute(TzCommand.CMD_SYSTEM_LICENSE_UPDATED, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506242, "License updated")]
        CMD_SYSTEM_LICENSE_UPDATED = 3,

        [TzCommandAttribute(TzCommand.CMD_SYSTEM_SERVER_STARTED, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506277, "Server Started")]
        CMD_SYSTEM_SERVER_STARTED = 4,

        [TzCommandAttribute(TzCommand.CMD_SYSTEM_SERVER_STOPED, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506278, "Server Stoped")]
        CMD_SYSTEM_SERVER_STOPED = 5,

        [TzCommandAttribute(TzCommand.CMD_SYSTEM_SERVER_STATE_GET, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506279, "Get server state")]
        CMD_SYSTEM_SERVER_STATE_GET = 6,

        [TzCommandAttribute(TzCommand.CMD_SYSTEM_SERVER_STATE_SET, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506280, "Set server state")]
        CMD_SYSTEM_SERVER_STATE_SET = 7,

        [TzCommandAttribute(TzCommand.CMD_SYSTEM_GLOBAL_CLIENTS_UPDATED, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506281, "Global clients updated")]
        CMD_SYSTEM_GLOBAL_CLIENTS_UPDATED = 8,

        /// <summary>
        /// CMD_PLUGIN closes the system block at 9. It is one of two members whose localization id
        /// is 0 rather than a value in the 506000 range; the other is CMD_MD_BANK_SYNCHRONIZE. A
        /// lookup by id therefore gets the same key for both, and only their fallback strings tell
        /// them apart.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_PLUGIN, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(0, "Execute plugin method")]
        CMD_PLUGIN = 9,


        /// <summary>
        /// Codes 101 to 108 are the global block. Login, logout and the clients read pass SYSTEM
        /// with SELECT. The three global setters for client, fiscal year and VAT period pass SYSTEM
        /// with NONE. The SAR pair leaves the SYSTEM area for GROUP_ACCOUNTS and is the only pair
        /// in the block that splits into SELECT for the read and UPDATE for the write.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_GLOBAL_LOGIN, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506000, "Login")]
        CMD_GLOBAL_LOGIN = 101,

        [TzCommandAttribute(TzCommand.CMD_GLOBAL_LOGOUT, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506001, "Logout")]
        CMD_GLOBAL_LOGOUT = 102,

        [TzCommandAttribute(TzCommand.CMD_GLOBAL_CLIENTS_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506002, "Get global options")]
        CMD_GLOBAL_CLIENTS_GET = 103,

        [TzCommandAttribute(TzCommand.CMD_GLOBAL_CLIENT_SET, TzAccessArea.SYSTEM, TzAccessMethod.NONE)]
        [TzLocalization(506003, "Set global client")]
        CMD_GLOBAL_CLIENT_SET = 104,

        [TzCommandAttribute(TzCommand.CMD_GLOBAL_FISCALYEAR_SET, TzAccessArea.SYSTEM, TzAccessMethod.NONE)]
        [TzLocalization(506004, "Set global fiscal year")]
        CMD_GLOBAL_FISCALYEAR_SET = 105,

        [TzCommandAttribute(TzCommand.CMD_GLOBAL_VATPERIOD_SET, TzAccessArea.SYSTEM, TzAccessMethod.NONE)]
        [TzLocalization(506005, "Set global VAT Period")]
        CMD_GLOBAL_VATPERIOD_SET = 106,

        [TzCommandAttribute(TzCommand.CMD_GLOBAL_SAR_GET, TzAccessArea.GROUP_ACCOUNTS, TzAccessMethod.SELECT)]
        [TzLocalization(506013, "Get SAR")]
        CMD_GLOBAL_SAR_GET = 107,

        [TzCommandAttribute(TzCommand.CMD_GLOBAL_SAR_SET, TzAccessArea.GROUP_ACCOUNTS, TzAccessMethod.UPDATE)]
        [TzLocalization(506014, "Set SAR")]
        CMD_GLOBAL_SAR_SET = 108,


        /// <summary>
        /// Codes 201 to 203 cover directory listing, file listing and single file retrieval. All
        /// three pass SYSTEM with SELECT and carry no trailing flag, so the metadata marks the
        /// whole block as read-only.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_UPDATE_MANAGER_GET_DIR_LIST, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506229, "Get directories")]
        CMD_UPDATE_MANAGER_GET_DIR_LIST = 201,

        [TzCommandAttribute(TzCommand.CMD_UPDATE_MANAGER_GET_FILE_LIST, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506230, "Get files")]
        CMD_UPDATE_MANAGER_GET_FILE_LIST = 202,

        [TzCommandAttribute(TzCommand.CMD_UPDATE_MANAGER_GET_FILE, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506231, "Get file")]
        CMD_UPDATE_MANAGER_GET_FILE = 203,


        /// <summary>
        /// Codes 301 to 320 all use the SYSTEM area, and the method follows the verb in the name.
        /// GET and EXPORT pass SELECT. WIZARD, NEW and IMPORT pass INSERT. SAVE, SET and UPDATE
        /// pass UPDATE. DELETE passes DELETE. The localization ids in this block do not run in step
        /// with the codes: 301 to 316 mix ids 506203 to 506215 with 506008, 506009 and 506012. A
        /// new member's id therefore cannot be derived from its neighbours.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_TREEVIEW_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506203, "Get localization treeview")]
        CMD_LOCALIZATION_TREEVIEW_GET = 301,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_TREEITEM_WIZARD, TzAccessArea.SYSTEM, TzAccessMethod.INSERT)]
        [TzLocalization(506204, "Create localization treeitem")]
        CMD_LOCALIZATION_TREEITEM_WIZARD = 302,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_TYPES_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506205, "Get localization types")]
        CMD_LOCALIZATION_TYPES_GET = 303,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_TYPE_SAVE, TzAccessArea.SYSTEM, TzAccessMethod.UPDATE)]
        [TzLocalization(506206, "Save localization type")]
        CMD_LOCALIZATION_TYPE_SAVE = 304,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_TYPE_DELETE, TzAccessArea.SYSTEM, TzAccessMethod.DELETE)]
        [TzLocalization(506207, "Delete localization type")]
        CMD_LOCALIZATION_TYPE_DELETE = 305,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_STRINGS_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506208, "Get localization strings")]
        CMD_LOCALIZATION_STRINGS_GET = 306,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_STRING_UPDATE, TzAccessArea.SYSTEM, TzAccessMethod.UPDATE)]
        [TzLocalization(506012, "Update localization string")]
        CMD_LOCALIZATION_STRING_UPDATE = 307,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_GROUP_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506209, "Get localization group")]
        CMD_LOCALIZATION_GROUP_GET = 308,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_GROUP_NEW, TzAccessArea.SYSTEM, TzAccessMethod.INSERT)]
        [TzLocalization(506210, "New localization group")]
        CMD_LOCALIZATION_GROUP_NEW = 309,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_GROUP_SAVE, TzAccessArea.SYSTEM, TzAccessMethod.UPDATE)]
        [TzLocalization(506211, "Save localization group")]
        CMD_LOCALIZATION_GROUP_SAVE = 310,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_ITEM_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506212, "Get localization item")]
        CMD_LOCALIZATION_ITEM_GET = 311,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_ITEM_NEW, TzAccessArea.SYSTEM, TzAccessMethod.INSERT)]
        [TzLocalization(506213, "New localization item")]
        CMD_LOCALIZATION_ITEM_NEW = 312,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_ITEM_SAVE, TzAccessArea.SYSTEM, TzAccessMethod.UPDATE)]
        [TzLocalization(506214, "Save localization item")]
        CMD_LOCALIZATION_ITEM_SAVE = 313,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_LANGUAGES_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506215, "Get localization languages")]
        CMD_LOCALIZATION_LANGUAGES_GET = 314,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_LANGUAGE_SAVE, TzAccessArea.SYSTEM, TzAccessMethod.UPDATE)]
        [TzLocalization(506008, "Save localization language")]
        CMD_LOCALIZATION_LANGUAGE_SAVE = 315,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_LANGUAGE_DELETE, TzAccessArea.SYSTEM, TzAccessMethod.DELETE)]
        [TzLocalization(506009, "Delete localization language")]
        CMD_LOCALIZATION_LANGUAGE_DELETE = 316,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506006, "Get localization")]
        CMD_LOCALIZATION_GET = 317,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_SET, TzAccessArea.SYSTEM, TzAccessMethod.UPDATE)]
        [TzLocalization(506007, "Set localization")]
        CMD_LOCALIZATION_SET = 318,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_IMPORT, TzAccessArea.SYSTEM, TzAccessMethod.INSERT)]
        [TzLocalization(506010, "Import localization")]
        CMD_LOCALIZATION_IMPORT = 319,

        [TzCommandAttribute(TzCommand.CMD_LOCALIZATION_EXPORT, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506011, "Export localization")]
        CMD_LOCALIZATION_EXPORT = 320,

		
        /// <summary>
        /// Codes 401 to 403, for the importer's start, process and stop, pass NONE and NONE like
        /// the system block. The import mode read and save at 404 and 405 switch to the IMPORT
        /// area, with SELECT for the read and UPDATE for the save.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_IMPORT_IMPORTER_START, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506017, "Import Started")]
        CMD_IMPORT_IMPORTER_START = 401,

        [TzCommandAttribute(TzCommand.CMD_IMPORT_IMPORTER_PROCESS, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506018, "Import Proccessing")]
        CMD_IMPORT_IMPORTER_PROCESS = 402,

        [TzCommandAttribute(TzCommand.CMD_IMPORT_IMPORTER_STOP, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506019, "Import Stopped")]
        CMD_IMPORT_IMPORTER_STOP = 403,

        [TzCommandAttribute(TzCommand.CMD_IMPORT_GET_MODES, TzAccessArea.IMPORT, TzAccessMethod.SELECT)]
        [TzLocalization(506020, "Get import modes")]
        CMD_IMPORT_GET_MODES = 404,

        [TzCommandAttribute(TzCommand.CMD_IMPORT_SAVE_MODES, TzAccessArea.IMPORT, TzAccessMethod.UPDATE)]
        [TzLocalization(506021, "Save import modes")]
        CMD_IMPORT_SAVE_MODES = 405,

        /// <summary>
        /// Codes 406 to 409 are two pairs, each a wizard followed by the operation it leads to. The
        /// backup pair uses XML_BACKUP and the restore pair uses XML_RESTORE. All four pass UPDATE,
        /// including the backup commands, which differs from CMD_DATABASE_BACKUP further down,
        /// where backup passes SELECT.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_XML_BACKUP_WIZARD, TzAccessArea.XML_BACKUP, TzAccessMethod.UPDATE)]
        [TzLocalization(506270, "XML Backup Wizard")]
        CMD_XML_BACKUP_WIZARD = 406,

        [TzCommandAttribute(TzCommand.CMD_XML_BACKUP, TzAccessArea.XML_BACKUP, TzAccessMethod.UPDATE)]
        [TzLocalization(506271, "XML Backup")]
        CMD_XML_BACKUP = 407,

        [TzCommandAttribute(TzCommand.CMD_XML_RESTORE_WIZARD, TzAccessArea.XML_RESTORE, TzAccessMethod.UPDATE)]
        [TzLocalization(506272, "XML Restore Wizard")]
        CMD_XML_RESTORE_WIZARD = 408,

        [TzCommandAttribute(TzCommand.CMD_XML_RESTORE, TzAccessArea.XML_RESTORE, TzAccessMethod.UPDATE)]
        [TzLocalization(506273, "XML Restore")]
        CMD_XML_RESTORE = 409,

        /// <summary>
        /// CMD_EXPORT_SESAM is the only member in the file with no TzLocalization attribute. A
        /// reflection lookup for that attribute, such as GetCustomAttribute, returns null for this
        /// field, so any caller that builds a display name from it has to handle the missing
        /// attribute for code 410.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_EXPORT_SESAM, TzAccessArea.EXPORT, TzAccessMethod.SELECT)]
        CMD_EXPORT_SESAM = 410,


        /// <summary>
        /// Codes 501 to 509 cover user administration. Account commands use USER_ACCOUNTS, the two
        /// group commands use GROUP_ACCOUNTS, and the profile change uses USER_PROFILE. Both saves,
        /// CMD_USER_ACCOUNT_SAVE and CMD_USER_GROUP_SAVE, pass method NONE. The password change and
        /// the client assignment pass UPDATE, and both deletes pass DELETE. No member in this block
        /// sets the trailing flag.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_USERS_GET, TzAccessArea.USER_ACCOUNTS, TzAccessMethod.SELECT)]
        [TzLocalization(506022, "Get users")]
        CMD_USERS_GET = 501,

        [TzCommandAttribute(TzCommand.CMD_USER_GET_USED_CLIENTS, TzAccessArea.USER_ACCOUNTS, TzAccessMethod.SELECT)]
        [TzLocalization(506023, "Get user clients")]
        CMD_USER_GET_USED_CLIENTS = 502,

        [TzCommandAttribute(TzCommand.CMD_USER_SET_USED_CLIENT, TzAccessArea.USER_ACCOUNTS, TzAccessMethod.UPDATE)]
        [TzLocalization(506024, "Set user clients")]
        CMD_USER_SET_USED_CLIENT = 503,

        [TzCommandAttribute(TzCommand.CMD_USER_ACCOUNT_SAVE, TzAccessArea.USER_ACCOUNTS, TzAccessMethod.NONE)]
        [TzLocalization(506025, "Save user account")]
        CMD_USER_ACCOUNT_SAVE = 504,

        [TzCommandAttribute(TzCommand.CMD_USER_ACCOUNT_CHANGE_PASSWORD, TzAccessArea.USER_ACCOUNTS, TzAccessMethod.UPDATE)]
        [TzLocalization(506026, "Change user account password")]
        CMD_USER_ACCOUNT_CHANGE_PASSWORD = 505,

        [TzCommandAttribute(TzCommand.CMD_USER_ACCOUNT_DELETE, TzAccessArea.USER_ACCOUNTS, TzAccessMethod.DELETE)]
        [TzLocalization(506027, "Delete user account")]
        CMD_USER_ACCOUNT_DELETE = 506,

        [TzCommandAttribute(TzCommand.CMD_USER_GROUP_SAVE, TzAccessArea.GROUP_ACCOUNTS, TzAccessMethod.NONE)]
        [TzLocalization(506028, "Save user group")]
        CMD_USER_GROUP_SAVE = 507,

        [TzCommandAttribute(TzCommand.CMD_USER_GROUP_DELETE, TzAccessArea.GROUP_ACCOUNTS, TzAccessMethod.DELETE)]
        [TzLocalization(506029, "Delete user group")]
        CMD_USER_GROUP_DELETE = 508,

        [TzCommandAttribute(TzCommand.CMD_USER_CHANGE_PROFILE, TzAccessArea.USER_PROFILE, TzAccessMethod.UPDATE)]
        [TzLocalization(506217, "Change Profile Settings")]
        CMD_USER_CHANGE_PROFILE = 509,


        /// <summary>
        /// Backup and restore of the database carry separate areas, DB_BACKUP and DB_RESTORE.
        /// Backup passes SELECT and restore passes UPDATE, so the two differ in both area and
        /// method.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_DATABASE_BACKUP, TzAccessArea.DB_BACKUP, TzAccessMethod.SELECT)]
        [TzLocalization(506030, "Database Backup")]
        CMD_DATABASE_BACKUP = 601,

        [TzCommandAttribute(TzCommand.CMD_DATABASE_RESTORE, TzAccessArea.DB_RESTORE, TzAccessMethod.UPDATE)]
        [TzLocalization(506031, "Database Restore")]
        CMD_DATABASE_RESTORE = 602,


        /// <summary>
        /// Codes 701 to 709 all use the BUDGETING area. The trailing true appears on the four
        /// writes: set at 702, delete at 703, amount set at 705 and account delete at 707. It is
        /// absent on the five reads. CMD_BUDGET_SET passes NONE where the other writes name UPDATE
        /// or DELETE.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_BUDGETS_GET, TzAccessArea.BUDGETING, TzAccessMethod.SELECT)]
        [TzLocalization(506032, "Get budgets")]
        CMD_BUDGETS_GET = 701,

        [TzCommandAttribute(TzCommand.CMD_BUDGET_SET, TzAccessArea.BUDGETING, TzAccessMethod.NONE, true)]
        [TzLocalization(506033, "Set budgets")]
        CMD_BUDGET_SET = 702,

        [TzCommandAttribute(TzCommand.CMD_BUDGET_DELETE, TzAccessArea.BUDGETING, TzAccessMethod.DELETE, true)]
        [TzLocalization(506034, "Delete budget")]
        CMD_BUDGET_DELETE = 703,

        [TzCommandAttribute(TzCommand.CMD_BUDGET_GET, TzAccessArea.BUDGETING, TzAccessMethod.SELECT)]
        [TzLocalization(506035, "Get current budget")]
        CMD_BUDGET_GET = 704,

        [TzCommandAttribute(TzCommand.CMD_BUDGET_AMOUNT_SET, TzAccessArea.BUDGETING, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506036, "Set amount of budget")]
        CMD_BUDGET_AMOUNT_SET = 705,

        [TzCommandAttribute(TzCommand.CMD_BUDGET_PROPERTIES_GET, TzAccessArea.BUDGETING, TzAccessMethod.SELECT)]
        [TzLocalization(506037, "Get properties of budget")]
        CMD_BUDGET_PROPERTIES_GET = 706,

        [TzCommandAttribute(TzCommand.CMD_BUDGET_ACCOUNT_DELETE, TzAccessArea.BUDGETING, TzAccessMethod.DELETE, true)]
        [TzLocalization(506038, "Delete account of budget")]
        CMD_BUDGET_ACCOUNT_DELETE = 707,

        [TzCommandAttribute(TzCommand.CMD_BUDGET_ACCOUNTS_GET, TzAccessArea.BUDGETING, TzAccessMethod.SELECT)]
        [TzLocalization(506039, "Get budget accounts")]
        CMD_BUDGET_ACCOUNTS_GET = 708,

        [TzCommandAttribute(TzCommand.CMD_ACCOUNTS_BUDGETS_GET, TzAccessArea.BUDGETING, TzAccessMethod.SELECT)]
        [TzLocalization(506040, "Get account's budgets")]
        CMD_ACCOUNTS_BUDGETS_GET = 709,


        /// <summary>
        /// Codes 801 to 811 spread client work across four areas. The plain reads and the save use
        /// CLIENT. The wizard, creation and deletion use CLIENT_MANAGEMENT. Import, import
        /// preparation and verification use IMPORT. The two export commands use EXPORT.
        /// CMD_CLIENT_SAVE is the only member here with the trailing true. Import and verify pass
        /// INSERT | UPDATE, a single TzAccessMethod value that is the bitwise OR of those two
        /// members.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_CLIENTS_GET, TzAccessArea.CLIENT, TzAccessMethod.SELECT)]
        [TzLocalization(506041, "Get clients")]
        CMD_CLIENTS_GET = 801,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_WIZARD, TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.SELECT)]
        [TzLocalization(506042, "Client wizard")]
        CMD_CLIENT_WIZARD = 802,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_NEW, TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.INSERT)]
        [TzLocalization(506043, "Create new client")]
        CMD_CLIENT_NEW = 803,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_GET, TzAccessArea.CLIENT, TzAccessMethod.SELECT)]
        [TzLocalization(506044, "Get client properties")]
        CMD_CLIENT_GET = 804,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_SAVE, TzAccessArea.CLIENT, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506045, "Save client properties")]
        CMD_CLIENT_SAVE = 805,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_DELETE, TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.NONE)]
        [TzLocalization(506046, "Delete client")]
        CMD_CLIENT_DELETE = 806,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_IMPORT, TzAccessArea.IMPORT, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506048, "Import client")]
        CMD_CLIENT_IMPORT = 807,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_EXPORT, TzAccessArea.EXPORT, TzAccessMethod.SELECT)]
        [TzLocalization(506049, "Export client")]
        CMD_CLIENT_EXPORT = 808,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_EXPORT_PREPARE, TzAccessArea.EXPORT, TzAccessMethod.SELECT)]
        [TzLocalization(506050, "Prepare export client")]
        CMD_CLIENT_EXPORT_PREPARE = 809,

        [TzCommandAttribute(TzCommand.CMD_CLIENT_IMPORT_PREPARE, TzAccessArea.IMPORT, TzAccessMethod.SELECT)]
        [TzLocalization(506293, "Prepare import client")]
        CMD_CLIENT_IMPORT_PREPARE = 810,

        /// <summary>
        /// CMD_CLIENT_VERIFY passes localization id 85, outside the 506000 range used by almost
        /// every other member. Its text therefore resolves under a different id than its neighbours
        /// in the client block.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_CLIENT_VERIFY, TzAccessArea.IMPORT, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(85, "Verify client")]
        CMD_CLIENT_VERIFY = 811,

		
        /// <summary>
        /// Codes 901 to 906 all use FISCAL_YEAR. New, save and delete set the trailing true, while
        /// the wizard at 902 passes INSERT without it. CMD_FISCALYEAR_GET takes 906 after the
        /// delete, so the single read and the list read at 901 are not adjacent.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_FISCALYEARS_GET, TzAccessArea.FISCAL_YEAR, TzAccessMethod.SELECT)]
        [TzLocalization(506196, "Get fiscal years")]
        CMD_FISCALYEARS_GET = 901,

        [TzCommandAttribute(TzCommand.CMD_FISCALYEAR_WIZARD, TzAccessArea.FISCAL_YEAR, TzAccessMethod.INSERT)]
        [TzLocalization(506197, "Fiscal year wizard")]
        CMD_FISCALYEAR_WIZARD = 902,

        [TzCommandAttribute(TzCommand.CMD_FISCALYEAR_NEW, TzAccessArea.FISCAL_YEAR, TzAccessMethod.INSERT, true)]
        [TzLocalization(506198, "New fiscal years")]
        CMD_FISCALYEAR_NEW = 903,

        [TzCommandAttribute(TzCommand.CMD_FISCALYEAR_SAVE, TzAccessArea.FISCAL_YEAR, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506199, "Save fiscal year")]
        CMD_FISCALYEAR_SAVE = 904,

        [TzCommandAttribute(TzCommand.CMD_FISCALYEAR_DELETE, TzAccessArea.FISCAL_YEAR, TzAccessMethod.DELETE, true)]
        [TzLocalization(506200, "Delete fiscal year")]
        CMD_FISCALYEAR_DELETE = 905,

        [TzCommandAttribute(TzCommand.CMD_FISCALYEAR_GET, TzAccessArea.FISCAL_YEAR, TzAccessMethod.SELECT)]
        [TzLocalization(506274, "Get fiscal year")]
        CMD_FISCALYEAR_GET = 906,

		
        /// <summary>
        /// CMD_MD_DEFAULT_SAVE is the only member in the 1000 block. It uses the CLIENT area with
        /// UPDATE and the trailing true, the same area and flag as CMD_CLIENT_SAVE.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_DEFAULT_SAVE, TzAccessArea.CLIENT, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506051, "Save default value")]
        CMD_MD_DEFAULT_SAVE = 1001,


        /// <summary>
        /// From 1101 to 2704 each master data entity gets its own hundred. The usual pattern is a
        /// list read at x01 with SELECT and no flag, a save at x02 with NONE and true, and a delete
        /// at x03 with DELETE and true. Banks depart from this: 1102 is the per-client read, which
        /// moves save and delete to 1103 and 1104. 1105 adds a synchronisation that passes INSERT |
        /// UPDATE with true and localization id 0.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_BANKS_GET, TzAccessArea.BANK, TzAccessMethod.SELECT)]
        [TzLocalization(506052, "Get banks")]
        CMD_MD_BANKS_GET = 1101,

        [TzCommandAttribute(TzCommand.CMD_MD_BANKS_BY_CLIENTFID_GET, TzAccessArea.BANK, TzAccessMethod.SELECT)]
        [TzLocalization(506195, "Get banks of client")]
        CMD_MD_BANKS_BY_CLIENTFID_GET = 1102,

        [TzCommandAttribute(TzCommand.CMD_MD_BANK_SAVE, TzAccessArea.BANK, TzAccessMethod.NONE, true)]
        [TzLocalization(506053, "Save bank")]
        CMD_MD_BANK_SAVE = 1103,

        [TzCommandAttribute(TzCommand.CMD_MD_BANK_DELETE, TzAccessArea.BANK, TzAccessMethod.DELETE, true)]
        [TzLocalization(506054, "Delete bank")]
        CMD_MD_BANK_DELETE = 1104,

        [TzCommandAttribute(TzCommand.CMD_MD_BANK_SYNCHRONIZE, TzAccessArea.BANK, TzAccessMethod.INSERT | TzAccessMethod.UPDATE, true)]
        [TzLocalization(0, "Syncronize Bank File")]
        CMD_MD_BANK_SYNCHRONIZE = 1105,


        /// <summary>
        /// Internal bank accounts at 1201 to 1203 have their own BANK_ACCOUNT area rather than
        /// sharing BANK. They follow the plain read, save and delete pattern, with NONE plus true
        /// on the save and DELETE plus true on the delete.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_BANKACCOUNTS_GET, TzAccessArea.BANK_ACCOUNT, TzAccessMethod.SELECT)]
        [TzLocalization(506055, "Get internal bank accounts")]
        CMD_MD_BANKACCOUNTS_GET = 1201,

        [TzCommandAttribute(TzCommand.CMD_MD_BANKACCOUNT_SAVE, TzAccessArea.BANK_ACCOUNT, TzAccessMethod.NONE, true)]
        [TzLocalization(506056, "Save internal bank account")]
        CMD_MD_BANKACCOUNT_SAVE = 1202,

        [TzCommandAttribute(TzCommand.CMD_MD_BANKACCOUNT_DELETE, TzAccessArea.BANK_ACCOUNT, TzAccessMethod.DELETE, true)]
        [TzLocalization(506057, "Delete internal bank account")]
        CMD_MD_BANKACCOUNT_DELETE = 1203,


        [TzCommandAttribute(TzCommand.CMD_MD_COUNTRIES_GET, TzAccessArea.COUNTRY, TzAccessMethod.SELECT)]
        [TzLocalization(506058, "Get countries")]
        CMD_MD_COUNTRIES_GET = 1301,

        [TzCommandAttribute(TzCommand.CMD_MD_COUNTRY_SAVE, TzAccessArea.COUNTRY, TzAccessMethod.NONE, true)]
        [TzLocalization(506059, "Save country")]
        CMD_MD_COUNTRY_SAVE = 1302,

        [TzCommandAttribute(TzCommand.CMD_MD_COUNTRY_DELETE, TzAccessArea.COUNTRY, TzAccessMethod.DELETE, true)]
        [TzLocalization(506060, "Delete country")]
        CMD_MD_COUNTRY_DELETE = 1303,


        /// <summary>
        /// Currencies follow the usual three members at 1401 to 1403 and add 1404 for the
        /// difference account. That extra member passes UPDATE with the trailing true instead of
        /// the NONE used by the currency save, even though both are writes.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_CURRENCIES_GET, TzAccessArea.CURRENCY, TzAccessMethod.SELECT)]
        [TzLocalization(506061, "Get currencies")]
        CMD_MD_CURRENCIES_GET = 1401,

        [TzCommandAttribute(TzCommand.CMD_MD_CURRENCY_SAVE, TzAccessArea.CURRENCY, TzAccessMethod.NONE, true)]
        [TzLocalization(506062, "Save currency")]
        CMD_MD_CURRENCY_SAVE = 1402,

        [TzCommandAttribute(TzCommand.CMD_MD_CURRENCY_DELETE, TzAccessArea.CURRENCY, TzAccessMethod.DELETE, true)]
        [TzLocalization(506063, "Delete currency")]
        CMD_MD_CURRENCY_DELETE = 1403,

        [TzCommandAttribute(TzCommand.CMD_MD_CURRENCY_ACCOUNT_SET, TzAccessArea.CURRENCY, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506238, "Set currency difference account")]
        CMD_MD_CURRENCY_ACCOUNT_SET = 1404,


        [TzCommandAttribute(TzCommand.CMD_MD_DEPRECIATIONS_GET, TzAccessArea.DEPRECIATION, TzAccessMethod.SELECT)]
        [TzLocalization(506064, "Get depreciations")]
        CMD_MD_DEPRECIATIONS_GET = 1501,

        [TzCommandAttribute(TzCommand.CMD_MD_DEPRECIATION_SAVE, TzAccessArea.DEPRECIATION, TzAccessMethod.NONE, true)]
        [TzLocalization(506065, "Save depreciation")]
        CMD_MD_DEPRECIATION_SAVE = 1502,

        [TzCommandAttribute(TzCommand.CMD_MD_DEPRECIATION_DELETE, TzAccessArea.DEPRECIATION, TzAccessMethod.DELETE, true)]
        [TzLocalization(506066, "Delete depreciation")]
        CMD_MD_DEPRECIATION_DELETE = 1503,


        /// <summary>
        /// Interests at 1601 to 1603 and interest rates at 1701 to 1703 sit in separate hundreds
        /// but pass the same INTEREST area. The attributes on 1602 and 1702, and on 1603 and 1703,
        /// differ only in the command argument and the text.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_INTERESTS_GET, TzAccessArea.INTEREST, TzAccessMethod.SELECT)]
        [TzLocalization(506067, "Get interests")]
        CMD_MD_INTERESTS_GET = 1601,

        [TzCommandAttribute(TzCommand.CMD_MD_INTEREST_SAVE, TzAccessArea.INTEREST, TzAccessMethod.NONE, true)]
        [TzLocalization(506068, "Save interest")]
        CMD_MD_INTEREST_SAVE = 1602,

        [TzCommandAttribute(TzCommand.CMD_MD_INTEREST_DELETE, TzAccessArea.INTEREST, TzAccessMethod.DELETE, true)]
        [TzLocalization(506069, "Delete interest")]
        CMD_MD_INTEREST_DELETE = 1603,


        [TzCommandAttribute(TzCommand.CMD_MD_INTERESTRATES_GET, TzAccessArea.INTEREST, TzAccessMethod.SELECT)]
        [TzLocalization(506070, "Get interest rates")]
        CMD_MD_INTERESTRATES_GET = 1701,

        [TzCommandAttribute(TzCommand.CMD_MD_INTERESTRATE_SAVE, TzAccessArea.INTEREST, TzAccessMethod.NONE, true)]
        [TzLocalization(506071, "Save interest rate")]
        CMD_MD_INTERESTRATE_SAVE = 1702,

        [TzCommandAttribute(TzCommand.CMD_MD_INTERESTRATE_DELETE, TzAccessArea.INTEREST, TzAccessMethod.DELETE, true)]
        [TzLocalization(506072, "Delete interest rate")]
        CMD_MD_INTERESTRATE_DELETE = 1703,


        [TzCommandAttribute(TzCommand.CMD_MD_LANGUAGES_GET, TzAccessArea.LANGUAGE, TzAccessMethod.SELECT)]
        [TzLocalization(506073, "Get languages")]
        CMD_MD_LANGUAGES_GET = 1801,

        [TzCommandAttribute(TzCommand.CMD_MD_LANGUAGE_SAVE, TzAccessArea.LANGUAGE, TzAccessMethod.NONE, true)]
        [TzLocalization(506074, "Save language")]
        CMD_MD_LANGUAGE_SAVE = 1802,

        [TzCommandAttribute(TzCommand.CMD_MD_LANGUAGE_DELETE, TzAccessArea.LANGUAGE, TzAccessMethod.DELETE, true)]
        [TzLocalization(506075, "Delete language")]
        CMD_MD_LANGUAGE_DELETE = 1803,


        [TzCommandAttribute(TzCommand.CMD_MD_NUMRANGES_GET, TzAccessArea.NUM_RANGE, TzAccessMethod.SELECT)]
        [TzLocalization(506076, "Get number ranges")]
        CMD_MD_NUMRANGES_GET = 1901,

        [TzCommandAttribute(TzCommand.CMD_MD_NUMRANGE_SAVE, TzAccessArea.NUM_RANGE, TzAccessMethod.NONE, true)]
        [TzLocalization(506077, "Save number range")]
        CMD_MD_NUMRANGE_SAVE = 1902,

        [TzCommandAttribute(TzCommand.CMD_MD_NUMRANGE_DELETE, TzAccessArea.NUM_RANGE, TzAccessMethod.DELETE, true)]
        [TzLocalization(506078, "Delete number range")]
        CMD_MD_NUMRANGE_DELETE = 1903,


        [TzCommandAttribute(TzCommand.CMD_MD_PARTNERS_GET, TzAccessArea.PARTNER, TzAccessMethod.SELECT)]
        [TzLocalization(506079, "Get partners")]
        CMD_MD_PARTNERS_GET = 2001,

        [TzCommandAttribute(TzCommand.CMD_MD_PARTNER_SAVE, TzAccessArea.PARTNER, TzAccessMethod.NONE, true)]
        [TzLocalization(506080, "Save partner")]
        CMD_MD_PARTNER_SAVE = 2002,

        [TzCommandAttribute(TzCommand.CMD_MD_PARTNER_DELETE, TzAccessArea.PARTNER, TzAccessMethod.DELETE, true)]
        [TzLocalization(506081, "Delete partner")]
        CMD_MD_PARTNER_DELETE = 2003,


        /// <summary>
        /// Payment terms at 2101 to 2103 and their details at 2201 to 2203 both use PAY_TERM, in
        /// the same way interests and interest rates share one area. Each half follows the read,
        /// save and delete pattern with the trailing true on both writes.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_PAYTERMS_GET, TzAccessArea.PAY_TERM, TzAccessMethod.SELECT)]
        [TzLocalization(506082, "Get payment terms")]
        CMD_MD_PAYTERMS_GET = 2101,

        [TzCommandAttribute(TzCommand.CMD_MD_PAYTERM_SAVE, TzAccessArea.PAY_TERM, TzAccessMethod.NONE, true)]
        [TzLocalization(506083, "Save payment term")]
        CMD_MD_PAYTERM_SAVE = 2102,

        [TzCommandAttribute(TzCommand.CMD_MD_PAYTERM_DELETE, TzAccessArea.PAY_TERM, TzAccessMethod.DELETE, true)]
        [TzLocalization(506084, "Delete payment term")]
        CMD_MD_PAYTERM_DELETE = 2103,

        [TzCommandAttribute(TzCommand.CMD_MD_PAYTERMDETAILS_GET, TzAccessArea.PAY_TERM, TzAccessMethod.SELECT)]
        [TzLocalization(506085, "Get payment term details")]
        CMD_MD_PAYTERMDETAILS_GET = 2201,

        [TzCommandAttribute(TzCommand.CMD_MD_PAYTERMDETAIL_SAVE, TzAccessArea.PAY_TERM, TzAccessMethod.NONE, true)]
        [TzLocalization(506086, "Save payment term detail")]
        CMD_MD_PAYTERMDETAIL_SAVE = 2202,

        [TzCommandAttribute(TzCommand.CMD_MD_PAYTERMDETAIL_DELETE, TzAccessArea.PAY_TERM, TzAccessMethod.DELETE, true)]
        [TzLocalization(506087, "Delete payment term detail")]
        CMD_MD_PAYTERMDETAIL_DELETE = 2203,

		
        /// <summary>
        /// Payment types at 2301 have only a read, with no save or delete codes in the block.
        /// Reminder fees at 2401 to 2403 use the REMINDER_LEVEL area rather than the REMINDERS area
        /// that the reminder commands in the 5800 block use.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_PAYTYPES_GET, TzAccessArea.PAY_TYPE, TzAccessMethod.SELECT)]
        [TzLocalization(506088, "Get payment types")]
        CMD_MD_PAYTYPES_GET = 2301,


        [TzCommandAttribute(TzCommand.CMD_MD_REMINDERFEES_GET, TzAccessArea.REMINDER_LEVEL, TzAccessMethod.SELECT)]
        [TzLocalization(506089, "Get reminder fees")]
        CMD_MD_REMINDERFEES_GET = 2401,

        [TzCommandAttribute(TzCommand.CMD_MD_REMINDERFEE_SAVE, TzAccessArea.REMINDER_LEVEL, TzAccessMethod.NONE, true)]
        [TzLocalization(506090, "Save reminder fee")]
        CMD_MD_REMINDERFEE_SAVE = 2402,

        [TzCommandAttribute(TzCommand.CMD_MD_REMINDERFEE_DELETE, TzAccessArea.REMINDER_LEVEL, TzAccessMethod.DELETE, true)]
        [TzLocalization(506091, "Delete reminder fee")]
        CMD_MD_REMINDERFEE_DELETE = 2403,


        /// <summary>
        /// VAT codes at 2501 to 2503 follow the standard pattern. 2504 adds a per-client read in
        /// the same place the bank block has one. The bank block puts that read at 1102 and shifts
        /// its writes, whereas here it comes after the delete, so 2502 and 2503 keep the usual
        /// positions.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_VATCODES_GET, TzAccessArea.VAT_CODE, TzAccessMethod.SELECT)]
        [TzLocalization(506092, "Get VAT codes")]
        CMD_MD_VATCODES_GET = 2501,

        [TzCommandAttribute(TzCommand.CMD_MD_VATCODE_SAVE, TzAccessArea.VAT_CODE, TzAccessMethod.NONE, true)]
        [TzLocalization(506093, "Save VAT code")]
        CMD_MD_VATCODE_SAVE = 2502,

        [TzCommandAttribute(TzCommand.CMD_MD_VATCODE_DELETE, TzAccessArea.VAT_CODE, TzAccessMethod.DELETE, true)]
        [TzLocalization(506094, "Delete VAT code")]
        CMD_MD_VATCODE_DELETE = 2503,

        [TzCommandAttribute(TzCommand.CMD_MD_VATCODES_BY_CLIENTFID_GET, TzAccessArea.VAT_CODE, TzAccessMethod.SELECT)]
        [TzLocalization(506284, "Get vat codes of client")]
        CMD_MD_VATCODES_BY_CLIENTFID_GET = 2504,


        /// <summary>
        /// VAT periods have no list read in their block. 2601 is a wizard passing INSERT without
        /// the flag, and save and delete at 2602 and 2603 carry the trailing true as in the other
        /// master data blocks.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_VATPERIOD_WIZARD, TzAccessArea.VAT_PERIOD, TzAccessMethod.INSERT)]
        [TzLocalization(506095, "Create new VAT period")]
        CMD_MD_VATPERIOD_WIZARD = 2601,

        [TzCommandAttribute(TzCommand.CMD_MD_VATPERIOD_SAVE, TzAccessArea.VAT_PERIOD, TzAccessMethod.NONE, true)]
        [TzLocalization(506096, "Save VAT period")]
        CMD_MD_VATPERIOD_SAVE = 2602,

        [TzCommandAttribute(TzCommand.CMD_MD_VATPERIOD_DELETE, TzAccessArea.VAT_PERIOD, TzAccessMethod.DELETE, true)]
        [TzLocalization(506097, "Delete VAT period")]
        CMD_MD_VATPERIOD_DELETE = 2603,


        /// <summary>
        /// The ZIP code save and delete at 2702 and 2703 have no trailing true, unlike the writes
        /// of the other master data blocks from 1101 on. CMD_PA_CITY_GET at 2704 uses a different
        /// name prefix but sits in this block and passes ZIP_CODE with SELECT.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MD_ZIPCODES_GET, TzAccessArea.ZIP_CODE, TzAccessMethod.SELECT)]
        [TzLocalization(506098, "Get ZIP codes")]
        CMD_MD_ZIPCODES_GET = 2701,

        [TzCommandAttribute(TzCommand.CMD_MD_ZIPCODE_SAVE, TzAccessArea.ZIP_CODE, TzAccessMethod.NONE)]
        [TzLocalization(506099, "Save ZIP code")]
        CMD_MD_ZIPCODE_SAVE = 2702,

        [TzCommandAttribute(TzCommand.CMD_MD_ZIPCODE_DELETE, TzAccessArea.ZIP_CODE, TzAccessMethod.DELETE)]
        [TzLocalization(506100, "Delete ZIP code")]
        CMD_MD_ZIPCODE_DELETE = 2703,

        [TzCommandAttribute(TzCommand.CMD_PA_CITY_GET, TzAccessArea.ZIP_CODE, TzAccessMethod.SELECT)]
        [TzLocalization(506101, "Get cities")]
        CMD_PA_CITY_GET = 2704,


        /// <summary>
        /// The chart of accounts block from 5001 to 5022 numbers its members one after another
        /// rather than giving each entity a hundred. It spans seven areas: COA, COA_VIEW,
        /// COA_TREE_VIEW, ACCOUNT_AREA, COUNTER, ACCOUNT and RECALC_BALANCE. Inserting a code in
        /// the middle is not possible without choosing an unused number elsewhere.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_COA_LIST_GET, TzAccessArea.COA, TzAccessMethod.SELECT)]
        [TzLocalization(506102, "Get chart of accounts")]
        CMD_COA_LIST_GET = 5001,

        [TzCommandAttribute(TzCommand.CMD_COA_SAVE, TzAccessArea.COA, TzAccessMethod.NONE, true)]
        [TzLocalization(506103, "Save chart of account")]
        CMD_COA_SAVE = 5002,

        [TzCommandAttribute(TzCommand.CMD_COA_DELETE, TzAccessArea.COA, TzAccessMethod.DELETE, true)]
        [TzLocalization(506104, "Delete chart of account")]
        CMD_COA_DELETE = 5003,

        [TzCommandAttribute(TzCommand.CMD_COA_VIEW_SAVE, TzAccessArea.COA_VIEW, TzAccessMethod.NONE, true)]
        [TzLocalization(506105, "Save chart of account view")]
        CMD_COA_VIEW_SAVE = 5004,

        [TzCommandAttribute(TzCommand.CMD_COA_VIEW_DELETE, TzAccessArea.COA_VIEW, TzAccessMethod.DELETE, true)]
        [TzLocalization(506106, "Delete chart of account view")]
        CMD_COA_VIEW_DELETE = 5005,


        /// <summary>
        /// The tree item commands from 5009 to 5012 pass method NONE for new, get, save and delete
        /// alike, with the trailing true only on save and delete. CMD_COA_TREEVIEW_STATE sits among
        /// the tree commands but passes COA_VIEW rather than COA_TREE_VIEW.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_COA_TREEVIEWS_GET, TzAccessArea.COA_TREE_VIEW, TzAccessMethod.SELECT)]
        [TzLocalization(506107, "Get chart of account elements")]
        CMD_COA_TREEVIEWS_GET = 5006,

        [TzCommandAttribute(TzCommand.CMD_COA_TREEVIEW_MOVE, TzAccessArea.COA_TREE_VIEW, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506108, "Move chart of account element")]
        CMD_COA_TREEVIEW_MOVE = 5007,

        [TzCommandAttribute(TzCommand.CMD_COA_TREEVIEW_STATE, TzAccessArea.COA_VIEW, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506109, "Save state chart of account element")]
        CMD_COA_TREEVIEW_STATE = 5008,

        [TzCommandAttribute(TzCommand.CMD_COA_TREEITEM_NEW, TzAccessArea.COA_TREE_VIEW, TzAccessMethod.NONE)]
        [TzLocalization(506110, "Create new chart of account element")]
        CMD_COA_TREEITEM_NEW = 5009,

        [TzCommandAttribute(TzCommand.CMD_COA_TREEITEM_GET, TzAccessArea.COA_TREE_VIEW, TzAccessMethod.NONE)]
        [TzLocalization(506111, "Get chart of account element properties")]
        CMD_COA_TREEITEM_GET = 5010,

        [TzCommandAttribute(TzCommand.CMD_COA_TREEITEM_SAVE, TzAccessArea.COA_TREE_VIEW, TzAccessMethod.NONE, true)]
        [TzLocalization(506112, "Save chart of account element")]
        CMD_COA_TREEITEM_SAVE = 5011,

        [TzCommandAttribute(TzCommand.CMD_COA_TREEITEM_DELETE, TzAccessArea.COA_TREE_VIEW, TzAccessMethod.NONE, true)]
        [TzLocalization(506113, "Delete chart of account element")]
        CMD_COA_TREEITEM_DELETE = 5012,


        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNTAREAS_GET, TzAccessArea.ACCOUNT_AREA, TzAccessMethod.SELECT)]
        [TzLocalization(506114, "Get account areas")]
        CMD_COA_ACCOUNTAREAS_GET = 5013,

        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNTAREA_SAVE, TzAccessArea.ACCOUNT_AREA, TzAccessMethod.NONE, true)]
        [TzLocalization(506115, "Save account area")]
        CMD_COA_ACCOUNTAREA_SAVE = 5014,

        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNTAREA_DELETE, TzAccessArea.ACCOUNT_AREA, TzAccessMethod.DELETE, true)]
        [TzLocalization(506116, "Delete account area")]
        CMD_COA_ACCOUNTAREA_DELETE = 5015,


        [TzCommandAttribute(TzCommand.CMD_COA_COUNTER_DETAILS_GET, TzAccessArea.COUNTER, TzAccessMethod.SELECT)]
        [TzLocalization(506117, "Get counter details")]
        CMD_COA_COUNTER_DETAILS_GET = 5016,

        [TzCommandAttribute(TzCommand.CMD_COA_COUNTER_DETAIL_SET, TzAccessArea.COUNTER, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506118, "Set counter details")]
        CMD_COA_COUNTER_DETAIL_SET = 5017,


        /// <summary>
        /// The account commands at 5018 to 5021 use the ACCOUNT area, with the starting balance
        /// save as the only write, carrying UPDATE and true. The balance recalculation at 5022 has
        /// its own RECALC_BALANCE area with UPDATE and true.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNTINFO_GET, TzAccessArea.ACCOUNT, TzAccessMethod.SELECT)]
        [TzLocalization(506119, "Get account properties")]
        CMD_COA_ACCOUNTINFO_GET = 5018,

        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNTS_GET, TzAccessArea.ACCOUNT, TzAccessMethod.SELECT)]
        [TzLocalization(506201, "Get accounts")]
        CMD_COA_ACCOUNTS_GET = 5019,

        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNT_STARTING_BALANCE_GET, TzAccessArea.ACCOUNT, TzAccessMethod.SELECT)]
        [TzLocalization(506120, "Get account starting balance")]
        CMD_COA_ACCOUNT_STARTING_BALANCE_GET = 5020,

        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNT_STARTING_BALANCE_SAVE, TzAccessArea.ACCOUNT, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506121, "Save account starting balance")]
        CMD_COA_ACCOUNT_STARTING_BALANCE_SAVE = 5021,

        [TzCommandAttribute(TzCommand.CMD_COA_ACCOUNT_BALANCE_RECALCULATE, TzAccessArea.RECALC_BALANCE, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506239, "Recalculate accounts balances")]
        CMD_COA_ACCOUNT_BALANCE_RECALCULATE = 5022,


        /// <summary>
        /// Cost center methods at 5101 to 5103 and cost centers at 5104 to 5106 share one hundred
        /// and the COST_CENTER area. The method set passes UPDATE while the cost center set passes
        /// NONE, and both deletes carry DELETE and true.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_COSTCENTERMETHODS_GET, TzAccessArea.COST_CENTER, TzAccessMethod.SELECT)]
        [TzLocalization(506122, "Get cost center methods")]
        CMD_COSTCENTERMETHODS_GET = 5101,

        [TzCommandAttribute(TzCommand.CMD_COSTCENTERMETHOD_SET, TzAccessArea.COST_CENTER, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506123, "Set cost center method")]
        CMD_COSTCENTERMETHOD_SET = 5102,

        [TzCommandAttribute(TzCommand.CMD_COSTCENTERMETHOD_DELETE, TzAccessArea.COST_CENTER, TzAccessMethod.DELETE, true)]
        [TzLocalization(506124, "Delete cost center method")]
        CMD_COSTCENTERMETHOD_DELETE = 5103,


        [TzCommandAttribute(TzCommand.CMD_COSTCENTERS_GET, TzAccessArea.COST_CENTER, TzAccessMethod.SELECT)]
        [TzLocalization(506125, "Get cost centers")]
        CMD_COSTCENTERS_GET = 5104,

        [TzCommandAttribute(TzCommand.CMD_COSTCENTER_SET, TzAccessArea.COST_CENTER, TzAccessMethod.NONE, true)]
        [TzLocalization(506126, "Set cost center")]
        CMD_COSTCENTER_SET = 5105,

        [TzCommandAttribute(TzCommand.CMD_COSTCENTER_DELETE, TzAccessArea.COST_CENTER, TzAccessMethod.DELETE, true)]
        [TzLocalization(506127, "Delete cost center")]
        CMD_COSTCENTER_DELETE = 5106,


        /// <summary>
        /// Party codes run from 5201 to 5214, mostly in the PARTY area. Creditor and debtor save
        /// and delete use CREDITOR and DEBTOR instead, with NONE plus true on the saves and DELETE
        /// plus true on the deletes.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_PARTIES_LOAD, TzAccessArea.PARTY, TzAccessMethod.SELECT)]
        [TzLocalization(506221, "Load parties")]
        CMD_PARTIES_LOAD = 5201,

        [TzCommandAttribute(TzCommand.CMD_PARTY_FIND, TzAccessArea.PARTY, TzAccessMethod.SELECT)]
        [TzLocalization(506222, "Find party")]
        CMD_PARTY_FIND = 5202,

        [TzCommandAttribute(TzCommand.CMD_PARTIES_GET, TzAccessArea.PARTY, TzAccessMethod.SELECT)]
        [TzLocalization(506128, "Get parties")]
        CMD_PARTIES_GET = 5203,

        [TzCommandAttribute(TzCommand.CMD_PARTY_GET, TzAccessArea.PARTY, TzAccessMethod.SELECT)]
        [TzLocalization(506129, "Get party properties")]
        CMD_PARTY_GET = 5204,

        [TzCommandAttribute(TzCommand.CMD_PARTY_SAVE, TzAccessArea.PARTY, TzAccessMethod.NONE, true)]
        [TzLocalization(506130, "Save party")]
        CMD_PARTY_SAVE = 5205,

        [TzCommandAttribute(TzCommand.CMD_PARTY_DELETE, TzAccessArea.PARTY, TzAccessMethod.DELETE, true)]
        [TzLocalization(506131, "Delete party")]
        CMD_PARTY_DELETE = 5206,

        [TzCommandAttribute(TzCommand.CMD_PARTY_CREDITOR_SAVE, TzAccessArea.CREDITOR, TzAccessMethod.NONE, true)]
        [TzLocalization(506132, "Save creditor")]
        CMD_PARTY_CREDITOR_SAVE = 5207,

        [TzCommandAttribute(TzCommand.CMD_PARTY_CREDITOR_DELETE, TzAccessArea.CREDITOR, TzAccessMethod.DELETE, true)]
        [TzLocalization(506133, "Delete creditor")]
        CMD_PARTY_CREDITOR_DELETE = 5208,

        [TzCommandAttribute(TzCommand.CMD_PARTY_DEBTOR_SAVE, TzAccessArea.DEBTOR, TzAccessMethod.NONE, true)]
        [TzLocalization(506134, "Save debtor")]
        CMD_PARTY_DEBTOR_SAVE = 5209,

        [TzCommandAttribute(TzCommand.CMD_PARTY_DEBTOR_DELETE, TzAccessArea.DEBTOR, TzAccessMethod.DELETE, true)]
        [TzLocalization(506135, "Delete debtor")]
        CMD_PARTY_DEBTOR_DELETE = 5210,

        [TzCommandAttribute(TzCommand.CMD_PARTY_GET_DETAIL, TzAccessArea.PARTY, TzAccessMethod.SELECT)]
        [TzLocalization(506136, "Get party detail")]
        CMD_PARTY_GET_DETAIL = 5211,

        [TzCommandAttribute(TzCommand.CMD_PARTY_GET_INVOICES, TzAccessArea.PARTY, TzAccessMethod.SELECT)]
        [TzLocalization(506137, "Get party invoices")]
        CMD_PARTY_GET_INVOICES = 5212,

        /// <summary>
        /// CMD_PARTIES_EXT_GET passes NONE and NONE, unlike the PARTY reads around it that pass
        /// SELECT.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_PARTIES_EXT_GET, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506297, "Get parties by query")]
        CMD_PARTIES_EXT_GET = 5213,
		
		
        /// <summary>
        /// CMD_PARTIES_RECALCULATE_NUMBERS passes UPDATE but carries no trailing true, which sets
        /// it apart from the party saves and deletes before it.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_PARTIES_RECALCULATE_NUMBERS, TzAccessArea.PARTY, TzAccessMethod.UPDATE)]
        [TzLocalization(506310, "Recalculate party numbers")]
        CMD_PARTIES_RECALCULATE_NUMBERS = 5214,
		
		
        /// <summary>
        /// Transaction codes run from 5401 to 5422, and 5414 is not assigned. Most pass
        /// TRANSACTION. CMD_TRANSACTION_GET at 5403 passes area NONE with SELECT. The two money
        /// commands at 5405 and 5406 use MONEY_TRANSACTION. The reverse save at 5409 and the bulk
        /// save at 5412 pass INSERT | UPDATE with true, while the single save at 5407 passes NONE
        /// with true.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_TRANSACTIONS_LOAD, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506202, "Load transactions")]
        CMD_TRANSACTIONS_LOAD = 5401,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTIONS_GET, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506138, "Get transactions")]
        CMD_TRANSACTIONS_GET = 5402,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTION_GET, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506139, "Get transaction")]
        CMD_TRANSACTION_GET = 5403,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTION_FIND, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506223, "Find transaction")]
        CMD_TRANSACTION_FIND = 5404,

        [TzCommandAttribute(TzCommand.CMD_MONEYINFO_GET, TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506140, "Get money info")]
        CMD_MONEYINFO_GET = 5405,

        [TzCommandAttribute(TzCommand.CMD_MONEYVIEW_GET, TzAccessArea.MONEY_TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506141, "Get money view")]
        CMD_MONEYVIEW_GET = 5406,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTION_SAVE, TzAccessArea.TRANSACTION, TzAccessMethod.NONE, true)]
        [TzLocalization(506142, "Save transaction")]
        CMD_TRANSACTION_SAVE = 5407,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTION_DELETE, TzAccessArea.TRANSACTION, TzAccessMethod.DELETE, true)]
        [TzLocalization(506143, "Delete transaction")]
        CMD_TRANSACTION_DELETE = 5408,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTION_REVERSE_SAVE, TzAccessArea.TRANSACTION, TzAccessMethod.INSERT | TzAccessMethod.UPDATE, true)]
        [TzLocalization(506224, "Save reverse transaction(s)")]
        CMD_TRANSACTION_REVERSE_SAVE = 5409,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTION_REVERSE_GET, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506225, "Get reverse transaction(s)")]
        CMD_TRANSACTION_REVERSE_GET = 5410,

        [TzCommandAttribute(TzCommand.CMD_VALUATION_ACCOUNT_GET, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506235, "Get valuation account")]
        CMD_VALUATION_ACCOUNT_GET = 5411,

        [TzCommandAttribute(TzCommand.CMD_TRANSACTIONS_SAVE, TzAccessArea.TRANSACTION, TzAccessMethod.INSERT | TzAccessMethod.UPDATE, true)]
        [TzLocalization(506236, "Save Transactions")]
        CMD_TRANSACTIONS_SAVE = 5412,

        [TzCommandAttribute(TzCommand.CMD_VALUATION_DATA_GET, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506237, "Get valuation data")]
        CMD_VALUATION_DATA_GET = 5413,

        [TzCommandAttribute(TzCommand.CMD_VALUATION_WRONG_POSTING_GET, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506267, "Get wrong valuation postings")]
        CMD_VALUATION_WRONG_POSTING_GET = 5415,

        [TzCommandAttribute(TzCommand.CMD_VALUATION_WRONG_POSTING_UPDATE, TzAccessArea.TRANSACTION, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506268, "Update wrong valuation postings")]
        CMD_VALUATION_WRONG_POSTING_UPDATE = 5416,

        [TzCommandAttribute(TzCommand.CMD_VAT_WRONG_POSTING_GET, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506275, "Get wrong VAT postings")]
        CMD_VAT_WRONG_POSTING_GET = 5417,

        [TzCommandAttribute(TzCommand.CMD_VAT_WRONG_POSTING_UPDATE, TzAccessArea.TRANSACTION, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506276, "Update wrong VAT postings")]
        CMD_VAT_WRONG_POSTING_UPDATE = 5418,

        /// <summary>
        /// CMD_GET_COA_GRID and CMD_GET_ACCOUNT_CUSTOM_BALANCE pass SELECT together with the
        /// trailing true. Every other SELECT member in the file omits the flag, so code that reads
        /// the flag will see it set on these two reads. The grid command also uses BALANCE_SHEET,
        /// an area no other member names.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_GET_COA_GRID, TzAccessArea.BALANCE_SHEET, TzAccessMethod.SELECT, true)]
        [TzLocalization(506306, "Select COA Grid")]
        CMD_GET_COA_GRID = 5419,
		
        [TzCommandAttribute(TzCommand.CMD_GET_ACCOUNT_CUSTOM_BALANCE, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT, true)]
        [TzLocalization(506307, "Get Account Custom Balance")]
        CMD_GET_ACCOUNT_CUSTOM_BALANCE = 5420,
		
        /// <summary>
        /// Both accrual commands pass SELECT without the flag. The single accrual uses TRANSACTION,
        /// while the periodical one uses RECURRENT_TRANSACTION, the area of the 6600 block.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_SINGLE_ACCRUAL, TzAccessArea.TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506308, "Single accrual")]
        CMD_SINGLE_ACCRUAL = 5421,
		
        [TzCommandAttribute(TzCommand.CMD_PERIODICAL_ACCRUAL, TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506309, "Periodical accrual")]
        CMD_PERIODICAL_ACCRUAL = 5422,
		
        /// <summary>
        /// Invoice codes 5601 to 5607 all pass area NONE. The reads use SELECT and save and delete
        /// use NONE with true. The recalculation codes at 5608 to 5611 use RECALC_INVOICE. The
        /// duplicate-recalculation pair at 5610 and 5611 reuses the localization ids 506233 and
        /// 506234 and the texts of 5608 and 5609, so a display name looked up by id is the same for
        /// each pair.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_INVOICES_LOAD, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506226, "Load invoices")]
        CMD_INVOICES_LOAD = 5601,

        [TzCommandAttribute(TzCommand.CMD_INVOICES_GET, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506154, "Get invoices")]
        CMD_INVOICES_GET = 5602,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_LIST_GET, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506153, "Get invoice list")]
        CMD_INVOICE_LIST_GET = 5603,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_FIND, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506227, "Find invoice")]
        CMD_INVOICE_FIND = 5604,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_GET, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506228, "Get invoice")]
        CMD_INVOICE_GET = 5605,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_SAVE, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506144, "Save invoice")]
        CMD_INVOICE_SAVE = 5606,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_DELETE, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506145, "Delete invoice")]
        CMD_INVOICE_DELETE = 5607,		

        [TzCommandAttribute(TzCommand.CMD_INVOICE_SELECT_FOR_RECALCULATION, TzAccessArea.RECALC_INVOICE, TzAccessMethod.SELECT)]
        [TzLocalization(506233, "Select invoice for recalculation")]
        CMD_INVOICE_SELECT_FOR_RECALCULATION = 5608,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_RECALCULATE_AMOUNTS, TzAccessArea.RECALC_INVOICE, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506234, "Recalculate invoice amounts")]
        CMD_INVOICE_RECALCULATE_AMOUNTS = 5609,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_SELECT_FOR_DUPLICATE_RECALCULATION, TzAccessArea.RECALC_INVOICE, TzAccessMethod.SELECT)]
        [TzLocalization(506233, "Select invoice for recalculation")]
        CMD_INVOICE_SELECT_FOR_DUPLICATE_RECALCULATION = 5610,

        [TzCommandAttribute(TzCommand.CMD_INVOICE_RECALCULATE_DUPLICATE_AMOUNTS, TzAccessArea.RECALC_INVOICE, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506234, "Recalculate invoice amounts")]
        CMD_INVOICE_RECALCULATE_DUPLICATE_AMOUNTS = 5611,		

        /// <summary>
        /// Payment codes run from 5801 to 5827. Manual payments, payment runs, the debtor payment
        /// order and the printed and confirmed markers pass NONE and NONE with true. The ESR
        /// commands use ESR_PAYMENTS, the reminders use REMINDERS, and payment methods use
        /// TRANSACTION_METHOD. CMD_REMINDER_SET_ISPRINTED passes REMINDERS with UPDATE and true,
        /// where its payment counterpart at 5825 passes NONE.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_MANUAL_PAYMENT_SAVE, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506146, "Save manual payment")]
        CMD_MANUAL_PAYMENT_SAVE = 5801,

        [TzCommandAttribute(TzCommand.CMD_MANUAL_PAYMENT_DELETE, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506147, "Delete manual payment")]
        CMD_MANUAL_PAYMENT_DELETE = 5802,

        [TzCommandAttribute(TzCommand.CMD_PAYMENT_RUN_SAVE, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506148, "Save payment run")]
        CMD_PAYMENT_RUN_SAVE = 5803,

        [TzCommandAttribute(TzCommand.CMD_PAYMENT_RUN_DELETE, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506149, "Delete payment run")]
        CMD_PAYMENT_RUN_DELETE = 5804,

        [TzCommandAttribute(TzCommand.CMD_ESR_DETAIL_GET, TzAccessArea.ESR_PAYMENTS, TzAccessMethod.SELECT)]
        [TzLocalization(506150, "Get ESR Details")]
        CMD_ESR_DETAIL_GET = 5805,

        [TzCommandAttribute(TzCommand.CMD_ESR_DETAIL_SAVE, TzAccessArea.ESR_PAYMENTS, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506151, "Save ESR Details")]
        CMD_ESR_DETAIL_SAVE = 5806,

        [TzCommandAttribute(TzCommand.CMD_PARSE_ESR, TzAccessArea.ESR_PAYMENTS, TzAccessMethod.SELECT)]
        [TzLocalization(506152, "Parse ESR")]
        CMD_PARSE_ESR = 5807,

        [TzCommandAttribute(TzCommand.CMD_PAYMENTORDER_GET, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506155, "Get payment order")]
        CMD_PAYMENTORDER_GET = 5808,

        [TzCommandAttribute(TzCommand.CMD_PAYMENTS_GET, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506156, "Get payments")]
        CMD_PAYMENTS_GET = 5809,

        [TzCommandAttribute(TzCommand.CMD_REMINDERS_GET, TzAccessArea.REMINDERS, TzAccessMethod.SELECT)]
        [TzLocalization(506157, "Get reminders")]
        CMD_REMINDERS_GET = 5810,

        [TzCommandAttribute(TzCommand.CMD_REMINDER_GET, TzAccessArea.REMINDERS, TzAccessMethod.SELECT)]
        [TzLocalization(506158, "Get reminder")]
        CMD_REMINDER_GET = 5811,

        [TzCommandAttribute(TzCommand.CMD_REMINDER_SAVE, TzAccessArea.REMINDERS, TzAccessMethod.NONE, true)]
        [TzLocalization(506159, "Reminder Save")]
        CMD_REMINDER_SAVE = 5812,

        [TzCommandAttribute(TzCommand.CMD_REMINDER_MESSAGE_GET, TzAccessArea.REMINDERS, TzAccessMethod.SELECT)]
        [TzLocalization(506160, "Reminder Messages get")]
        CMD_REMINDER_MESSAGE_GET = 5813,

        [TzCommandAttribute(TzCommand.CMD_REMINDER_MESSAGE_SAVE, TzAccessArea.REMINDERS, TzAccessMethod.NONE, true)]
        [TzLocalization(506161, "Reminder Messages Save")]
        CMD_REMINDER_MESSAGE_SAVE = 5814,

        [TzCommandAttribute(TzCommand.CMD_REMINDER_DELETE, TzAccessArea.REMINDERS, TzAccessMethod.DELETE, true)]
        [TzLocalization(506162, "Delete reminder")]
        CMD_REMINDER_DELETE = 5815,

        [TzCommandAttribute(TzCommand.CMD_PAYMETHODS_GET, TzAccessArea.TRANSACTION_METHOD, TzAccessMethod.SELECT)]
        [TzLocalization(506163, "Get payment methods")]
        CMD_PAYMETHODS_GET = 5816,

        [TzCommandAttribute(TzCommand.CMD_PAYMETHODS_SAVE, TzAccessArea.TRANSACTION_METHOD, TzAccessMethod.INSERT | TzAccessMethod.UPDATE, true)]
        [TzLocalization(506164, "Save payment methods")]
        CMD_PAYMETHODS_SAVE = 5817,

        [TzCommandAttribute(TzCommand.CMD_DEBTOR_PAYMENT_ORDER_SAVE, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506165, "Save payment order")]
        CMD_DEBTOR_PAYMENT_ORDER_SAVE = 5818,

        [TzCommandAttribute(TzCommand.CMD_PAYMENT_LIST_GET, TzAccessArea.NONE, TzAccessMethod.SELECT)]
        [TzLocalization(506169, "Get payment list")]
        CMD_PAYMENT_LIST_GET = 5824,

        [TzCommandAttribute(TzCommand.CMD_PAYMENT_SET_ISPRINTED, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506216, "Set payment run flag printed")]
        CMD_PAYMENT_SET_ISPRINTED = 5825,

        [TzCommandAttribute(TzCommand.CMD_REMINDER_SET_ISPRINTED, TzAccessArea.REMINDERS, TzAccessMethod.UPDATE, true)]
        [TzLocalization(506269, "Set reminder run flag printed")]
        CMD_REMINDER_SET_ISPRINTED = 5826,

        [TzCommandAttribute(TzCommand.CMD_PAYMENT_SET_ISCONFIRMED, TzAccessArea.NONE, TzAccessMethod.NONE, true)]
        [TzLocalization(506282, "Set payment run confirmed")]
        CMD_PAYMENT_SET_ISCONFIRMED = 5827,

        /// <summary>
        /// CMD_PAYMENT_GENERATE is declared last but has value 5820, below the 5824 to 5827 members
        /// above it; 5819 and 5821 to 5823 are unassigned. Enum.GetValues returns members sorted by
        /// value, so in such a listing this member falls between CMD_DEBTOR_PAYMENT_ORDER_SAVE and
        /// CMD_PAYMENT_LIST_GET. It passes NONE and NONE without the flag.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_PAYMENT_GENERATE, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506283, "Generate payment")]
        CMD_PAYMENT_GENERATE = 5820, 
		
		
        /// <summary>
        /// Report codes 6001 to 6017 mix areas NONE, REPORTING and REPORT_DESIGNER. No member in
        /// the block carries the trailing true. Report read, delete and the settings pair pass NONE
        /// and NONE. Import and save pass NONE as method under their areas. The tree save at 6017
        /// passes area NONE with UPDATE, and the footer and string saves pass INSERT | UPDATE.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_REPORTS_GET, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506170, "Get reports")]
        CMD_REPORTS_GET = 6001,

        [TzCommandAttribute(TzCommand.CMD_REPORT_LANGUAGE_SET_DEFAULT, TzAccessArea.REPORTING, TzAccessMethod.UPDATE)]
        [TzLocalization(506171, "Set default report set")]
        CMD_REPORT_LANGUAGE_SET_DEFAULT = 6002,

        [TzCommandAttribute(TzCommand.CMD_REPORTS_IMPORT, TzAccessArea.REPORTING, TzAccessMethod.NONE)]
        [TzLocalization(506172, "Import reports")]
        CMD_REPORTS_IMPORT = 6003,

        [TzCommandAttribute(TzCommand.CMD_REPORTS_EXPORT, TzAccessArea.REPORTING, TzAccessMethod.SELECT)]
        [TzLocalization(506173, "Export reports")]
        CMD_REPORTS_EXPORT = 6004,

        [TzCommandAttribute(TzCommand.CMD_REPORT_GET, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506174, "Get report")]
        CMD_REPORT_GET = 6005,

        [TzCommandAttribute(TzCommand.CMD_REPORT_EDIT, TzAccessArea.REPORT_DESIGNER, TzAccessMethod.UPDATE)]
        [TzLocalization(506175, "Edit report")]
        CMD_REPORT_EDIT = 6006,

        [TzCommandAttribute(TzCommand.CMD_REPORT_SAVE, TzAccessArea.REPORT_DESIGNER, TzAccessMethod.NONE)]
        [TzLocalization(506176, "Save report")]
        CMD_REPORT_SAVE = 6007,

        [TzCommandAttribute(TzCommand.CMD_REPORT_DELETE, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506177, "Delete report")]
        CMD_REPORT_DELETE = 6008,

        [TzCommandAttribute(TzCommand.CMD_REPORT_SETTINGS_GET, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506178, "Get report settings")]
        CMD_REPORT_SETTINGS_GET = 6009,

        [TzCommandAttribute(TzCommand.CMD_REPORT_SETTINGS_SET, TzAccessArea.NONE, TzAccessMethod.NONE)]
        [TzLocalization(506179, "Set report setings")]
        CMD_REPORT_SETTINGS_SET = 6010,

        [TzCommandAttribute(TzCommand.CMD_REPORT_LANGUAGE_SAVE, TzAccessArea.REPORT_DESIGNER, TzAccessMethod.UPDATE)]
        [TzLocalization(506180, "Edit report set")]
        CMD_REPORT_LANGUAGE_SAVE = 6011,

        [TzCommandAttribute(TzCommand.CMD_REPORT_LANGUAGE_DELETE, TzAccessArea.REPORT_DESIGNER, TzAccessMethod.DELETE)]
        [TzLocalization(506181, "Delete report set")]
        CMD_REPORT_LANGUAGE_DELETE = 6012,

        [TzCommandAttribute(TzCommand.CMD_REPORT_FOOTER_GET, TzAccessArea.REPORTING, TzAccessMethod.SELECT)]
        [TzLocalization(506182, "Get Report Footer")]
        CMD_REPORT_FOOTER_GET = 6013,

        [TzCommandAttribute(TzCommand.CMD_REPORT_FOOTER_SAVE, TzAccessArea.REPORTING, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506183, "Save Report Footer")]
        CMD_REPORT_FOOTER_SAVE = 6014,

        [TzCommandAttribute(TzCommand.CMD_REPORT_STRINGS_GET, TzAccessArea.REPORTING, TzAccessMethod.SELECT)]
        [TzLocalization(506289, "Get Report Strings")]
        CMD_REPORT_STRINGS_GET = 6015,

        [TzCommandAttribute(TzCommand.CMD_REPORT_STRINGS_SAVE, TzAccessArea.REPORTING, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506290, "Save Report Strings")]
        CMD_REPORT_STRINGS_SAVE = 6016,		

        [TzCommandAttribute(TzCommand.CMD_REPORT_TREE_SAVE, TzAccessArea.NONE, TzAccessMethod.UPDATE)]
        [TzLocalization(506311, "Save report config")]
        CMD_REPORT_TREE_SAVE = 6017,		

		
        /// <summary>
        /// The two joker commands use TRANSACTION_OPTIONS. The save passes INSERT | UPDATE with
        /// true, the same combination as the transaction bulk save.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_JOKERS_GET, TzAccessArea.TRANSACTION_OPTIONS, TzAccessMethod.SELECT)]
        [TzLocalization(506184, "Jokers Get")]
        CMD_JOKERS_GET = 6201,

        [TzCommandAttribute(TzCommand.CMD_JOKERS_SAVE, TzAccessArea.TRANSACTION_OPTIONS, TzAccessMethod.INSERT | TzAccessMethod.UPDATE, true)]
        [TzLocalization(506185, "Jokers Save")]
        CMD_JOKERS_SAVE = 6202,


        /// <summary>
        /// All four data view commands from 6301 to 6304 pass SYSTEM and NONE, including the
        /// export, so the metadata gives no method distinction between reading, saving and deleting
        /// a view.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_DATAVIEW_SAVE, TzAccessArea.SYSTEM, TzAccessMethod.NONE)]
        [TzLocalization(506186, "Save Current View")]
        CMD_DATAVIEW_SAVE = 6301,

        [TzCommandAttribute(TzCommand.CMD_DATAVIEW_DELETE, TzAccessArea.SYSTEM, TzAccessMethod.NONE)]
        [TzLocalization(506187, "Delete Current View")]
        CMD_DATAVIEW_DELETE = 6302,

        [TzCommandAttribute(TzCommand.CMD_DATAVIEW_GET, TzAccessArea.SYSTEM, TzAccessMethod.NONE)]
        [TzLocalization(506188, "Get Current View")]
        CMD_DATAVIEW_GET = 6303,

        [TzCommandAttribute(TzCommand.CMD_DATAVIEW_EXPORT, TzAccessArea.SYSTEM, TzAccessMethod.NONE)]
        [TzLocalization(506266, "Export")]
        CMD_DATAVIEW_EXPORT = 6304,


        /// <summary>
        /// Template commands 6401 to 6404 use TRANSACTION_TEMPLATES, with the save and delete
        /// carrying true. The settings pair at 6405 and 6406 moves to SYSTEM. The settings save
        /// passes INSERT | UPDATE | DELETE, the only three-way method combination in the file.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_TEMPLATE_SAVE, TzAccessArea.TRANSACTION_TEMPLATES, TzAccessMethod.NONE, true)]
        [TzLocalization(506189, "Template Save")]
        CMD_TEMPLATE_SAVE = 6401,

        [TzCommandAttribute(TzCommand.CMD_TEMPLATE_DELETE, TzAccessArea.TRANSACTION_TEMPLATES, TzAccessMethod.DELETE, true)]
        [TzLocalization(506190, "Template Delete")]
        CMD_TEMPLATE_DELETE = 6402,

        [TzCommandAttribute(TzCommand.CMD_TEMPLATE_GET, TzAccessArea.TRANSACTION_TEMPLATES, TzAccessMethod.SELECT)]
        [TzLocalization(506191, "Template Get")]
        CMD_TEMPLATE_GET = 6403,

        [TzCommandAttribute(TzCommand.CMD_TEMPLATE_GET_LIST, TzAccessArea.TRANSACTION_TEMPLATES, TzAccessMethod.SELECT)]
        [TzLocalization(506232, "Get Template List")]
        CMD_TEMPLATE_GET_LIST = 6404,
        [TzCommandAttribute(TzCommand.CMD_TEMPLATE_SETTINGS_GET, TzAccessArea.SYSTEM, TzAccessMethod.SELECT)]
        [TzLocalization(506291, "Get Template Settings")]
        CMD_TEMPLATE_SETTINGS_GET = 6405,

        [TzCommandAttribute(TzCommand.CMD_TEMPLATE_SETTINGS_SAVE, TzAccessArea.SYSTEM, TzAccessMethod.INSERT | TzAccessMethod.UPDATE | TzAccessMethod.DELETE, true)]
        [TzLocalization(506292, "Save Template Settings")]
        CMD_TEMPLATE_SETTINGS_SAVE = 6406,

        /// <summary>
        /// License codes 6501 to 6506 all use LICENSING and none carries the trailing true. Info
        /// set, emergency set and device registration pass INSERT | UPDATE, removal passes DELETE
        /// and the two reads pass SELECT. The device members keep the MOBLIE spelling in their
        /// names, and any reference to them must use it.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_LICENSE_INFO_GET, TzAccessArea.LICENSING, TzAccessMethod.SELECT)]
        [TzLocalization(506192, "Get License Info")]
        CMD_LICENSE_INFO_GET = 6501,

        [TzCommandAttribute(TzCommand.CMD_LICENSE_INFO_SET, TzAccessArea.LICENSING, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506193, "Update License")]
        CMD_LICENSE_INFO_SET = 6502,

        [TzCommandAttribute(TzCommand.CMD_LICENSE_EMERGENCY_SET, TzAccessArea.LICENSING, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506194, "Set Emergency")]
        CMD_LICENSE_EMERGENCY_SET = 6503,

        [TzCommandAttribute(TzCommand.CMD_LICENSE_MOBLIE_DEVICE_ADD, TzAccessArea.LICENSING, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506218, "Register mobile device")]
        CMD_LICENSE_MOBLIE_DEVICE_ADD = 6504,

        [TzCommandAttribute(TzCommand.CMD_LICENSE_MOBLIE_DEVICE_REMOVE, TzAccessArea.LICENSING, TzAccessMethod.DELETE)]
        [TzLocalization(506219, "Unregister mobile device")]
        CMD_LICENSE_MOBLIE_DEVICE_REMOVE = 6505,

        [TzCommandAttribute(TzCommand.CMD_LICENSE_MOBILE_USERS_GET, TzAccessArea.LICENSING, TzAccessMethod.SELECT)]
        [TzLocalization(506220, "Get mobile users")]
        CMD_LICENSE_MOBILE_USERS_GET = 6506,


        /// <summary>
        /// Recurrent transaction codes 6601 to 6605 use RECURRENT_TRANSACTION. Save passes NONE
        /// with true and delete passes DELETE with true, as in the master data blocks. The
        /// selection read at 6605 passes SELECT.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_RECURRENT_TRANSACTION_GET, TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506261, "Get Recurrent Transaction")]
        CMD_RECURRENT_TRANSACTION_GET = 6601,

        [TzCommandAttribute(TzCommand.CMD_RECURRENT_TRANSACTION_GET_LIST, TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506262, "Get Recurrent Transactions List")]
        CMD_RECURRENT_TRANSACTION_GET_LIST = 6602,

        [TzCommandAttribute(TzCommand.CMD_RECURRENT_TRANSACTION_SAVE, TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.NONE, true)]
        [TzLocalization(506263, "Save Recurrent Transaction")]
        CMD_RECURRENT_TRANSACTION_SAVE = 6603,

        [TzCommandAttribute(TzCommand.CMD_RECURRENT_TRANSACTION_DELETE, TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.DELETE, true)]
        [TzLocalization(506264, "Delete Recurrent Transaction")]
        CMD_RECURRENT_TRANSACTION_DELETE = 6604,

        [TzCommandAttribute(TzCommand.CMD_CUSTOM_RECURRENT_TRANSACTION, TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.SELECT)]
        [TzLocalization(506265, "Get Selected Recurrent Transactions")]
        CMD_CUSTOM_RECURRENT_TRANSACTION = 6605,


        /// <summary>
        /// Codes 6701 to 6707 all use FINANCIAL_RATIO, with no trailing flag on any of them. The
        /// item commands at 6702 to 6704 and the tree commands at 6705 to 6707 each have a save
        /// passing INSERT | UPDATE and a delete passing DELETE.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_FR_TREEVIEW_GET, TzAccessArea.FINANCIAL_RATIO, TzAccessMethod.SELECT)]
        [TzLocalization(506285, "Get FR tree view")]
        CMD_FR_TREEVIEW_GET = 6701,

        [TzCommandAttribute(TzCommand.CMD_FR_TREEVIEW_ITEM_SAVE, TzAccessArea.FINANCIAL_RATIO, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506286, "Save FR item")]
        CMD_FR_TREEVIEW_ITEM_SAVE = 6702,

        [TzCommandAttribute(TzCommand.CMD_FR_TREEVIEW_ITEM_DELETE, TzAccessArea.FINANCIAL_RATIO, TzAccessMethod.DELETE)]
        [TzLocalization(506287, "Remove FR tree view")]
        CMD_FR_TREEVIEW_ITEM_DELETE = 6703,

        [TzCommandAttribute(TzCommand.CMD_FR_TREEVIEW_ITEM_GET, TzAccessArea.FINANCIAL_RATIO, TzAccessMethod.SELECT)]
        [TzLocalization(506288, "Get FR formula")]
        CMD_FR_TREEVIEW_ITEM_GET = 6704,
        
        [TzCommandAttribute(TzCommand.CMD_FR_TREE_GET, TzAccessArea.FINANCIAL_RATIO, TzAccessMethod.SELECT)]
        [TzLocalization(506294, "Get MIS Tree")]
        CMD_FR_TREE_GET = 6705,

        [TzCommandAttribute(TzCommand.CMD_FR_TREE_SAVE, TzAccessArea.FINANCIAL_RATIO, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506295, "Save MIS Tree")]
        CMD_FR_TREE_SAVE = 6706,

        [TzCommandAttribute(TzCommand.CMD_FR_TREE_DELETE, TzAccessArea.FINANCIAL_RATIO, TzAccessMethod.DELETE)]
        [TzLocalization(506296, "Delete MIS Tree")]
        CMD_FR_TREE_DELETE = 6707,


        /// <summary>
        /// Standing order codes 6801 to 6804 use STANDING_ORDER, with a list read, a single read, a
        /// save passing INSERT | UPDATE and a delete passing DELETE. None of them sets the trailing
        /// true.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_STANDING_ORDER_GET_LIST, TzAccessArea.STANDING_ORDER, TzAccessMethod.SELECT)]
        [TzLocalization(506298, "Get Standing Orders")]
        CMD_STANDING_ORDER_GET_LIST = 6801,

        [TzCommandAttribute(TzCommand.CMD_STANDING_ORDER_GET, TzAccessArea.STANDING_ORDER, TzAccessMethod.SELECT)]
        [TzLocalization(506299, "Get Standing Order")]
        CMD_STANDING_ORDER_GET = 6802,

        [TzCommandAttribute(TzCommand.CMD_STANDING_ORDER_SAVE, TzAccessArea.STANDING_ORDER, TzAccessMethod.INSERT | TzAccessMethod.UPDATE)]
        [TzLocalization(506300, "Save Standing Order")]
        CMD_STANDING_ORDER_SAVE = 6803,

        [TzCommandAttribute(TzCommand.CMD_STANDING_ORDER_DELETE, TzAccessArea.STANDING_ORDER, TzAccessMethod.DELETE)]
        [TzLocalization(506301, "Remove Standing Order")]
        CMD_STANDING_ORDER_DELETE = 6804,

		
        /// <summary>
        /// The last block, 6901 to 6903, uses CLIENT_MANAGEMENT. The read passes SELECT, and both
        /// save and copy pass UPDATE without the flag. 6903 is the highest code in the enum, well
        /// inside the ushort range.
        /// </summary>
        [TzCommandAttribute(TzCommand.CMD_DEFAULTS_GET, TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.SELECT)]
        [TzLocalization(506303, "Get Client Defaults")]
        CMD_DEFAULTS_GET = 6901,

        [TzCommandAttribute(TzCommand.CMD_DEFAULTS_SAVE, TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.UPDATE)]
        [TzLocalization(506304, "Save Client Defaults")]
        CMD_DEFAULTS_SAVE = 6902,

        [TzCommandAttribute(TzCommand.CMD_DEFAULTS_COPY, TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.UPDATE)]
        [TzLocalization(506305, "Copy Client Defaults")]
        CMD_DEFAULTS_COPY = 6903,
}
}
