using System;
using System.Windows.Forms;
using IxtaVik;

namespace PelvaTor 
{
	#region TzClientManager

    public partial class TzClientManager : IMessageFilter, IDisposable
    {
        /// <summary>
        /// This method generates the command events of a completed query for event driven programming.
        /// </summary>
        public void GenerateEvents(TzQuery query)
        {
            // Raised first and for every query, whatever its result or type, so listeners on this
            // notice see failures as well as successes. Keep it before the result check, or failed
            // queries would no longer reach it.
            TzDelegateProvider.GenerateEvent(CommandSuccess, query);

            // Any result other than NONE counts as a failure. Failed queries go only to the Query
            // notice and never reach the per-command or plugin dispatch below.
            if (query.Result != TzCommandError.NONE) 
            {
                // Query has no subscribers until a listener attaches, so it is checked for null
                // before being raised. Unlike the other notices, it is invoked directly here
                // rather than through TzDelegateProvider.
                if(Query != null)
                    Query(query);
                // Returning here is what keeps per-command notices limited to successful queries.
                // Without it, a listener for a command would also be called for that command's
                // failures.
                return;
            }
            // Only filled in by the PLUGIN case. It is declared outside the switch because C# case
            // sections share one scope.
            TzPluginCommand pluginInfo;
            // Only REQUEST and INITIALIZE queries raise a per-command notice. Every other query
            // type has already raised the general notice above and stops there.
            switch(query.QueryType)
            {
                // INITIALIZE queries are dispatched exactly like REQUEST queries, so a command
                // listener cannot tell the two apart from which notice fired. It has to read the
                // query itself if it needs to know.
                case TzQueryType.REQUEST: case TzQueryType.INITIALIZE:

                    // Each command maps to the notice of the same name. Some notices receive the
                    // whole query and others only query.DS, so a listener's handler must match the
                    // argument its notice is given. Changing which one is passed changes what
                    // every subscriber of that notice receives.
                    switch(query.Cmd)
                    {
                        case TzCommand.RESET:
                            TzDelegateProvider.GenerateEvent(RESET, query);
                            break;
                        case TzCommand.HALT:
                            TzDelegateProvider.GenerateEvent(HALT, query);
                            break;
                        case TzCommand.VERSION:
                            TzDelegateProvider.GenerateEvent(VERSION, query);
                            break;
                        // STATUS and IS_BUSY raise their notices with no argument. Listeners on
                        // these two get nothing from the query and must fetch any state they need
                        // elsewhere.
                        case TzCommand.STATUS:
                            TzDelegateProvider.GenerateEvent(STATUS);
                            break;
                        case TzCommand.IS_BUSY:
                            TzDelegateProvider.GenerateEvent(IS_BUSY);
                            break;
                        case TzCommand.PRINT:
                            TzDelegateProvider.GenerateEvent(PRINT, query);
                            break;
                        // Plugin commands are not raised on this manager. They are handed to the
                        // plugin whose name matches the one carried in the query data.
                        case TzCommand.PLUGIN:
                            // The plugin name is parsed out of query.DS. If parsing does not
                            // succeed, the query goes to no plugin and no notice is raised for it
                            // beyond the general one.
                            pluginInfo = new TzPluginCommand(query.DS);
                            if (pluginInfo.Success)
                            {
                                // Plugins are searched in collection order, and the names are
                                // compared with ordinal, case-sensitive string equality.
                                foreach (IClientPlugin plugin in Plugins)
                                {
                                    // Only the first plugin with a matching name receives the
                                    // query. A second plugin registered under the same name never
                                    // sees it. If no name matches, the query is silently dropped.
                                    if (plugin.GetName() == pluginInfo.Name)
                                    {
                                        // The plugin raises its own events for the query. Any
                                        // exception it throws propagates out of GenerateEvents,
                                        // because nothing here catches it.
                                        plugin.GenerateEvents(query);
                                        break;

                                    }
                                }
                            }
                            break;
                        case TzCommand.START_PERIPHERAL:
                            TzDelegateProvider.GenerateEvent(START_PERIPHERAL, query);
                            break;
                        case TzCommand.DUMP_AUDIT_LOG:
                            // From here on, cases that pass query.DS give listeners only the
                            // query's data, not its command, type or result. Those listeners can
                            // rely only on the result having been NONE, since failures returned
                            // earlier.
                            TzDelegateProvider.GenerateEvent(DUMP_AUDIT_LOG, query.DS);
                            break;
                        case TzCommand.STOP_PERIPHERAL:
                            TzDelegateProvider.GenerateEvent(STOP_PERIPHERAL, query);
                            break;
                        case TzCommand.MODIFY_PERIPHERAL:
                            TzDelegateProvider.GenerateEvent(MODIFY_PERIPHERAL, query.DS);
                            break;
                        case TzCommand.PROCESS_OFFLINE:
                            TzDelegateProvider.GenerateEvent(PROCESS_OFFLINE, query.DS);
                            break;
                        case TzCommand.IS_ONLINE:
                            TzDelegateProvider.GenerateEvent(IS_ONLINE, query.DS);
                            break;
                        case TzCommand.SET_VARIABLE:
                            TzDelegateProvider.GenerateEvent(SET_VARIABLE, query);
                            break;
                        case TzCommand.GET_VARIABLE:
                            TzDelegateProvider.GenerateEvent(GET_VARIABLE, query);
                            break;
                        case TzCommand.INCREMENT_VARIABLE:
                            TzDelegateProvider.GenerateEvent(INCREMENT_VARIABLE, query);
                            break;
                        case TzCommand.ADD_VARIABLE:
                            TzDelegateProvider.GenerateEvent(ADD_VARIABLE, query);
                            break;
                        case TzCommand.CALCULATE_VARIABLE:
                            TzDelegateProvider.GenerateEvent(CALCULATE_VARIABLE, query);
                            break;
                        case TzCommand.ERASE_VARIABLE:
                            TzDelegateProvider.GenerateEvent(ERASE_VARIABLE, query);
                            break;
                        case TzCommand.GET_VARIABLES:
                            TzDelegateProvider.GenerateEvent(GET_VARIABLES, query.DS);
                            break;
                        case TzCommand.GET_NICKNAMES:
                            TzDelegateProvider.GenerateEvent(GET_NICKNAMES, query);
                            break;
                        case TzCommand.IS_VALID_NICKNAME:
                            TzDelegateProvider.GenerateEvent(IS_VALID_NICKNAME, query);
                            break;
                        case TzCommand.IS_VALID_VARIABLE:
                            TzDelegateProvider.GenerateEvent(IS_VALID_VARIABLE, query);
                            break;
                        case TzCommand.REMOVE_NICKNAME:
                            TzDelegateProvider.GenerateEvent(REMOVE_NICKNAME, query);
                            break;
                        case TzCommand.ADD_NICKNAME:
                            TzDelegateProvider.GenerateEvent(ADD_NICKNAME, query);
                            break;
                        case TzCommand.CLEAR_ALL_VARIABLES:
                            TzDelegateProvider.GenerateEvent(CLEAR_ALL_VARIABLES, query);
                            break;
                        case TzCommand.GET_CONFIGURATION:
                            TzDelegateProvider.GenerateEvent(GET_CONFIGURATION, query);
                            break;
                        case TzCommand.ASCII_TO_BINARY:
                            TzDelegateProvider.GenerateEvent(ASCII_TO_BINARY, query.DS);
                            break;
                        case TzCommand.BINARY_TO_ASCII:
                            TzDelegateProvider.GenerateEvent(BINARY_TO_ASCII, query.DS);
                            break;
                        case TzCommand.UNPACK_PARAMETERS:
                            TzDelegateProvider.GenerateEvent(UNPACK_PARAMETERS, query.DS);
                            break;
                        case TzCommand.PACK_PARAMETERS:
                            TzDelegateProvider.GenerateEvent(PACK_PARAMETERS, query.DS);
                            break;
                        case TzCommand.NEW_INTEGER_PARAMETER:
                            TzDelegateProvider.GenerateEvent(NEW_INTEGER_PARAMETER, query.DS);
                            break;
                        case TzCommand.NEW_PARAMETERS:
                            TzDelegateProvider.GenerateEvent(NEW_PARAMETERS, query.DS);
                            break;
                        case TzCommand.START_AUDIT:
                            TzDelegateProvider.GenerateEvent(START_AUDIT, query);
                            break;
                        case TzCommand.STOP_AUDIT:
                            TzDelegateProvider.GenerateEvent(STOP_AUDIT, query);
                            break;
                        case TzCommand.GET_AUDIT_PATH:
                            TzDelegateProvider.GenerateEvent(GET_AUDIT_PATH, query);
                            break;
                        case TzCommand.SET_AUDIT_PATH:
                            TzDelegateProvider.GenerateEvent(SET_AUDIT_PATH, query.DS);
                            break;
                        case TzCommand.SET_AUDIT_TYPE:
                            TzDelegateProvider.GenerateEvent(SET_AUDIT_TYPE, query.DS);
                            break;
                        case TzCommand.SQL_QUERY:
                            TzDelegateProvider.GenerateEvent(SQL_QUERY, query.DS);
                            break;
                        case TzCommand.SQL_INSERT:
                            TzDelegateProvider.GenerateEvent(SQL_INSERT, query.DS);
                            break;
                        case TzCommand.SQL_UPDATE:
                            TzDelegateProvider.GenerateEvent(SQL_UPDATE, query.DS);
                            break;
                        case TzCommand.SQL_UPDATE_BATCH:
                            TzDelegateProvider.GenerateEvent(SQL_UPDATE_BATCH, query.DS);
                            break;
                        case TzCommand.SQL_DELETE:
                            TzDelegateProvider.GenerateEvent(SQL_DELETE, query.DS);
                            break;
                        case TzCommand.SQL_CLOSE:
                            TzDelegateProvider.GenerateEvent(SQL_CLOSE, query.DS);
                            break;
                        case TzCommand.SQL_REQUERY:
                            TzDelegateProvider.GenerateEvent(SQL_REQUERY, query.DS);
                            break;
                        case TzCommand.FILTER:
                            TzDelegateProvider.GenerateEvent(FILTER, query.DS);
                            break;
                        // This case raises the SQL_UPDATE_BATCH notice, so listeners on that
                        // notice are called for both SQL_UPDATE_BATCH and SQL_INSERT_BATCH
                        // commands.
                        case TzCommand.SQL_INSERT_BATCH:
                            TzDelegateProvider.GenerateEvent(SQL_UPDATE_BATCH, query.DS);
                            break;
                        case TzCommand.SEND:
                            TzDelegateProvider.GenerateEvent(SEND, query.DS);
                            break;
                        case TzCommand.RECEIVE:
                            TzDelegateProvider.GenerateEvent(RECEIVE, query.DS);
                            break;
                        case TzCommand.DOWNLOAD_PARAMS:
                            TzDelegateProvider.GenerateEvent(DOWNLOAD_PARAMS, query.DS);
                            break;
                        case TzCommand.UPLOAD_PARAMS:
                            TzDelegateProvider.GenerateEvent(UPLOAD_PARAMS, query.DS);
                            break;
                        case TzCommand.DOWNLOAD:
                            TzDelegateProvider.GenerateEvent(DOWNLOAD, query.DS);
                            break;
                        case TzCommand.UPLOAD:
                            TzDelegateProvider.GenerateEvent(UPLOAD, query.DS);
                            break;
                        case TzCommand.SERVICE_DOWNLOADS:
                            TzDelegateProvider.GenerateEvent(SERVICE_DOWNLOADS, query.DS);
                            break;
                        case TzCommand.SERVICE_UPLOADS:
                            TzDelegateProvider.GenerateEvent(SERVICE_UPLOADS, query.DS);
                            break;
                        case TzCommand.DOWNLOAD_PARAM:
                            TzDelegateProvider.GenerateEvent(DOWNLOAD_PARAM, query.DS);
                            break;
                        case TzCommand.UPLOAD_PARAM:
                            TzDelegateProvider.GenerateEvent(UPLOAD_PARAM, query.DS);
                            break;
                        case TzCommand.REQUEST:
                            TzDelegateProvider.GenerateEvent(REQUEST, query.DS);
                            break;
                        case TzCommand.READ_FILE:
                            TzDelegateProvider.GenerateEvent(READ_FILE, query);
                            break;
                        case TzCommand.WRITE_FILE:
                            TzDelegateProvider.GenerateEvent(WRITE_FILE, query);
                            break;
                        case TzCommand.FILE_EXISTS:
                            TzDelegateProvider.GenerateEvent(FILE_EXISTS, query);
                            break;
                        case TzCommand.DELETE_FILE:
                            TzDelegateProvider.GenerateEvent(DELETE_FILE, query);
                            break;
                        case TzCommand.GET_FILE_LIST:
                            TzDelegateProvider.GenerateEvent(GET_FILE_LIST, query);
                            break;
                        case TzCommand.GET_FILE_INFO:
                            TzDelegateProvider.GenerateEvent(GET_FILE_INFO, query);
                            break;
                        case TzCommand.COPY_FILE:
                            TzDelegateProvider.GenerateEvent(COPY_FILE, query);
                            break;
                        case TzCommand.STORE:
                            TzDelegateProvider.GenerateEvent(STORE, query.DS);
                            break;
                        case TzCommand.RECALL:
                            TzDelegateProvider.GenerateEvent(RECALL, query.DS);
                            break;
                        case TzCommand.SET_FTP_HOST:
                            TzDelegateProvider.GenerateEvent(SET_FTP_HOST, query);
                            break;
                        case TzCommand.GET_FTP_HOST:
                            TzDelegateProvider.GenerateEvent(GET_FTP_HOST, query);
                            break;
                        case TzCommand.GET_FTP_LOCATION:
                            TzDelegateProvider.GenerateEvent(GET_FTP_LOCATION, query);
                            break;
                        case TzCommand.DOWNLOAD_FTP_FILE:
                            TzDelegateProvider.GenerateEvent(DOWNLOAD_FTP_FILE, query);
                            break;
                        case TzCommand.UPLOAD_FTP_FILE:
                            TzDelegateProvider.GenerateEvent(UPLOAD_FTP_FILE, query);
                            break;
                        case TzCommand.GET_FTP_FILE_LIST:
                            TzDelegateProvider.GenerateEvent(GET_FTP_FILE_LIST, query);
                            break;
                        case TzCommand.REMOVE:
                            TzDelegateProvider.GenerateEvent(REMOVE, query.DS);
                            break;
                        case TzCommand.EMAIL:
                            TzDelegateProvider.GenerateEvent(EMAIL, query);
                            break;
                        case TzCommand.MAIL_TEXT:
                            TzDelegateProvider.GenerateEvent(MAIL_TEXT, query);
                            break;
                        case TzCommand.MAIL_ATTACH:
                            TzDelegateProvider.GenerateEvent(MAIL_ATTACH, query);
                            break;
                        case TzCommand.SET_MAIL_FROM:
                            TzDelegateProvider.GenerateEvent(SET_MAIL_FROM, query);
                            break;
                        case TzCommand.GET_MAIL_FROM:
                            TzDelegateProvider.GenerateEvent(GET_MAIL_FROM, query);
                            break;
                        case TzCommand.RESET_MAIL_FROM:
                            TzDelegateProvider.GenerateEvent(RESET_MAIL_FROM, query);
                            break;
                        case TzCommand.SET_MAIL_SERVER:
                            TzDelegateProvider.GenerateEvent(SET_MAIL_SERVER, query);
                            break;
                        case TzCommand.GET_MAIL_SERVER:
                            TzDelegateProvider.GenerateEvent(GET_MAIL_SERVER, query);
                            break;
                        case TzCommand.RESET_MAIL_SERVER:
                            TzDelegateProvider.GenerateEvent(RESET_MAIL_SERVER, query);
                            break;
                        case TzCommand.BINARY_FILE_TO_DATA:
                            TzDelegateProvider.GenerateEvent(BINARY_FILE_TO_DATA, query);
                            break;
                        case TzCommand.BINARY_STRING_TO_DATA:
                            TzDelegateProvider.GenerateEvent(BINARY_STRING_TO_DATA, query);
                            break;
                        case TzCommand.ASCII_FILE_TO_DATA:
                            TzDelegateProvider.GenerateEvent(ASCII_FILE_TO_DATA, query);
                            break;
                        case TzCommand.BINARY_TEXT_FILE_TO_DATA:
                            TzDelegateProvider.GenerateEvent(BINARY_TEXT_FILE_TO_DATA, query);
                            break;
                        case TzCommand.BINARY_PERIOD_TO_DATA:
                            TzDelegateProvider.GenerateEvent(BINARY_PERIOD_TO_DATA, query);
                            break;
                        // RXTX passes the whole query, unlike SEND and RECEIVE, which pass only
                        // query.DS.
                        case TzCommand.RXTX:
                            TzDelegateProvider.GenerateEvent(RXTX, query);
                            break;
                        case TzCommand.SMTP_EMAIL:
                            TzDelegateProvider.GenerateEvent(SMTP_EMAIL, query.DS);
                            break;
                        case TzCommand.REPLY_EMAIL:
                            TzDelegateProvider.GenerateEvent(REPLY_EMAIL, query.DS);
                            break;
                        case TzCommand.GET_EMAIL_LIST:
                            TzDelegateProvider.GenerateEvent(GET_EMAIL_LIST, query.DS);
                            break;
                        case TzCommand.GET_EMAIL_ATTACHMENT:
                            TzDelegateProvider.GenerateEvent(GET_EMAIL_ATTACHMENT, query.DS);
                            break;
                        case TzCommand.DELETE_EMAIL:
                            TzDelegateProvider.GenerateEvent(DELETE_EMAIL, query.DS);
                            break;
                        case TzCommand.CONNECT:
                            TzDelegateProvider.GenerateEvent(CONNECT, query.DS);
                            break;
                        case TzCommand.NEW_USER:
                            TzDelegateProvider.GenerateEvent(NEW_USER, query);
                            break;
                        case TzCommand.GET_USER:
                            TzDelegateProvider.GenerateEvent(GET_USER, query);
                            break;
                        case TzCommand.GET_ACTIVE_USER:
                            TzDelegateProvider.GenerateEvent(GET_ACTIVE_USER, query);
                            break;
                        case TzCommand.SET_USER_ID:
                            TzDelegateProvider.GenerateEvent(SET_USER_ID, query);
                            break;
                        case TzCommand.GET_USER_ID:
                            TzDelegateProvider.GenerateEvent(GET_USER_ID, query);
                            break;
                        case TzCommand.GET_USER_NAME:
                            TzDelegateProvider.GenerateEvent(GET_USER_NAME, query);
                            break;
                        case TzCommand.COMPUTER_NAME:
                            TzDelegateProvider.GenerateEvent(COMPUTER_NAME, query);
                            break;
                        case TzCommand.SERIAL_NUMBER:
                            TzDelegateProvider.GenerateEvent(SERIAL_NUMBER, query);
                            break;
                        case TzCommand.TIME:
                            TzDelegateProvider.GenerateEvent(TIME, query);
                            break;
                        case TzCommand.REQUEST_START:
                            TzDelegateProvider.GenerateEvent(REQUEST_START, query.DS);
                            break;
                        case TzCommand.REQUEST_STOP:
                            TzDelegateProvider.GenerateEvent(REQUEST_STOP, query.DS);
                            break;
                        case TzCommand.REQUEST_SLEEP:
                            TzDelegateProvider.GenerateEvent(REQUEST_SLEEP, query.DS);
                            break;
                        case TzCommand.WAIT_NOW:
                            TzDelegateProvider.GenerateEvent(WAIT_NOW, query.DS);
                            break;
                        case TzCommand.WAIT_SHOW:
                            TzDelegateProvider.GenerateEvent(WAIT_SHOW, query.DS);
                            break;
                        case TzCommand.WAIT_HIDE:
                            TzDelegateProvider.GenerateEvent(WAIT_HIDE, query.DS);
                            break;
                        case TzCommand.WAIT_HALT:
                            TzDelegateProvider.GenerateEvent(WAIT_HALT, query.DS);
                            break;
                        case TzCommand.START_PROCESS:
                            TzDelegateProvider.GenerateEvent(START_PROCESS, query);
                            break;
                        case TzCommand.STOP_PROCESS:
                            TzDelegateProvider.GenerateEvent(STOP_PROCESS, query);
                            break;
                        case TzCommand.SLEEP_PROCESS:
                            TzDelegateProvider.GenerateEvent(SLEEP_PROCESS, query);
                            break;
                        case TzCommand.WAIT_START:
                            TzDelegateProvider.GenerateEvent(WAIT_START, query);
                            break;
                        case TzCommand.WAIT_STOP:
                            TzDelegateProvider.GenerateEvent(WAIT_STOP, query);
                            break;
                        case TzCommand.WAIT_SLEEP:
                            TzDelegateProvider.GenerateEvent(WAIT_SLEEP, query);
                            break;
                        case TzCommand.WAKE_PROCESS:
                            TzDelegateProvider.GenerateEvent(WAKE_PROCESS, query);
                            break;
                        case TzCommand.WAIT:
                            TzDelegateProvider.GenerateEvent(WAIT, query);
                            break;
                        case TzCommand.WAIT_WAKE:
                            TzDelegateProvider.GenerateEvent(WAIT_WAKE, query);
                            break;
                        case TzCommand.DEVICE_IN:
                            TzDelegateProvider.GenerateEvent(DEVICE_IN, query);
                            break;
                        case TzCommand.LOCATION_IN:
                            TzDelegateProvider.GenerateEvent(LOCATION_IN, query);
                            break;
                        case TzCommand.USER_IN:
                            TzDelegateProvider.GenerateEvent(USER_IN, query);
                            break;
                        case TzCommand.SET_LOGIN:
                            TzDelegateProvider.GenerateEvent(SET_LOGIN, query.DS);
                            break;
                        case TzCommand.NEW_BINARY_PARAMETER:
                            TzDelegateProvider.GenerateEvent(NEW_BINARY_PARAMETER, query.DS);
                            break;
                        case TzCommand.NEW_LOCAL_PARAMETER:
                            TzDelegateProvider.GenerateEvent(NEW_LOCAL_PARAMETER, query.DS);
                            break;
                        case TzCommand.NEW_ISO_PARAMETER:
                            TzDelegateProvider.GenerateEvent(NEW_ISO_PARAMETER, query.DS);
                            break;
                        case TzCommand.NEW_ASCII_PARAMETER:
                            TzDelegateProvider.GenerateEvent(NEW_ASCII_PARAMETER, query.DS);
                            break;
                        case TzCommand.NEW_DATE_PARAMETER:
                            TzDelegateProvider.GenerateEvent(NEW_DATE_PARAMETER, query.DS);
                            break;
                        case TzCommand.NEW_TIME_PARAMETER:
                            TzDelegateProvider.GenerateEvent(NEW_TIME_PARAMETER, query.DS);
                            break;
                        case TzCommand.INCREMENT_PARAMETER:
                            TzDelegateProvider.GenerateEvent(INCREMENT_PARAMETER, query.DS);
                            break;
                        case TzCommand.GET_PARAMETER:
                            TzDelegateProvider.GenerateEvent(GET_PARAMETER, query.DS);
                            break;
                        case TzCommand.GET_PARAMETERS:
                            TzDelegateProvider.GenerateEvent(GET_PARAMETERS, query.DS);
                            break;
                        case TzCommand.SET_PARAMETER:
                            TzDelegateProvider.GenerateEvent(SET_PARAMETER, query.DS);
                            break;
                        case TzCommand.CLEAR_PARAMETERS:
                            TzDelegateProvider.GenerateEvent(CLEAR_PARAMETERS, query.DS);
                            break;
                        case TzCommand.LOAD_PARAMS:
                            TzDelegateProvider.GenerateEvent(LOAD_PARAMS, query.DS);
                            break;
                        case TzCommand.SAVE_PARAMS:
                            TzDelegateProvider.GenerateEvent(SAVE_PARAMS, query.DS);
                            break;
                        case TzCommand.DEVICE_OUT:
                            TzDelegateProvider.GenerateEvent(DEVICE_OUT, query.DS);
                            break;
                        case TzCommand.USER_OUT:
                            TzDelegateProvider.GenerateEvent(USER_OUT, query.DS);
                            break;
                        case TzCommand.SET_DEVICE_LOCATION:
                            TzDelegateProvider.GenerateEvent(SET_DEVICE_LOCATION, query.DS);
                            break;
                        case TzCommand.SET_USER_LOCATION:
                            TzDelegateProvider.GenerateEvent(SET_USER_LOCATION, query.DS);
                            break;
                        case TzCommand.SET_PRIMARY_LOCATION:
                            TzDelegateProvider.GenerateEvent(SET_PRIMARY_LOCATION, query.DS);
                            break;
                        case TzCommand.SET_SECONDARY_LOCATION:
                            TzDelegateProvider.GenerateEvent(SET_SECONDARY_LOCATION, query.DS);
                            break;
                        case TzCommand.GET_SCRIPT_INPUT:
                            TzDelegateProvider.GenerateEvent(GET_SCRIPT_INPUT, query.DS);
                            break;
                        case TzCommand.GET_SCRIPT_INPUTS:
                            TzDelegateProvider.GenerateEvent(GET_SCRIPT_INPUTS, query.DS);
                            break;
                        case TzCommand.GET_SCRIPT_OUTPUT:
                            TzDelegateProvider.GenerateEvent(GET_SCRIPT_OUTPUT, query.DS);
                            break;
                        case TzCommand.GET_SCRIPT_OUTPUTS:
                            TzDelegateProvider.GenerateEvent(GET_SCRIPT_OUTPUTS, query.DS);
                            break;
                        case TzCommand.GET_MENU:
                            TzDelegateProvider.GenerateEvent(GET_MENU, query.DS);
                            break;
                        case TzCommand.GET_CLIENT_SETUP_INFO:
                            TzDelegateProvider.GenerateEvent(GET_CLIENT_SETUP_INFO, query.DS);
                            break;
                        case TzCommand.SET_PRIMARY_DEFAULT:
                            TzDelegateProvider.GenerateEvent(SET_PRIMARY_DEFAULT, query);
                            break;
                        case TzCommand.SET_SECONDARY_DEFAULT:
                            TzDelegateProvider.GenerateEvent(SET_SECONDARY_DEFAULT, query);
                            break;
                        case TzCommand.RESET_PRIMARY_DEFAULT:
                            TzDelegateProvider.GenerateEvent(RESET_PRIMARY_DEFAULT, query);
                            break;
                        case TzCommand.RESET_SECONDARY_DEFAULT:
                            TzDelegateProvider.GenerateEvent(RESET_SECONDARY_DEFAULT, query);
                            break;
                        case TzCommand.GET_PRIMARY_DEFAULT:
                            TzDelegateProvider.GenerateEvent(GET_PRIMARY_DEFAULT, query);
                            break;
                        case TzCommand.GET_SECONDARY_DEFAULT:
                            TzDelegateProvider.GenerateEvent(GET_SECONDARY_DEFAULT, query);
                            break;
                        case TzCommand.GET_PRIMARY_LOCATION:
                            TzDelegateProvider.GenerateEvent(GET_PRIMARY_LOCATION, query);
                            break;
                        case TzCommand.GET_SECONDARY_LOCATION:
                            TzDelegateProvider.GenerateEvent(GET_SECONDARY_LOCATION, query);
                            break;
                        case TzCommand.CLEAR_PRIMARY_DEFAULTS:
                            TzDelegateProvider.GenerateEvent(CLEAR_PRIMARY_DEFAULTS, query);
                            break;
                        case TzCommand.CLEAR_SECONDARY_DEFAULTS:
                            TzDelegateProvider.GenerateEvent(CLEAR_SECONDARY_DEFAULTS, query);
                            break;
                        case TzCommand.DEVICE_PRIMARY:
                            TzDelegateProvider.GenerateEvent(DEVICE_PRIMARY, query);
                            break;
                        case TzCommand.USER_PRIMARY:
                            TzDelegateProvider.GenerateEvent(USER_PRIMARY, query);
                            break;
                        case TzCommand.DEVICE_SECONDARY:
                            TzDelegateProvider.GenerateEvent(DEVICE_SECONDARY, query);
                            break;
                        case TzCommand.USER_SECONDARY:
                            TzDelegateProvider.GenerateEvent(USER_SECONDARY, query);
                            break;
                        case TzCommand.GET_SETUP_INFO:
                            TzDelegateProvider.GenerateEvent(GET_SETUP_INFO, query.DS);
                            break;
                        case TzCommand.IS_ACTIVITY:
                            TzDelegateProvider.GenerateEvent(IS_ACTIVITY, query);
                            break;
                        case TzCommand.IS_TRANSACTION:
                            TzDelegateProvider.GenerateEvent(IS_TRANSACTION, query);
                            break;
                        case TzCommand.GET_ACTIVITY_HISTORY:
                            TzDelegateProvider.GenerateEvent(GET_ACTIVITY_HISTORY, query);
                            break;
                        case TzCommand.GET_TRANSACTION_HISTORY:
                            TzDelegateProvider.GenerateEvent(GET_TRANSACTION_HISTORY, query);
                            break;
                        case TzCommand.CLEAR_ACTIVITY_HISTORY:
                            TzDelegateProvider.GenerateEvent(CLEAR_ACTIVITY_HISTORY, query);
                            break;
                        case TzCommand.CLEAR_TRANSACTION_HISTORY:
                            TzDelegateProvider.GenerateEvent(CLEAR_TRANSACTION_HISTORY, query);
                            break;
                        case TzCommand.BEGIN_ACCUMULATION:
                            TzDelegateProvider.GenerateEvent(BEGIN_ACCUMULATION, query);
                            break;
                        case TzCommand.END_ACCUMULATION:
                            TzDelegateProvider.GenerateEvent(END_ACCUMULATION, query);
                            break;
                        case TzCommand.CLEAR_ACCUMULATION:
                            TzDelegateProvider.GenerateEvent(CLEAR_ACCUMULATION, query);
                            break;
                        case TzCommand.GET_ACCUMULATION:
                            TzDelegateProvider.GenerateEvent(GET_ACCUMULATION, query);
                            break;
                        case TzCommand.GET_AUDIT_TYPE:
                            TzDelegateProvider.GenerateEvent(GET_AUDIT_TYPE, query);
                            break;
                        case TzCommand.GET_AUDIT_SERVER:
                            TzDelegateProvider.GenerateEvent(GET_AUDIT_SERVER, query);
                            break;
                        case TzCommand.ALIVE:
                            TzDelegateProvider.GenerateEvent(ALIVE, query);
                            break;
                        case TzCommand.SET_AUDIT_SERVER:
                            TzDelegateProvider.GenerateEvent(SET_AUDIT_SERVER, query.DS);
                            break;
                        case TzCommand.GET_DEVICE_LIST:
                            TzDelegateProvider.GenerateEvent(GET_DEVICE_LIST, query.DS);
                            break;
                        case TzCommand.GET_USER_LIST:
                            TzDelegateProvider.GenerateEvent(GET_USER_LIST, query.DS);
                            break;
                        case TzCommand.GET_LOCATION_LIST:
                            TzDelegateProvider.GenerateEvent(GET_LOCATION_LIST, query.DS);
                            break;
                        case TzCommand.GET_PERIPHERAL_LIST:
                            TzDelegateProvider.GenerateEvent(GET_PERIPHERAL_LIST, query.DS);
                            break;
                        case TzCommand.GET_PROCESS_LIST:
                            TzDelegateProvider.GenerateEvent(GET_PROCESS_LIST, query.DS);
                            break;
                        case TzCommand.GET_REQUEST_LIST:
                            TzDelegateProvider.GenerateEvent(GET_REQUEST_LIST, query.DS);
                            break;
                        case TzCommand.GET_PLUGIN_LIST:
                            TzDelegateProvider.GenerateEvent(GET_PLUGIN_LIST, query.DS);
                            break;
                        case TzCommand.GET_PARAMETER_LIST:
                            TzDelegateProvider.GenerateEvent(GET_PARAMETER_LIST, query.DS);
                            break;
                        case TzCommand.GET_VARIABLE_LIST:
                            TzDelegateProvider.GenerateEvent(GET_VARIABLE_LIST, query.DS);
                            break;
                        case TzCommand.GET_NICKNAME_LIST:
                            TzDelegateProvider.GenerateEvent(GET_NICKNAME_LIST, query.DS);
                            break;
                        case TzCommand.GET_AUDIT_LIST:
                            TzDelegateProvider.GenerateEvent(GET_AUDIT_LIST, query.DS);
                            break;
                        case TzCommand.GET_FTP_FILE_INFO:
                            TzDelegateProvider.GenerateEvent(GET_FTP_FILE_INFO, query);
                            break;
                        // ENCRYPT_DATA, DECRYPT_DATA, COMPRESS_DATA and DECOMPRESS_DATA pass only
                        // query.DS to their listeners.
                        case TzCommand.ENCRYPT_DATA:
                            TzDelegateProvider.GenerateEvent(ENCRYPT_DATA, query.DS);
                            break;
                        case TzCommand.DECRYPT_DATA:
                            TzDelegateProvider.GenerateEvent(DECRYPT_DATA, query.DS);
                            break;
                        case TzCommand.COMPRESS_DATA:
                            TzDelegateProvider.GenerateEvent(COMPRESS_DATA, query.DS);
                            break;
                        case TzCommand.DECOMPRESS_DATA:
                            TzDelegateProvider.GenerateEvent(DECOMPRESS_DATA, query.DS);
                            break;
                        case TzCommand.SYNC_TIME:
                            TzDelegateProvider.GenerateEvent(SYNC_TIME, query.DS);
                            break;
                        case TzCommand.SET_TIME:
                            TzDelegateProvider.GenerateEvent(SET_TIME, query.DS);
                            break;
                        case TzCommand.SET_USER_NAME:
                            TzDelegateProvider.GenerateEvent(SET_USER_NAME, query);
                            break;
                        case TzCommand.GET_DEVICE_NAME:
                            TzDelegateProvider.GenerateEvent(GET_DEVICE_NAME, query);
                            break;
                        case TzCommand.SET_DEVICE_NAME:
                            TzDelegateProvider.GenerateEvent(SET_DEVICE_NAME, query);
                            break;
                        case TzCommand.GET_LOCATION:
                            TzDelegateProvider.GenerateEvent(GET_LOCATION, query);
                            break;
                        case TzCommand.SET_LOCATION:
                            TzDelegateProvider.GenerateEvent(SET_LOCATION, query);
                            break;
                        case TzCommand.CLEAR_LOCATION:
                            TzDelegateProvider.GenerateEvent(CLEAR_LOCATION, query);
                            break;
                        // A successful command with no case here raises only the general notice. A
                        // newly added command needs its own case before any listener for it can be
                        // reached.
                        default:

                            break;
                    }

                    break;
                // Query types other than REQUEST and INITIALIZE end here after the general notice.
                // Plugins are not consulted for them either.
                default:
                    break;
            }
        }
    }
	#endregion
}
