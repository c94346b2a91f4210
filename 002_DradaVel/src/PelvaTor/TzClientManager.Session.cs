/*
 * Handles one client session against a server: user-confirmed aborts of running commands, the
 * lifetime of an in-process server and its local client connection, login and logout, choosing the
 * current client, fiscal year and VAT period, and loading master-data caches. Nearly every request
 * follows one path: build a TzQuery for a command, add request tables to its DataSet, pass it to
 * ProcessQuery, read the error code, and on OK import the response rows into typed row objects.
 * Shared state includes server and netClient, the current client, fiscalYear and vatPeriod fields,
 * the last-error fields, and the paired list and hash caches for each kind of master data.
 * ServerInit must run before ServerStart or ServerConnectLocal, and ServerConnectLocal must
 * succeed before ServerSendQuery or ServerAbortCore, because they use server and netClient
 * directly. The Find methods fill their caches on first use.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using ObbenixSLIB;
using IxtaVik;

namespace PelvaTor
{
    /// <summary>Client for managing OBBENIX server</summary>
    public partial class TzClientManager : IMessageFilter, IDisposable
    {
        #region Client

        /// <summary>Interrupt of command processing</summary>
        public void Abort()
        {
            // Passes a null owner, so any confirmation box opens without a parent window.
            Abort(null);
        }

        /// <summary>Interrupt of command processing with procedure level</summary>
        /// <param name="owner">Parent window</param>
        public void Abort(IWin32Window owner)
        {
            // A pending disconnect takes priority over everything else: Disconnect runs at once,
            // with no dialog and no change to the interrupt flags.
            if (isDisconnectRequired)
            {
                Disconnect();
                return;
            }

            // While SendLocker reports unlocked, the method returns with no dialog and no state
            // change.
            if (SendLocker.Unlocked)
                return;

            // Connected: the user is asked before anything happens. Not connected: the else branch
            // sets isInterruptProcessing straight away, with no question.
            if (isConnected)
            {
                // Interrupt of running procedures
                if (isAbortProcessing)
                {
                    // By default, no 
                    var result = DialogResult.Yes;
                    // Button2 is the default, so pressing Enter answers No. The caption is the
                    // localized name of the current Cmd.
                    result = MessageBox.Show(owner,
                        TzLocalization.CreateText(520039, "To interrupt work?"),
                        TzLocalization.GetEnumText(Cmd),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    // A Yes only raises isInterruptProcessing; nothing is stopped here. A No
                    // leaves all state unchanged.
                    if (result == DialogResult.Yes)
                        isInterruptProcessing = true;
                    return;
                }

                // If Cmd is CMD_ERROR and no abort processing is active, nothing happens on the
                // connected path.
                if (Cmd != TzCommand.CMD_ERROR)
                {
                    // Cancel command
                    var result = DialogResult.Yes;
                    result = MessageBox.Show(owner, 
                        TzLocalization.CreateText(520032, "Abort command ?"),
                        TzLocalization.GetEnumText(Cmd),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    // AbortCore runs only after an explicit Yes.
                    if (result == DialogResult.Yes)
                        AbortCore();
                    return;
                }
            }
            else
                isInterruptProcessing = true;
        }

        /// <summary>Client close</summary>
        public void Close()
        {
            // Close is just another name for Dispose, so both go through the same teardown.
            Dispose();
        }
        #endregion

        #region Server

        /// <summary>
        /// Creates a new server with IsAllowExit and IsExitMainThread off and subscribes four
        /// handlers. Calling this again without ServerDone would replace the field while the old
        /// instance keeps its subscriptions.
        /// </summary>
        private void ServerInit()
        {
            server = new TzServer();
            server.IsAllowExit = false;
            server.IsExitMainThread = false;
            server.Started += new NullEventHandler(server_Started);
            server.Stoped += new NullEventHandler(server_Stoped);
            server.Exited += new NullEventHandler(server_Exited);
            server.QueryProcessed += new QueryEventHandler(server_QueryProcessed);
        }

        /// <summary>
        /// The null check makes a second call do nothing. The server is closed before its handlers
        /// are removed. Removing through new delegate instances works because C# delegate equality
        /// compares the target and the method.
        /// </summary>
        private void ServerDone()
        {
            if (server != null)
            {
                server.Close();
                server.Started -= new NullEventHandler(server_Started);
                server.Stoped -= new NullEventHandler(server_Stoped);
                server.Exited -= new NullEventHandler(server_Exited);
                server.QueryProcessed -= new QueryEventHandler(server_QueryProcessed);
                // Clearing the field marks the server as gone; a later ServerInit can build a new
                // one.
                server = null;
            }
        }

        private void ServerStart()
        {
            // Starts synchronously. ServerConnectLocal uses StartAsync instead and waits on its
            // handle.
            server.Start();
        }

        private void ServerStop()
        {
            // Only stops the server. The object and its event subscriptions stay in place, unlike
            // ServerDone.
            server.Stop();
        }

        /// <summary>
        /// Starts the server asynchronously and waits with no overall time limit. If the server is
        /// running afterwards, it creates a local client and hooks its ServerRestartNeeded and
        /// Droped events. Returns false with the SERVER_NOT_INITED text when the server is not
        /// running, and false with an empty message when it runs but CreateLocalClient gives null.
        /// </summary>
        private bool ServerConnectLocal(out string message)
        {
            bool success = false;
            // The using block disposes the wait handle once it has been signaled and the loop has
            // ended.
            using (EventWaitHandle threadSuspender = server.StartAsync())
            {
                // wait for event
                while (!threadSuspender.WaitOne(delay, false))
                {
                    // WaitOne returns false on each timeout of delay milliseconds, so the loop
                    // polls until the handle is signaled. With useAppDoEvents set, pending window
                    // messages are processed between polls, so other UI handlers can run during
                    // the wait.
                    if (useAppDoEvents)
                        Application.DoEvents();
                }
            }

            // The error text is built even on success; it is used only when IsRunning is false.
            string error = TzLocalization.GetEnumText(TzCommandError.SERVER_NOT_INITED);
            // Example: if the server is not running, message holds the localized SERVER_NOT_INITED
            // text and the method returns false without touching netClient.
            message = server.IsRunning ? String.Empty : error;

            if (server.IsRunning)
            {
                // Server is running, create local client
                netClient = server.CreateLocalClient();
                // A null local client leaves success false while message stays empty, so callers
                // cannot tell this case apart by the message alone.
                if (netClient != null)
                {
                    // These subscriptions must match the removals in ServerDisconnectLocal, or
                    // handlers would stay attached to a finished client.
                    netClient.ServerRestartNeeded += new NullEventHandler(client_ServerRestartNeeded);
                    netClient.Droped += new NullEventHandler(client_Droped);
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Unhooks the client's events and returns it to the server through DoneLocalClient. It
        /// then stops the server whether or not a client existed; server must be non-null here.
        /// </summary>
        private void ServerDisconnectLocal()
        {
            if (netClient != null)
            {
                netClient.ServerRestartNeeded -= new NullEventHandler(client_ServerRestartNeeded);
                netClient.Droped -= new NullEventHandler(client_Droped);
                server.DoneLocalClient(netClient);
                // Clearing netClient means a later ServerSendQuery or ServerAbortCore would throw
                // until ServerConnectLocal runs again.
                netClient = null;
            }

            // Runs even when netClient was already null.
            server.Stop();
        }

        /// <summary>
        /// Hands the query straight to the local client; netClient must have been set by
        /// ServerConnectLocal.
        /// </summary>
        private void ServerSendQuery(TzQuery query)
        {
            netClient.Query(query);
        }

        private void ServerAbortCore()
        {
            // Like ServerSendQuery, this needs a live netClient.
            netClient.AbortThread();
        }

        /// <summary>
        /// The flag is set before the event fires, so handlers already see isServerRunning as true.
        /// </summary>
        private void OnServerStarted()
        {
            // isServerRunning mirrors the server events; the start handler sets it and the stop
            // and exit handlers clear it.
            isServerRunning = true;
            TzDelegateProvider.GenerateEvent(ServerStarted);
        }

        private void OnServerStoped()
        {
            // Stop and exit both clear the flag; they differ only in which event is raised.
            isServerRunning = false;
            TzDelegateProvider.GenerateEvent(ServerStoped);
        }

        private void OnServerExited()
        {
            isServerRunning = false;
            // Same flag change as OnServerStoped, but raises ServerExited.
            TzDelegateProvider.GenerateEvent(ServerExited);
        }

        private void OnServerConnected()
        {
            // Only raises the event; no state is kept for the connection.
            TzDelegateProvider.GenerateEvent(ServerConnected);
        }

        private void OnServerDisconnected()
        {
            // Only raises the event; disconnect state is not tracked in this method.
            TzDelegateProvider.GenerateEvent(ServerDisconnected);
        }
        #endregion

        #region Login/Logout
        /// <summary>Login with user name and password</summary>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="rsaPassword">RSA encrypted password</param>
        /// <param name="isCrypted">Password is encrypted with RSA public key</param>
        /// <param name="useDefaults">Usage of default setting for decision maker</param>
        /// <param name="msg">Additional information about this login process</param>
        /// <returns>Login state</returns>
        public bool Login(string userName, string password, byte[] rsaPassword, bool isCrypted, bool useDefaults,
            out string msg)
        {
            // The credentials are stored in fields before the request is sent, so they stay set
            // even when the login fails.
            loginName = userName;
            this.password = password;
            this.rsaPassword = rsaPassword;
            this.isCrypted = isCrypted;
            msg = string.Empty;
            // The login query carries two tables: the GlobalLogin filter row and a hand-built
            // LicenseInfo table.
            using (TzQuery firstQuery = new TzQuery(this, TzCommand.CMD_GLOBAL_LOGIN))
            {
                // Attach request data
                TzDataRow row = new TzDataRow(TzTable.GlobalLogin);
                // Besides the arguments, the row takes isDropUser, IsSSO, IsSysLogin and
                // autoSetContraAccount from the current object state; useDefaults goes into
                // isAutoClient.
                row[TzGlobalLoginFilter.login].Value = userName;
                row[TzGlobalLoginFilter.password].Value = password;
                row[TzGlobalLoginFilter.rsaPassword].Value = rsaPassword;
                row[TzGlobalLoginFilter.isCrypted].Value = isCrypted;
                row[TzGlobalLoginFilter.isAutoClient].Value = useDefaults;
                row[TzGlobalLoginFilter.isDropUser].Value = isDropUser;
                row[TzGlobalLoginFilter.isSSO].Value = IsSSO;
                row[TzGlobalLoginFilter.isSysLogin].Value = IsSysLogin;
                row[TzGlobalLoginFilter.autoSetContraAccount].Value = autoSetContraAccount;
                
                // The typed row is exported to a plain DataTable so it can go into the query's
                // DataSet.
                firstQuery.DS.Tables.Add(row.ExportToDataTable());

                // LicenseInfo has four string columns and always exactly one row.
                DataTable licenseInfoTable = firstQuery.DS.Tables.Add("LicenseInfo");
                licenseInfoTable.Columns.Add("licenseString", typeof(string));
                licenseInfoTable.Columns.Add("installCode", typeof(string));
                licenseInfoTable.Columns.Add("licenseKey", typeof(string));
                licenseInfoTable.Columns.Add("computerName", typeof(string));
                DataRow newRow = licenseInfoTable.NewRow();

                // The license state is reset and evaluated again before its values are read, so
                // the row reflects the state at this login rather than an earlier evaluation.
                TzLicenseServer.Reset(TzLicenseServer.IsStandalone, !TzLicenseServer.IsStandalone);
                TzLicenseServer.EvaluateLicense(-1);
                // The license string comes from TzLicenseManager. The install code, computer name
                // and key come from TzLicenseServer.
                newRow["licenseString"] = TzLicenseManager.LicenseInstance.GetXMLLicenseString();
                newRow["installCode"] = TzLicenseServer.LicenseInstance.GetStatusValue("currentinstallationcode");
                newRow["computerName"] = TzLicenseServer.LicenseInstance.GetRoleValue("server/computername");
                newRow["licenseKey"] = TzLicenseServer.LicenseInstance.GetLicenseKey();
                licenseInfoTable.Rows.Add(newRow);

                // Send request
                using (TzQuery result = ProcessQuery(firstQuery, false))
                {
                    // Success is judged by the cmdError field, not by result.Result as the other
                    // methods here do; on failure errorMessage supplies the text.
                    if (cmdError == TzCommandError.OK)
                    {
                        // Set true before the version check, which may set it back to false.
                        isLogined = true;

                        // Indexing by a missing table name returns null, which the check below
                        // handles.
                        DataTable infoTable = result.DS.Tables["Info"];

                        // The client version is taken from the file version and compared with the
                        // productVersion reported by the server.
                        string clientVersion = TzUtils.GetFileVersion();
                        string serverVersion = string.Empty;

                        // The version check runs only when the Info table exists and has exactly
                        // one row; otherwise the login counts as successful without a check.
                        if (infoTable != null && infoTable.Rows.Count == 1)
                        {
                            // The cast expects productVersion to be a string; a DBNull value would
                            // throw.
                            serverVersion = (string)infoTable.Rows[0]["productVersion"];
                            // compatibleResult is stored even when mismatches are allowed, so
                            // callers can still inspect it. Going by the messages below, positive
                            // means the client is newer, negative means older, and zero passes.
                            this.compatibleResult = TzUtils.VersionCompatible(clientVersion, serverVersion);
                            // When allowNonCompatibleLogin is set, a version mismatch does not
                            // block the login.
                            if (!this.allowNonCompatibleLogin)
                            {
                                if (compatibleResult > 0)
                                {
                                    // Example: client 5.2 against server 5.1 gives a positive
                                    // result, so msg is filled with both versions and isLogined
                                    // turns false.
                                    msg = TzLocalization.CreateText(252008, "The Obbenix Client is a newer version ({0}) than the Obbenix Server ({1}) you want to connect to. Please ask your database administrator for installation of an actual Obbenix Server version.", clientVersion, serverVersion);
                                    isLogined = false;
                                }
                                if (compatibleResult < 0)
                                {
                                    msg = TzLocalization.CreateText(252009, "The Obbenix Client is an older version ({0}) than the Obbenix Server ({1}) you want to connect to. Please install an actual version of the Obbenix Client.", clientVersion, serverVersion);
                                    isLogined = false;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Error
                        isLogined = false;
                        // The server's error text is passed back through msg.
                        msg = errorMessage;
                    }

                    // Generate events
                    GenerateEvents(result);
                }
            }

            // The result is returned from the field, so isLogined also stays visible to other
            // members after this call.
            return isLogined;
        }

        /// <summary>Logout service</summary>
        /// <returns>Error code</returns>
        public TzCommandError Logout()
        {
            // CMD_LOGOUT
            // Send request
            using (var checkQuery = new TzQuery(this, TzCommand.CMD_GLOBAL_LOGOUT))
            {
                // The logout request sends a User table with one config column holding one row.
                DataTable userTable = checkQuery.DS.Tables.Add("User");
                userTable.Columns.Add("config", typeof(byte[]));
                DataRow userRow = userTable.NewRow();
                // An empty byte array is stored rather than DBNull, so the column always holds a
                // real value.
                userRow["config"] = new byte[] { };
                userTable.Rows.Add(userRow);

                // Send request
                using (TzQuery result = ProcessQuery(checkQuery))
                {
                    // Return result
                    return result.Result;
                }
            }
        }

        /// <summary>Send request for client administration</summary>
        public TzCommandError GetClients()
        {
            // CMD_CLIENT_INFO
            using (TzQuery request = new TzQuery(this, TzCommand.CMD_CLIENTS_GET))
            {
                // Send request
                using (TzQuery result = ProcessQuery(request))
                    return result.Result;
            }
        }

        /// <summary>
        /// Maps any error code to its text through TzErrorProvider; this does not depend on the
        /// last error.
        /// </summary>
        public string GetErrorMessage(TzCommandError err)
        {
            return TzErrorProvider.ErrorMessage(err);
        }

        /// <summary>
        /// Returns the error fields recorded by earlier requests; they are not reset here, so
        /// repeated calls return the same values.
        /// </summary>
        public TzCommandError GetLastError(out string caption, out string message, out string description)
        {
            caption = errorCaption;
            message = errorMessage;
            description = errorDescription;
            return cmdError;
        }

        /// <summary>Query for account with accountID</summary>
        /// <param name="accountID">Account Identifier</param>
        public void Query_COAAccountInfoGet(int accountID)
        {
            // Sends a one-row AccountInfo table with the given ID.
            using (TzQuery query = new TzQuery(this, TzCommand.CMD_COA_ACCOUNTINFO_GET))
            {
                DataTable reqRow = query.DS.Tables.Add("AccountInfo");
                reqRow.Columns.Add("accountID", typeof(int));
                DataRow nRow = reqRow.NewRow();
                nRow["accountID"] = accountID;
                reqRow.Rows.Add(nRow);

                // The returned query is disposed at once; any effect comes from what ProcessQuery
                // does with the response.
                using (ProcessQuery(query))
                {
                }
            }
        }
        #endregion

        #region Global Settings
        // setzen der globalen Caches
        public TzCommandError SetGlobalClient(ClientRow client)
        {
            // error starts as OK and is replaced by result.Result. Any exception, including one
            // caused by a missing table or row in the response, yields INTERNAL_API_EXCEPTION. In
            // that case the caches may already be partly updated.
            TzCommandError error = TzCommandError.OK;

            try
            {
                // CMD_CURR_SET_CLIENT
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_GLOBAL_CLIENT_SET))
                {
                    DataTable reqTable = query.DS.Tables.Add("Current");
                    reqTable.Columns.Add("currClientFID", typeof(int));
                    DataRow reqRow = reqTable.NewRow();
                    // The ID of the given client is sent as the new current client.
                    reqRow["currClientFID"] = client.ID;
                    reqTable.Rows.Add(reqRow);

                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Clientdaten wurden geändert
                            DataTable curTable = result.DS.Tables["Current"];
                            // The response must contain Current, Client, FiscalYear and VATPeriod
                            // tables. A missing one is null here and fails at its first use, which
                            // ends in the catch.
                            DataTable cltTable = result.DS.Tables["Client"];
                            DataTable fyrTable = result.DS.Tables["FiscalYear"];
                            DataTable pdoTable = result.DS.Tables["VATPeriod"];

                            // The int casts fail for DBNull values, and that error is also caught
                            // below.
                            int currClientID = (int)curTable.Rows[0]["currClientFID"];
                            int currFiscalID = (int)curTable.Rows[0]["currFiscalYearFID"];
                            int currPeriodID = (int)curTable.Rows[0]["currVatPeriodFID"];

                            // The given object becomes the current client and is reset and
                            // refilled from the server row, so the caller's instance is changed
                            // too.
                            this.client = client;
                            this.client.Reset();
                            this.client.Import(cltTable.Rows[0]);

                            // The client's fiscal year list is rebuilt from scratch. The current
                            // fiscalYear object is reset and reused rather than replaced.
                            this.client.FiscalYears.Clear();
                            this.fiscalYear.Reset();
                            foreach (DataRow fyrRow in fyrTable.Rows)
                            {
                                FiscalYearRow newFyrRow = new FiscalYearRow();
                                newFyrRow.Import(fyrRow);
                                this.client.FiscalYears.Add(newFyrRow);
                                // Example: with currFiscalID 7 and rows with IDs 5 and 7, both
                                // rows are added to the list and fiscalYear is imported from row
                                // 7. If no ID matches, fiscalYear stays reset.
                                if (newFyrRow.ID == currFiscalID)
                                    this.fiscalYear.Import(fyrRow);
                            }

                            // VAT periods follow the same pattern: the list is rebuilt and
                            // vatPeriod is filled only from the row matching currPeriodID.
                            this.client.VatPeriods.Clear();
                            this.vatPeriod.Reset();
                            foreach (DataRow pdoRow in pdoTable.Rows)
                            {
                                VATPeriodRow newPdoRow = new VATPeriodRow();
                                newPdoRow.Import(pdoRow);
                                this.client.VatPeriods.Add(newPdoRow);
                                if (newPdoRow.ID == currPeriodID)
                                    this.vatPeriod.Import(pdoRow);
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// On OK, the given fiscal year becomes current and is refilled from the first FiscalYear
        /// row. The current VAT period is replaced from the first VATPeriod row. The client's
        /// FiscalYears and VatPeriods lists are not changed.
        /// </summary>
        public TzCommandError SetGlobalFiscalYear(FiscalYearRow fiscalYear)
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // CMD_CURR_SET_FISCALYEAR
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_GLOBAL_FISCALYEAR_SET))
                {
                    DataTable reqTable = query.DS.Tables.Add("Current");
                    reqTable.Columns.Add("currFiscalYearFID", typeof(int));
                    DataRow reqRow = reqTable.NewRow();
                    // Only the ID of the argument is sent; its other fields are overwritten from
                    // the response.
                    reqRow["currFiscalYearFID"] = fiscalYear.ID;
                    reqTable.Rows.Add(reqRow);

                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Clientdaten wurden geändert
                            DataTable curTable = result.DS.Tables["Current"];
                            DataTable fyrTable = result.DS.Tables["FiscalYear"];
                            DataTable pdoTable = result.DS.Tables["VATPeriod"];

                            int currFiscalID = (int)curTable.Rows[0]["currFiscalYearFID"];
                            int currPeriodID = (int)curTable.Rows[0]["currVatPeriodFID"];

                            // The argument replaces the field, so the caller's object is the one
                            // that is reset and imported.
                            this.fiscalYear = fiscalYear;
                            this.fiscalYear.Reset();
                            this.fiscalYear.Import(fyrTable.Rows[0]);

                            // vatPeriod keeps its object but takes its contents from the first row
                            // of the response.
                            this.vatPeriod.Reset();
                            this.vatPeriod.Import(pdoTable.Rows[0]);
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// On OK, the given VAT period becomes current and is refilled from the first VATPeriod row
        /// of the response. Any exception gives INTERNAL_API_EXCEPTION.
        /// </summary>
        public TzCommandError SetGlobalVATPeriod(VATPeriodRow vatPeriod)
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_GLOBAL_VATPERIOD_SET))
                {
                    DataTable reqTable = query.DS.Tables.Add("Current");
                    reqTable.Columns.Add("currVatPeriodFID", typeof(int));
                    DataRow reqRow = reqTable.NewRow();
                    reqRow["currVatPeriodFID"] = vatPeriod.ID;
                    reqTable.Rows.Add(reqRow);

                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Clientdaten wurden geändert
                            DataTable curTable = result.DS.Tables["Current"];
                            DataTable pdoTable = result.DS.Tables["VATPeriod"];

                            int currPeriodID = (int)curTable.Rows[0]["currVatPeriodFID"];

                            // As in the other setters, the caller's object is adopted and its data
                            // replaced by server values.
                            this.vatPeriod = vatPeriod;
                            this.vatPeriod.Reset();
                            this.vatPeriod.Import(pdoTable.Rows[0]);
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }
        #endregion

        #region Data load
        /// <summary>Load accounts with a date range filter</summary>
        /// <returns>Error code of query result</returns>
        public TzCommandError LoadAccountsByDates(DateTime dateFrom, DateTime dateUntil)
        {
            // Passes the range through unchanged; both bounds are forwarded as given.
            return LoadAccountsCore(dateFrom, dateUntil);
        }

        /// <summary>Load accounts without a date range filter</summary>
        /// <returns>Error code of query result</returns>
        public TzCommandError LoadAccounts()
        {
            // Passing MinValue for both bounds is how a load with no date filter is requested from
            // LoadAccountsCore.
            return LoadAccountsCore(DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Reloads cost centers and their methods. The list and the hash are replaced only when the
        /// result is OK, so an error code leaves the old cache in place. If Add throws on a
        /// duplicate code, the load ends with INTERNAL_API_EXCEPTION and a partly filled cache.
        /// </summary>
        public TzCommandError LoadCostCenters()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // Cost center load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_COSTCENTERS_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Daten anlegen
                            TzDataTable ccTable = new TzDataTable(TzTable.CostCenter, result.DS);
                            // Both typed tables wrap tables in the same result DataSet.
                            TzDataTable methTable = new TzDataTable(TzTable.CostCenterMethod, result.DS);

                            // The list and the hash are cleared together so they hold the same
                            // entries.
                            costCenterList.Clear();
                            hashCostCenters.Clear();

                            foreach (TzDataRow ccRow in ccTable.Rows)
                            {
                                CostCenterRow ccRowMeth = new CostCenterRow();
                                ccRowMeth.Import(ccRow);

                                // Each center goes into the list in server order and into the hash
                                // under its Code.
                                costCenterList.Add(ccRowMeth);
                                hashCostCenters.Add(ccRowMeth.Code, ccRowMeth);

                                // Every method row is checked once for each cost center. Example:
                                // 3 centers and 10 method rows give 30 comparisons.
                                foreach (TzDataRow methRow in methTable.Rows)
                                {
                                    // A method belongs to the center whose ID equals its
                                    // costCenterMasterFID. Rows that match no center are dropped.
                                    if (methRow[TzCostCenterMethodFilter.costCenterMasterFID].IntValue == ccRowMeth.ID)
                                    {
                                        CostCenterMethodRow methRowT = new CostCenterMethodRow();
                                        methRowT.Import(methRow);
                                        ccRowMeth.Methods.Add(methRowT);
                                    }
                                }
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Rebuilds the currency list and the hash keyed by IsoCode only when the result is OK. An
        /// exception, such as a duplicate key during Add, returns INTERNAL_API_EXCEPTION and leaves
        /// the cache partly filled.
        /// </summary>
        public TzCommandError LoadCurrencies()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // Currency load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_CURRENCIES_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Daten holen
                            DataTable ccyTable = result.DS.Tables["Currency"];

                            currencyList.Clear();
                            hashCurrencies.Clear();

                            foreach (DataRow row in ccyTable.Rows)
                            {
                                CurrencyRow newRow = new CurrencyRow();
                                newRow.Import(row);
                                currencyList.Add(newRow);
                                // Keyed by IsoCode, which is what FindCurrency looks up.
                                hashCurrencies.Add(newRow.IsoCode, newRow);
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Same reload pattern for countries, keyed by Code.
        /// </summary>
        public TzCommandError LoadCountries()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // Country load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_COUNTRIES_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Daten holen
                            DataTable ctyTable = result.DS.Tables["Country"];

                            countryList.Clear();
                            hashCountries.Clear();

                            foreach (DataRow row in ctyTable.Rows)
                            {
                                CountryRow newRow = new CountryRow();
                                newRow.Import(row);

                                countryList.Add(newRow);
                                // The hash key is Code; FindCountry depends on this.
                                hashCountries.Add(newRow.Code, newRow);
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Same reload pattern for languages, keyed by Code; an error code leaves the earlier cache
        /// as it was.
        /// </summary>
        public TzCommandError LoadLanguages()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // Language load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_LANGUAGES_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Daten holen
                            DataTable lanTable = result.DS.Tables["Language"];

                            languageList.Clear();
                            hashLanguages.Clear();

                            foreach (DataRow row in lanTable.Rows)
                            {
                                LanguageRow newRow = new LanguageRow();
                                newRow.Import(row);

                                languageList.Add(newRow);
                                // Keyed by Code for FindLanguage.
                                hashLanguages.Add(newRow.Code, newRow);
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Same reload pattern for banks, keyed by Code.
        /// </summary>
        public TzCommandError LoadBanks()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // Bank load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_BANKS_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Daten holen
                            DataTable bnkTable = result.DS.Tables["Bank"];

                            bankList.Clear();
                            hashBanks.Clear();

                            foreach (DataRow row in bnkTable.Rows)
                            {
                                BankRow newRow = new BankRow();
                                newRow.Import(row);

                                bankList.Add(newRow);
                                // Keyed by Code, as FindBank expects.
                                hashBanks.Add(newRow.Code, newRow);
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Same reload pattern for bank accounts, but keyed by Name rather than a code.
        /// </summary>
        public TzCommandError LoadBankAccounts()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // Bankaccount load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_BANKACCOUNTS_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Daten holen
                            DataTable bacTable = result.DS.Tables["BankAccount"];

                            bankAccountList.Clear();
                            hashBankAccounts.Clear();

                            foreach (DataRow row in bacTable.Rows)
                            {
                                BankAccountRow newRow = new BankAccountRow();
                                newRow.Import(row);

                                bankAccountList.Add(newRow);
                                // Name is the key, so FindBankAccount takes an account name.
                                hashBankAccounts.Add(newRow.Name, newRow);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>Internal loading of numrange list self and new setup of the hash table</summary>
        /// <returns>Command execution error</returns>
        public TzCommandError LoadNumRanges()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // CMD_NUM_LOAD
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_NUMRANGES_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Daten holen
                            DataTable ranTable = result.DS.Tables["NumRange"];

                            numRangeList.Clear();
                            hashNumRanges.Clear();

                            foreach (DataRow ranRow in ranTable.Rows)
                            {
                                // hold data
                                NumRangeRow newRow = new NumRangeRow();
                                newRow.Import(ranRow);

                                // attach
                                numRangeList.Add(newRow);
                                // Keyed by Code for FindNumRange.
                                hashNumRanges.Add(newRow.Code, newRow);
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Reloads pay terms and attaches their detail rows. The filter column name is looked up
        /// once, before the query, and reused for every term.
        /// </summary>
        public TzCommandError LoadPayTerms()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // The short column name of payTermFID is needed because DataTable.Select filters
                // by the column names used in the response table.
                string payTermFilter = TzAttributProvider.GetShortName(TzPayTermDetailFilter.payTermFID);

                // Pay term and detail load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_PAYTERMS_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Tabellen holen
                            DataTable ptmTable = result.DS.Tables["PayTerm"];
                            DataTable dtlTable = result.DS.Tables["PayTermDetail"];

                            // One variable is reused, but a new detail object is created on each
                            // pass.
                            PayTermDetailRow detailRow;

                            payTermList.Clear();
                            hashPayTerms.Clear();

                            foreach (DataRow ptmRow in ptmTable.Rows)
                            {
                                PayTermRow newRow = new PayTermRow();

                                newRow.Import(ptmRow);

                                payTermList.Add(newRow);
                                // Terms are keyed by Code in the hash.
                                hashPayTerms.Add(newRow.Code, newRow);

                                // payterm details
                                DataRow[] details = dtlTable.Select(payTermFilter + " = " + newRow.ID, "");
                                // For a term with ID 12, the filter is the short column name
                                // followed by " = 12". The empty sort string keeps table order,
                                // and no matching rows give an empty array.
                                foreach (DataRow detRow in details)
                                {
                                    detailRow = new PayTermDetailRow();
                                    detailRow.Import(detRow);

                                    newRow.Details.Add(detailRow);
                                }
                            }
                        }
                    }
                }

                return error;
            }
            catch (Exception ex)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Same reload pattern for pay types, keyed by Name. This catch takes no exception variable
        /// but returns the same code.
        /// </summary>
        public TzCommandError LoadPayTypes()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // PayType load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_PAYTYPES_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Datentabelle holen 
                            DataTable payTable = result.DS.Tables["PayType"];

                            payTypeList.Clear();
                            hashPayTypes.Clear();

                            foreach (DataRow payRow in payTable.Rows)
                            {
                                // Daten holen
                                PayTypeRow newRow = new PayTypeRow();
                                newRow.Import(payRow);

                                // in Liste eintragen
                                payTypeList.Add(newRow);
                                // The key is Name, unlike most other caches here.
                                hashPayTypes.Add(newRow.Name, newRow);
                            }
                        }
                    }
                }

                return error;
            }
            catch
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Same reload pattern for VAT codes, keyed by Code; any exception gives
        /// INTERNAL_API_EXCEPTION.
        /// </summary>
        public TzCommandError LoadVATCodes()
        {
            TzCommandError error = TzCommandError.OK;

            try
            {
                // VAT load
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_MD_VATCODES_GET))
                {
                    // Send request
                    using (TzQuery result = ProcessQuery(query))
                    {
                        error = result.Result;

                        if (error == TzCommandError.OK)
                        {
                            // Datentabelle holen 
                            DataTable vatTable = result.DS.Tables["VAT"];

                            vatList.Clear();
                            hashVATs.Clear();

                            foreach (DataRow vatRow in vatTable.Rows)
                            {
                                // Daten holen
                                VATRow newRow = new VATRow();
                                newRow.Import(vatRow);

                                // in Liste eintragen
                                vatList.Add(newRow);
                                // Keyed by Code.
                                hashVATs.Add(newRow.Code, newRow);
                            }
                        }
                    }
                }
                return error;
            }
            catch
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Loads on first use: an empty hash triggers an unfiltered LoadAccounts. Because emptiness
        /// is the trigger, an empty or failed load leads to another load attempt on each later
        /// lookup. The load's error code is ignored and the lookup simply returns null.
        /// </summary>
        public AccountRow FindAccount(string accountCode)
        {
            if (hashAccounts.Count == 0)
                LoadAccounts();

            // ContainsKey followed by the indexer returns the cached row; an unknown code gives
            // null.
            if (hashAccounts.ContainsKey(accountCode))
                return hashAccounts[accountCode];

            return null;
        }

        /// <summary>
        /// Returns -1 when FindAccount finds nothing, so callers test for -1 rather than null.
        /// </summary>
        public int FindAccountID(string accountCode)
        {
            AccountRow row = FindAccount(accountCode);
            if (row != null)
                return row.ID;
            return -1;
        }

        /// <summary>
        /// Calls LoadCostCenters lazily when the cache is empty; its error code is ignored.
        /// </summary>
        public CostCenterRow FindCostCenter(string ccCode)
        {
            if (hashCostCenters.Count == 0)
                LoadCostCenters();

            if (hashCostCenters.ContainsKey(ccCode))
                return hashCostCenters[ccCode];

            return null;
        }

        /// <summary>
        /// -1 marks an unknown cost center code.
        /// </summary>
        public int FindCostCenterID(string ccCode)
        {
            CostCenterRow row = FindCostCenter(ccCode);

            if (row != null)
                return row.ID;

            return -1;
        }

        /// <summary>
        /// Currencies are looked up by ISO code and loaded lazily on an empty cache.
        /// </summary>
        public CurrencyRow FindCurrency(string isoCode)
        {
            if (hashCurrencies.Count == 0)
                LoadCurrencies();

            if (hashCurrencies.ContainsKey(isoCode))
                return hashCurrencies[isoCode];

            return null;
        }

        /// <summary>
        /// -1 when the ISO code is not cached.
        /// </summary>
        public int FindCurrencyID(string isoCode)
        {
            CurrencyRow row = FindCurrency(isoCode);

            if (row != null)
                return row.ID;

            return -1;
        }

        /// <summary>
        /// Countries load on demand when the hash is empty; unknown codes give null.
        /// </summary>
        public CountryRow FindCountry(string countryCode)
        {
            if (hashCountries.Count == 0)
                LoadCountries();

            if (hashCountries.ContainsKey(countryCode))
                return hashCountries[countryCode];

            return null;
        }

        /// <summary>
        /// -1 when no country matches.
        /// </summary>
        public int FindCountryID(string countryCode)
        {
            CountryRow row = FindCountry(countryCode);

            if (row != null)
                return row.ID;

            return -1;
        }

        // Language
        public LanguageRow FindLanguage(string languageCode)
        {
            // Lazy load on an empty cache, as in the other Find methods.
            if (hashLanguages.Count == 0)
                LoadLanguages();

            if (hashLanguages.ContainsKey(languageCode))
                return hashLanguages[languageCode];

            return null;
        }

        /// <summary>
        /// -1 when the language code is unknown.
        /// </summary>
        public int FindLanguageID(string languageCode)
        {
            LanguageRow row = FindLanguage(languageCode);

            if (row != null)
                return row.ID;

            return -1;
        }

        // Bank
        public BankRow FindBank(string bankCode)
        {
            // Banks load on demand; the lookup is by bank code.
            if (hashBanks.Count == 0)
                LoadBanks();

            if (hashBanks.ContainsKey(bankCode))
                return hashBanks[bankCode];

            return null;
        }

        /// <summary>
        /// -1 when the bank code is unknown.
        /// </summary>
        public int FindBankID(string bankCode)
        {
            BankRow row = FindBank(bankCode);

            if (row != null)
                return row.ID;

            return -1;
        }

        // BankAccount
        public BankAccountRow FindBankAccount(string bankAccountName)
        {
            // The lookup is by account name, matching the key used in LoadBankAccounts.
            if (hashBankAccounts.Count == 0)
                LoadBankAccounts();

            if (hashBankAccounts.ContainsKey(bankAccountName))
                return hashBankAccounts[bankAccountName];

            return null;
        }

        /// <summary>
        /// -1 when no bank account has this name.
        /// </summary>
        public int FindBankAccountID(string bankAccountName)
        {
            BankAccountRow row = FindBankAccount(bankAccountName);

            if (row != null)
                return row.ID;

            return -1;
        }

        /// <summary>
        /// Loads number ranges lazily on an empty cache. There is no matching ID method; callers
        /// use the returned row.
        /// </summary>
        public NumRangeRow FindNumRange(string numRangeCode)
        {
            if (hashNumRanges.Count == 0)
                LoadNumRanges();

            if (hashNumRanges.ContainsKey(numRangeCode))
                return hashNumRanges[numRangeCode];

            return null;
        }
        #endregion
    }
}
