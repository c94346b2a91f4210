using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using IxtaVik;
using ObbenixSLIB;

namespace PelvaTor
{
    public partial class TzClientManager : IMessageFilter, IDisposable
    {

        #region Definitions
        /// <summary>
        /// Init copies these nine codes into blockedMessages when each manager is built, so
        /// changing this array changes that list for every new instance.
        /// </summary>
        private int[] messages = new int[]{
            0x0104, // WM_SYSKEYDOWN
            0x0106, // WM_SYSCHAR
            0x0100, // WM_KEYDOWN
            0x0201, // WM_LBUTTONDOWN
            0x0203, // WM_LBUTTONDBLCLK
            0x0204, // WM_RBUTTONDOWN
            0x0206, // WM_RBUTTONDBLCLK
            0x0207, // WM_MBUTTONDOWN
            0x0209 }; // WM_MBUTTONDBLCLK

        /// <summary>
        /// Starts true, but every Connect call that gets past trimming reassigns it; SendQuery,
        /// AbortCore and Disconnect branch on it between the in-process server and the TCP socket.
        /// </summary>
        private bool isLocal = true; //server on localhost
        /// <summary>
        /// Defaults come from settings; Connect overwrites host and port from the string it is
        /// given, so after a connect these hold the values actually used.
        /// </summary>
        private string serverIP = TzTypesSettings.ServerIP; // Server hostname
        /// <summary>
        /// Kept unchanged when Connect receives a host:port string whose port part does not parse,
        /// and reset to TzTypesSettings.ServerPort when the string has no colon.
        /// </summary>
        private int serverPort = TzTypesSettings.ServerPort; // Server portnumber
        private string loginName = String.Empty; // Login name
        private string password = String.Empty; // Password
        private byte[] rsaPassword = new byte[]{}; // RSA-encoded password
        private List<Guid> interruptCommands = new List<Guid>();
        private List<ManualResetEvent> waitQueries = new List<ManualResetEvent>();
        /// <summary>
        /// GUID of the most recently sent query, written by SendQuery before the send is attempted;
        /// AbortCore reuses it for the abort query, and ReadQuery stamps it onto replies that
        /// arrive without a GUID.
        /// </summary>
        private Guid sendQueryGuid = Guid.Empty;
        /// <summary>
        /// Maps a command GUID to its TzQueryData waiter; ReadQuery looks replies up here under
        /// SyncRoot and hands each one over by storing the query and setting the entry's two
        /// events.
        /// </summary>
        private Hashtable dataQueries = new Hashtable();

        /// <summary>
        /// Backing delegates for the public events below; each event's add and remove accessors
        /// change exactly one of these fields.
        /// </summary>
        private QueryEventHandler onSaveDataView, onDeleteDataView, onSystemMessage, onSystemSarUpdated, onSystemLicenseUpdated, onSystemGlobalClientsUpdated,
            onImporterStarted, onImporterProcessing, onImporterStoped, onSaveTemplate, onDeleteTemplate, onGetTemplate;

        // События, сообщения о которых поступили с сервера
        public event QueryEventHandler OnSaveDataView
        {
            // Synchronized makes the accessor hold the lock on this instance, so concurrent
            // subscribe and unsubscribe calls cannot lose a handler while the delegate is being
            // combined or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onSaveDataView += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onSaveDataView -= value; }
        }

        public event QueryEventHandler OnDeleteDataView
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onDeleteDataView += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onDeleteDataView -= value; }
        }

        public event QueryEventHandler OnSystemMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onSystemMessage += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onSystemMessage -= value; }
        }

        public event QueryEventHandler OnSystemSarUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onSystemSarUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onSystemSarUpdated -= value; }
        }

        public event QueryEventHandler OnSystemLicenseUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onSystemLicenseUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onSystemLicenseUpdated -= value; }
        }

        public event QueryEventHandler OnSystemGlobalClientsUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onSystemGlobalClientsUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onSystemGlobalClientsUpdated -= value; }
        }

        public event QueryEventHandler OnImporterStarted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onImporterStarted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onImporterStarted -= value; }
        }

        public event QueryEventHandler OnImporterProcessing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onImporterProcessing += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onImporterProcessing -= value; }
        }

        public event QueryEventHandler OnImporterStoped
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onImporterStoped += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onImporterStoped -= value; }
        }

        public event QueryEventHandler OnSaveTemplate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onSaveTemplate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onSaveTemplate -= value; }
        }

        public event QueryEventHandler OnDeleteTemplate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onDeleteTemplate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onDeleteTemplate -= value; }
        }

        public event QueryEventHandler OnGetTemplate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onGetTemplate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onGetTemplate -= value; }
        }

        /// <summary>
        /// Set by the bool constructor before Init runs; when false, Init does not start the
        /// embedded server whatever the settings say.
        /// </summary>
        private bool isStandaloneAllow = true;
        /// <summary>
        /// Field initializers run before any constructor body, so CheckServerPossibility runs, and
        /// may close an existing TzServer.Instance, every time a manager is created.
        /// </summary>
        private bool withServerPossibility = CheckServerPossibility();
        private bool useWaitCursor = true;
        /// <summary>
        /// Read by SysProgress before each system message: when true, Application.DoEvents is
        /// called on the system thread first.
        /// </summary>
        private bool useAppDoEvents = true;
        private bool autoSetContraAccount = true;
        /// <summary>
        /// The three error texts start empty and are exposed through the getter-only ErrorCaption,
        /// ErrorMessage and ErrorDescription properties.
        /// </summary>
        private string errorCaption = String.Empty;
        private string errorMessage = String.Empty;
        private string errorDescription = String.Empty;
        /// <summary>
        /// Filled by Init with instances of exported plugin-folder types that implement
        /// IClientPlugin, and emptied by Done after calling each plugin's Done.
        /// </summary>
        private List<IClientPlugin> plugins = new List<IClientPlugin>();
        #endregion

        #region Server possibility
        /// <summary>
        /// Проверка возможности запуска локального сервера
        /// </summary>
        private static bool CheckServerPossibility()
        {
            // Only FileNotFoundException is caught; any other exception escapes and, since this
            // runs from a field initializer, makes the constructor throw.
            try
            {
                // TzServer is referenced only inside CheckServerPossibilityCore, so a missing
                // assembly for it surfaces as FileNotFoundException at this call inside the try,
                // where it becomes a false result.
                CheckServerPossibilityCore();
                // A mutex already existing under this name makes the result false, even after the
                // server instance above was closed.
                if (TzUtils.ExistMutex("OBBENIX Server Mutex"))
                {
                    return false;
                }
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the TzServer singleton if one exists, so constructing a manager shuts down a
        /// server instance already present in this process.
        /// </summary>
        private static void CheckServerPossibilityCore()
        {
            if (TzServer.Instance != null)
            {
                TzServer.Instance.Close();
            }
        }
        #endregion

        #region Properties
        #region Settings
        /// <summary>
        /// Delay of client calls (0..1000 ms)
        /// </summary>
        public static int Delay 
        {
            get
            {
                return delay;
            }
            set
            {
                // Only 1 to 999 inclusive are stored; 0, 1000, negatives and larger values are
                // silently ignored and the previous delay is kept. The value is static, so every
                // manager shares it.
                if (value > 0 && value < 1000)
                {
                    delay = value;
                }
            }
        }

        /// <summary>
        /// Last OBBENIX command
        /// </summary>
        public TzCommand Cmd 
        {
            get
            {
                // Holds the command of the last query passed to SendQuery, including abort queries
                // built by AbortCore.
                return cmd;
            }
        }

        /// <summary>
        /// Client is logined on server by LoginOn call
        /// </summary>
        public bool IsLogined
        {
            get
            {
                // Connect and Disconnect both reset this to false before doing anything else with
                // the connection.
                return isLogined;
            }
        }

        /// <summary>
        /// OBBENIX server is running
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return isServerRunning;
            }
        }

        /// <summary>
        /// Client is connected to OBBENIX server
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Set by Connect after the socket or local connection is made, cleared by
                // Disconnect and by OnExceptionCatched on a socket error; RecieveProgress stops
                // looping once it is false.
                return isConnected;
            }
        }

        /// <summary>
        /// OBBENIX server is running on localhost
        /// </summary>
        public bool IsLocal
        {
            get
            {
                // Reflects the last Connect call, which treats the host as local only when the
                // embedded server was started.
                return isLocal;
            }
        }

        public bool IsCrypted 
        {
            get
            {
                return isCrypted;
            }
        }

        public bool IsSSO
        {
            get
            {
                return isSSO;
            }
            set
            {
                isSSO = value;
            }
        }

        public bool IsSysLogin
        {
            get
            {
                return isSysLogin;
            }
            set
            {
                isSysLogin = value;
            }
        }

        public bool IsDropUser
        {
            get
            {
                return isDropUser;
            }
            set
            {
                this.isDropUser = value;
            }
        }

        /// <summary>
        /// Use wait cursor
        /// </summary>
        public bool UseWaitCursor
        {
            get
            {
                return this.useWaitCursor;
            }
            set
            {
                this.useWaitCursor = value;
            }
        }

        /// <summary>
        /// Use application doEvents
        /// </summary>
        public bool UseAppDoEvents
        {
            get
            {
                return this.useAppDoEvents;
            }
            set
            {
                // Takes effect on the next system message SysProgress handles, because the flag is
                // read per message.
                this.useAppDoEvents = value;
            }
        }

        /// <summary>
        /// Auto setting of contra account
        /// using party's account or bank account
        /// </summary>
        public bool AutoSetContraAccount
        {
            get
            {
                return this.autoSetContraAccount;
            }
            set
            {
                this.autoSetContraAccount = value;
            }
        }

        /// <summary>
        /// Allow login to server with other version
        /// </summary>
        public bool AllowNonCompatibleLogin
        {
            get
            {
                return this.allowNonCompatibleLogin;
            }
            set
            {
                this.allowNonCompatibleLogin = value;
            }
        }

        /// <summary>
        /// Compatible result
        /// </summary>
        public int CompatibleResult
        {
            get
            {
                return this.compatibleResult;
            }
            set
            {
                this.compatibleResult = value;
            }
        }

        /// <summary>
        /// OBBENIX server ip
        /// </summary>
        public string ServerIP
        {
            get
            {
                // Host part parsed by the last Connect call, or the settings default before any
                // connect.
                return this.serverIP;
            }
        }

        /// <summary>
        /// OBBENIX server port
        /// </summary>
        public int ServerPort
        {
            get
            {
                // Port chosen by the last Connect call; see the serverPort field for when an
                // earlier port is kept.
                return this.serverPort;
            }
        }

        /// <summary>
        /// OBBENIX login name
        /// </summary>
        public string LoginName
        {
            get
            {
                return this.loginName;
            }
        }

        /// <summary>
        /// OBBENIX login password
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }
        }
        #endregion

        #region Locker
        /// <summary>
        /// Command sending locker
        /// </summary>
        public TzEventLocker SendLocker
        {
            get
            {
                // Init creates this locker and attaches SendLocker_OnLock and SendLocker_OnUnlock
                // to it; Done calls Reset on it during teardown.
                return this.sendLocker;
            }
        }

        /// <summary>
        /// User locker
        /// </summary>
        public TzEventLocker UserLocker
        {
            get
            {
                // Created by Init with no handlers attached.
                return this.userLocker;
            }
        }
        #endregion

        public TzCommandError CmdError 
        {
            get
            {
                return cmdError;
            }
            set
            { 
                cmdError = value;
            }
        }

        /// <summary>
        /// Plugins
        /// </summary>
        public List<IClientPlugin> Plugins
        {
            get
            {
                // Returns the live list, so changes made through it are seen by Done's shutdown
                // loop.
                return plugins;
            }
        }

        #region ERROR PROPERTIES
        /// <summary>
        /// Error caption for exception
        /// </summary>
        public string ErrorCaption
        {
            get
            {
                return this.errorCaption;
            }
        }

        /// <summary>
        /// Error message for exception
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
        }

        /// <summary>
        /// Error description for exception
        /// </summary>
        public string ErrorDescription
        {
            get
            {
                return this.errorDescription;
            }
        }
        #endregion

        /// <summary>
        /// Disconnect Event was called by PelvaTor
        /// </summary>
        public bool IsDisconnectRequired
        {
            get
            {
                // Set by OnDisconnectRequired before the DisconnectRequired event is raised, and
                // cleared at the start of Disconnect.
                return this.isDisconnectRequired;
            }
        }

        #region PelvaTor DATA

        /// <summary>
        /// Clients
        /// </summary>
        public List<ClientRow> Clients
        {
            get 
            {
                // Each data property returns the stored list itself, not a copy, so callers share
                // and can modify the instance the manager keeps.
                return this.clientList;
            }
        }

        /// <summary>
        /// Accounts
        /// </summary>
        public List<AccountRow> Accounts
        {
            get
            {
                return this.accountList;
            }
        }

        /// <summary>
        /// Cost centres
        /// </summary>
        public List<CostCenterRow> CostCenters
        {
            get
            {
                return this.costCenterList;
            }
        }

        /// <summary>
        /// Currencies
        /// </summary>
        public List<CurrencyRow> Currencies
        {
            get
            {
                return this.currencyList;
            }
        }

        /// <summary>
        /// Countries
        /// </summary>
        public List<CountryRow> Countries
        {
            get
            {
                return this.countryList;
            }
        }

        /// <summary>
        /// Languages
        /// </summary>
        public List<LanguageRow> Languages
        {
            get
            {
                return this.languageList;
            }
        }

        /// <summary>
        /// Banks
        /// </summary>
        public List<BankRow> Banks
        {
            get
            {
                return this.bankList;
            }
        }

        /// <summary>
        /// Bank accounts
        /// </summary>
        public List<BankAccountRow> BankAccounts
        {
            get
            {
                return this.bankAccountList;
            }
        }

        /// <summary>
        /// Number ranges
        /// </summary>
        public List<NumRangeRow> NumRanges
        {
            get
            {
                return this.numRangeList;
            }
        }

        /// <summary>
        /// Payment terms
        /// </summary>
        public List<PayTermRow> PayTerms
        {
            get
            {
                return this.payTermList;
            }
        }

        /// <summary>
        /// Payment types
        /// </summary>
        public List<PayTypeRow> PayTypes
        {
            get
            {
                return this.payTypeList;
            }
        }

        /// <summary>
        /// VAT codes
        /// </summary>
        public List<VATRow> VATCodes
        {
            get
            {
                return this.vatList;
            }
        }

        /// <summary>
        /// Parties
        /// </summary>
        public List<PartyRow> Parties
        {
            get
            {
                return this.partyList;
            }
        }

        /// <summary>
        /// Transactions
        /// </summary>
        public List<TransactionRow> Transactions
        {
            get
            {
                return this.transactionList;
            }
        }

        /// <summary>
        /// Invoices
        /// </summary>
        public List<InvoiceRow> Invoices
        {
            get
            {
                return this.invoiceList;
            }
        }

        /// <summary>
        /// Client modul
        /// </summary>
        public ClientRow Client
        {
            get
            {
                // Module rows start as new instances, so they are not null right after
                // construction.
                return this.client;
            }
        }

        /// <summary>
        /// FiscalYear modul
        /// </summary>
        public FiscalYearRow FiscalYear
        {
            get
            {
                return this.fiscalYear;
            }
        }

        /// <summary>
        /// VATPeriod modul
        /// </summary>
        public VATPeriodRow VatPeriod
        {
            get
            {
                return this.vatPeriod;
            }
        }
        #endregion
        #endregion

        #region Dictionaries
        /// <summary>
        /// String-keyed lookup tables created empty with the manager, one each for the eleven
        /// reference lists from accounts to payment terms.
        /// </summary>
        Dictionary<string, AccountRow> hashAccounts = new Dictionary<string, AccountRow>();
        Dictionary<string, CostCenterRow> hashCostCenters = new Dictionary<string, CostCenterRow>();
        Dictionary<string, CurrencyRow> hashCurrencies = new Dictionary<string, CurrencyRow>();
        Dictionary<string, CountryRow> hashCountries = new Dictionary<string, CountryRow>();
        Dictionary<string, LanguageRow> hashLanguages = new Dictionary<string, LanguageRow>();
        Dictionary<string, BankRow> hashBanks = new Dictionary<string, BankRow>();
        Dictionary<string, BankAccountRow> hashBankAccounts = new Dictionary<string, BankAccountRow>();
        Dictionary<string, NumRangeRow> hashNumRanges = new Dictionary<string, NumRangeRow>();
        Dictionary<string, VATRow> hashVATs = new Dictionary<string, VATRow>();
        Dictionary<string, PayTypeRow> hashPayTypes = new Dictionary<string, PayTypeRow>();
        Dictionary<string, PayTermRow> hashPayTerms = new Dictionary<string, PayTermRow>();
        #endregion

        #region Data Lists
        // Data lists
        List<ClientRow> clientList = new List<ClientRow>();
        List<AccountRow> accountList = new List<AccountRow>();
        List<CostCenterRow> costCenterList = new List<CostCenterRow>();
        List<CurrencyRow> currencyList = new List<CurrencyRow>();
        List<CountryRow> countryList = new List<CountryRow>();
        List<LanguageRow> languageList = new List<LanguageRow>();
        List<BankRow> bankList = new List<BankRow>();
        List<BankAccountRow> bankAccountList = new List<BankAccountRow>();
        List<NumRangeRow> numRangeList = new List<NumRangeRow>();
        List<VATRow> vatList = new List<VATRow>();
        List<PayTypeRow> payTypeList = new List<PayTypeRow>();
        List<PayTermRow> payTermList = new List<PayTermRow>();
        List<PartyRow> partyList = new List<PartyRow>();
        List<TransactionRow> transactionList = new List<TransactionRow>();
        List<InvoiceRow> invoiceList = new List<InvoiceRow>();

        // Modules
        ClientRow client = new ClientRow();
        FiscalYearRow fiscalYear = new FiscalYearRow();
        VATPeriodRow vatPeriod = new VATPeriodRow();
        #endregion

        #region Construction and destruction
        /// <summary>
        /// Конструктор
        /// </summary>
        public TzClientManager()
        {            
            // Init does all setup; this constructor leaves isStandaloneAllow at its default of
            // true.
            Init();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="isStandaloneAllow">Разрешить автономную сборку</param>
        public TzClientManager(bool isStandaloneAllow)
        {
            // Must be assigned before Init, which reads it to decide whether to start the embedded
            // server.
            this.isStandaloneAllow = isStandaloneAllow;
            Init();
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void Init()
        {
            // стиль форм
            Application.EnableVisualStyles();

            // Применение фильтра сообщений
            Application.AddMessageFilter(this);
            // Loads the configured language only when none is current, so a language already
            // loaded is kept.
            if (TzLocalization.Instance.CurrentLanguage == null)
            {
                TzLocalization.Load(TzTypesSettings.Language);                
            }

            // Блокировка событий на отправку запроса к серверу
            sendLocker = new TzEventLocker();
            // Handlers are attached right after the locker is created, so every lock and unlock
            // from the first command on reaches them.
            sendLocker.OnLock += new EventHandler(SendLocker_OnLock);
            sendLocker.OnUnlock += new EventHandler(SendLocker_OnUnlock);
            userLocker = new TzEventLocker();

            // Запрет на передачу всех событий формам
            blockedMessages = new ArrayList();
            // The int codes from messages are boxed into the blocked list; the allowed handle and
            // form lists below start empty.
            blockedMessages.AddRange(messages);

            // Список разрешенных контролов для передачи событий
            allowedHandleList = new ArrayList();
            allowedFormList = new ArrayList();

            // Инициализация процесса for System Events
            systemQueue = new Queue<TzQuery>();            
            // Auto-reset and initially unsignaled: SysProgress blocks on it until ReadQuery queues
            // a system message or Done wakes it for shutdown.
            waitSysThread = new AutoResetEvent(false);
            // Created signaled; SysProgress sets it when it starts and again from its finally
            // block, and Done waits up to one second on it before aborting the thread.
            syncSysThread = new AutoResetEvent(true);
            // Must be true before the thread starts, otherwise SysProgress would skip its loop and
            // exit at once.
            isSysProcessing = true;
            // Поток становится
            // STA-потоком, из-за чего могут возникать отказы
            // в работе ActiveX-контролов. Причина не установлена
            sysThread = new Thread(new ThreadStart(SysProgress));
            // A background thread, so it alone does not keep the process running.
            sysThread.IsBackground = true;
            sysThread.SetApartmentState(ApartmentState.STA);
            sysThread.Start();
            // синхронизация с sysThread (чтобы был готов waitSysThread.Set)
            if (syncSysThread != null)
            {
                syncSysThread.WaitOne();
                syncSysThread.Reset();
            }

            // The embedded server starts only when the constructor allowed it, settings ask for
            // standalone mode and CheckServerPossibility succeeded; withServer then lets Connect
            // treat localhost as local and makes Done call ServerDone.
            if (isStandaloneAllow && TzTypesSettings.Standalone && withServerPossibility)
            {
                ServerInit();
                withServer = true;
            }

            // Plugins load last, after the lockers and the system thread exist, because each
            // plugin's Init receives this fully set-up manager.
            if (Directory.Exists(TzTypesSettings.PluginsPath))
            {
                try
                {
                    String path = TzTypesSettings.PluginsPath;
                    // Only .dll files directly in the folder are tried; subfolders are not
                    // searched.
                    String[] files = Directory.GetFiles(path, "*.dll");
                    foreach (String file in files)
                    {
                        try
                        {
                            // A file that cannot be loaded as an assembly or cannot list its
                            // exported types throws, is skipped by the outer catch, and the next
                            // file is tried.
                            Assembly assembly = Assembly.LoadFile(file);
                            Type[] types = assembly.GetExportedTypes();
                            foreach (Type type in types)
                            {
                                try
                                {
                                    // Each type is created by name through its public
                                    // parameterless constructor; a type that cannot be built this
                                    // way throws into the inner catch, so one bad type does not
                                    // stop the others in the same file.
                                    Object obj = assembly.CreateInstance(type.ToString());
                                    if (obj is IClientPlugin)
                                    {
                                        IClientPlugin plugin = (IClientPlugin)obj;
                                        // Init is called before the plugin is added, so a plugin
                                        // whose Init throws never reaches the list and will not
                                        // get Done.
                                        plugin.Init(this);
                                        plugins.Add(plugin);
                                    }
                                }
                                catch
                                {
                                    // если файл не инициализируется во время получения списка классов,
                                    // то скорее всего это и есть библиотека плагинов
                                }
                            }
                        }
                        catch
                        {
                            // если один файл кривой, то имеет смысл пропустить и просто продолжить
                        }
                    }
                }
                catch
                {
                    // если директории не существует
                }
            }
        }

        /// <summary>
        /// Удаление
        /// </summary>
        private void Done()
        {

            // The embedded server is stopped first, and only if Init started it.
            if (withServer)
            {
                ServerDone();
            }

            // Cleared before waking the system thread below, so when waitSysThread fires
            // SysProgress finds the flag false and leaves its loop.
            isSysProcessing = false;
            // Разъединение
            if (tcpClient != null)
            {
                // The client is closed before the wait below so a read blocked on the socket is
                // interrupted and RecieveProgress can reach its finally block, which signals
                // receiveThreadSync.
                tcpClient.Close();
                // перед закрытием обязательно убедиться, что поток закончил работу с сокетом,
                // иначе может произойти SocketException #10038
                if (receiveThreadSync != null)
                {
                    receiveThreadSync.WaitOne(1000, true);
                }
                // Abort and Join are skipped when Done runs on the receive thread itself, since
                // joining the current thread would never return.
                if (receiveThread != null && receiveThread != Thread.CurrentThread)
                {
                    if (receiveThread.IsAlive)
                    {
                        // RecieveProgress catches ThreadAbortException, calls ResetAbort and
                        // leaves its loop, so Join returns once its finally block has run.
                        receiveThread.Abort();
                        receiveThread.Join();
                    }                    
                    receiveThread = null;
                }
                if (receiveThreadSync != null)
                {
                    receiveThreadSync.Set();
                    receiveThreadSync.Close();
                    receiveThreadSync  = null;
                }
                tcpClient = null;
            }

            // Set wakes SysProgress even when the queue is empty; with isSysProcessing already
            // false it finishes any queued messages, exits and signals syncSysThread from its
            // finally block.
            if (waitSysThread != null)
            {
                waitSysThread.Set();
                // по идее, тут не нужно ничего после syncSysThread.WaitOne() делать,
                // так как абортить поток мы все равно будем, только ждать дольше можно... :(
                if (syncSysThread != null)
                {
                    syncSysThread.WaitOne(1000, true);
                }
                // As with the receive thread, the system thread is aborted and joined only from
                // another thread and only if it outlived the one-second wait.
                if (sysThread != null && sysThread != Thread.CurrentThread)
                {
                    if (sysThread.IsAlive)
                    {
                        sysThread.Abort();
                        sysThread.Join();
                    }                    
                    sysThread = null;
                }
                if (syncSysThread != null)
                {
                    syncSysThread.Close();
                    syncSysThread = null;
                }
                waitSysThread.Close();
                waitSysThread = null;
            }

            // Plugins get Done only after the receive and system threads have been waited for or
            // aborted above.
            foreach (IClientPlugin plugin in plugins)
            {
                plugin.Done();
            }
            plugins.Clear();

            // The message filter is removed last, so input filtering stays in place until the end
            // of teardown.
            SendLocker.Reset();

            // Удаление фильтра сообщений
            Application.RemoveMessageFilter(this);
        }
        #endregion

        #region Commands

        private void AbortCore()
        {
            // Set first, whether the abort then goes to the local server or over TCP.
            isAbortProcessing = true;

            if (isLocal)
            {
                ServerAbortCore();
            }
            else
            {
                // The abort query reuses the last command and sendQueryGuid, so SendQuery rewrites
                // cmd and sendQueryGuid with the same values they already hold.
                TzQuery sendQuery = new TzQuery(this, this.Cmd);
                sendQuery.CmdGUID = this.sendQueryGuid;
                sendQuery.Abort();
                // A send failure is reported through OnExceptionCatched; the false result is not
                // checked here.
                this.SendQuery(sendQuery);
            }
        }

        #region Process and Events
        /// <summary>
        /// Чтение запроса
        /// </summary>
        /// <param name="query"></param>
        private void ReadQuery(TzQuery query)
        {
            // Обработка запроса
            switch (query.QueryType)
            {
                // Data replies wake the thread waiting for them; they are not raised as events.
                case TzQueryType.Data:
                    if (dataQueries != null)
                    {
                        // Lookup and hand-off happen under the table's SyncRoot, so they do not
                        // interleave with other code locking the same object while adding or
                        // removing entries.
                        lock (dataQueries.SyncRoot)
                        {
                            Guid cmdGUID = query.CmdGUID;
                            // A reply with an empty GUID cannot be matched to a command. It is
                            // marked FAULT and handed to every waiting data query,
                            // so each waiter wakes with an error instead of blocking for a reply
                            // that will never arrive.
                            if (cmdGUID == Guid.Empty)
                            {
                                // запрос не привязан к GUID-ключу (за исключением sendQueryGuid)
                                // - пытаемся получить данные запроса (если есть)
                                query.CmdGUID = sendQueryGuid;
                                query.Result = TzCommandError.FAULT;
                                // The entry for the last sent command gets the original reply
                                // first; the loop below reaches that entry again and replaces it
                                // with a clone. Example: waiters A and B pending and B sent last,
                                // so both end up holding FAULT clones whose CmdGUID is B.
                                TzQueryData dataQry = (TzQueryData)dataQueries[sendQueryGuid];
                                if (dataQry != null)
                                {
                                    dataQry.query = query;
                                    // Both events are signaled, so a waiter blocked on either
                                    // waitRecieveEvent or waitEvent wakes.
                                    dataQry.waitRecieveEvent.Set();
                                    dataQry.waitEvent.Set();
                                }
                                foreach (TzQueryData data in dataQueries.Values)
                                {
                                    if (data != null)
                                    {
                                        data.query = (TzQuery)query.Clone();
                                        data.waitRecieveEvent.Set();
                                        data.waitEvent.Set();
                                    }
                                }
                            }
                            else
                            {
                                TzQueryData dataQuery = (TzQueryData)dataQueries[cmdGUID];
                                if (dataQuery == null)
                                {
                                    // No waiter is registered under this GUID, so the reply is
                                    // disposed here and dropped.
                                    query.Dispose();
                                    query = null;
                                }
                                else
                                {
                                    dataQuery.query = query;
                                    dataQuery.waitRecieveEvent.Set();
                                    dataQuery.waitEvent.Set();
                                }
                            }
                        }
                    } 
                    break;
                case TzQueryType.System:
                    if (systemQueue != null)
                    {
                        // The queue is locked only for the enqueue; several sets of waitSysThread
                        // before SysProgress wakes collapse into one wake-up, which is why
                        // SysProgress drains the whole queue each time.
                        lock (systemQueue)
                        {
                            systemQueue.Enqueue(query);
                        }
                        waitSysThread.Set();
                    }                
                    // Query types other than Data and System fall through the switch and are
                    // neither handled nor disposed.
                    break;
            }
        }

        /// <summary>
        /// Отправка запроса
        /// </summary>
        /// <param name="query">текст запроса</param>
        /// <returns>завершено/не завершено</returns>
        private bool SendQuery(TzQuery query)
        {
            try
            {
                // Both are recorded before the send, so they describe this query even if the send
                // then throws.
                cmd = query.Cmd;
                sendQueryGuid = query.CmdGUID;
                if (isLocal)
                {
                    ServerSendQuery(query);
                }
                else
                {
                        // Sends on the raw socket of tcpClient; if no client exists, the resulting
                        // exception is caught below and the method returns false.
                        query.Send(tcpClient.Client);
                }
            }
            catch (Exception ex)
            {
                // For a socket error other than 10004 this also marks the client disconnected and
                // requests a disconnect.
                OnExceptionCatched(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loop method for recieve
        /// </summary>
        private void RecieveProgress()
        {
            try
            {
                if (receiveThreadSync != null)
                {
                    // Signaled first so Connect, which waits on this event after starting the
                    // thread, can continue.
                    receiveThreadSync.Set();
                }
                // The loop ends when the client is closed or nulled, or when isConnected is
                // cleared by Disconnect or OnExceptionCatched.
                while ((tcpClient != null) && (tcpClient.Client != null) && (tcpClient.Connected) && isConnected)
                {
                    try
                    {
                        TzQuery query = new TzQuery();
                        Boolean bCorrectRead = false;
                        try
                        {
                            // A false result means no query was read; that path requests a
                            // disconnect if still connected and ends the loop.
                            bCorrectRead = query.Read(this.tcpClient.Client);
                        }
                        catch (ThreadAbortException)
                        {
                            // Abort requests are rethrown untouched so the outer catch can reset
                            // them and end the loop.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            // A read that throws is turned into a reply with an empty GUID and
                            // FAULT. ReadQuery then wakes all pending data queries
                            // rather than leaving them waiting.
                            bCorrectRead = true;
                            query.CmdGUID = Guid.Empty;
                            query.Result = TzCommandError.FAULT;
                            // For a socket error other than 10004 this also clears isConnected.
                            // Example: the server drops the connection, Read throws, ReadQuery
                            // wakes every waiter with FAULT, and the loop test then fails and the
                            // thread ends.
                            this.OnExceptionCatched(ex);
                        }
                        if (bCorrectRead)
                        {
                            this.ReadQuery(query);
                        }
                        else
                        {
                            // Skipped after Disconnect has already cleared isConnected, so closing
                            // the socket from Disconnect does not request a second disconnect.
                            if (isConnected)
                            {
                                this.OnDisconnectRequired();
                            }
                            break;
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        // ResetAbort cancels the pending abort, so the thread leaves through the
                        // finally block instead of the exception being raised again at the end of
                        // the catch.
                        Thread.ResetAbort();
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Errors outside Read, such as from ReadQuery, are reported and the loop
                        // goes on reading.
                        this.OnExceptionCatched(ex);
                    }
                }
            }
            finally
            {
                if (receiveThreadSync != null)
                {
                    // Signaled on every exit path, which releases Disconnect and Done while they
                    // wait up to one second on it.
                    receiveThreadSync.Set();
                }
            }
        }

        /// <summary>
        /// Loop method for system events
        /// </summary>
        private void SysProgress()
        {
            try
            {
                if (syncSysThread != null)
                {
                    // Signals that the thread has started running its loop.
                    syncSysThread.Set();
                }
                while (isSysProcessing)
                {
                    try
                    {
                        // Blocks until ReadQuery queues a message or Done wakes the thread;
                        // messages still queued at shutdown are processed before the loop test
                        // sees isSysProcessing false.
                        waitSysThread.WaitOne();

                        // Выборка данных из systemQueue в tmpQueue
                        List<TzQuery> tmpQueue = null;
                        // The queue is emptied into a local list under the lock, so events are
                        // raised without holding it and ReadQuery can keep enqueuing meanwhile.
                        lock (systemQueue)
                        {
                            if (systemQueue.Count > 0)
                            {
                                tmpQueue = new List<TzQuery>();
                                while (systemQueue.Count != 0)
                                {
                                    tmpQueue.Add(systemQueue.Dequeue());
                                }
                            }
                        }

                        // Отрабатываем сообщения в tmpQueue
                        if (tmpQueue != null)
                        {
                            foreach (TzQuery query in tmpQueue)
                            {
                                if (useAppDoEvents)
                                {
                                    // DoEvents runs here on the system thread before each message
                                    // when UseAppDoEvents is on.
                                    Application.DoEvents();
                                }
                                GenerateEvents(query);
                                // Each query is disposed right after its events are raised; if
                                // GenerateEvents throws, the foreach is left, so later queries in
                                // the same batch are neither raised nor disposed.
                                query.Dispose();
                            }
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        // Resetting the abort lets the thread end through its finally block, which
                        // signals syncSysThread for Done.
                        Thread.ResetAbort();
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Other errors are reported and the thread goes back to waiting for the
                        // next wake-up.
                        this.OnExceptionCatched(ex);
                    }
                }
            }
            finally
            {
                if (syncSysThread != null)
                {
                    syncSysThread.Set();
                }
            }
            // Блокированный поток завершен
        }

        private void OnDisconnectRequired()
        {
            // Set before the event is raised, so handlers already read IsDisconnectRequired as
            // true.
            isDisconnectRequired = true;
            // When GenerateEvent returns false for DisconnectRequired, the client disconnects on its own.
            if (!TzDelegateProvider.GenerateEvent(DisconnectRequired))
            {
                // This can run on the receive thread; Disconnect checks for the current thread and
                // does not wait on, abort or join itself there.
                this.Disconnect();
            }
        }

        /// <summary>
        /// Сообщение OnException
        /// </summary>
        /// <param name="ex">исключительная ситуация</param>
        private void OnExceptionCatched(Exception ex)
        {
            // Only socket errors change connection state: code 10004 is ignored entirely, any
            // other socket error is reported, clears isConnected and requests a disconnect, while
            // other exceptions are only reported.
            if (ex is SocketException)
            {
                SocketException socketException = ex as SocketException;
                if (socketException.ErrorCode != 10004) // Blocking call was cancelled
                {
                    TzDelegateProvider.GenerateEvent(OnException, ex);
                    // Cleared before the disconnect request, so RecieveProgress stops after its
                    // current iteration and its own read-failure path does not request another
                    // disconnect.
                    this.isConnected = false;
                    this.OnDisconnectRequired();
                }
            }
            else
            {
                TzDelegateProvider.GenerateEvent(OnException, ex);
            }
        }
        #endregion

        #region Connect and disconnect
        /// <summary>
        /// Соединение
        /// </summary>
        /// <param name="ip">ip-адрес сервера</param>
        /// <param name="message">Сообщение об ошибке</param>
        /// <returns>Connected или not</returns>
        public bool Connect(string ip, out string message)
        {
            // Trim runs before the try, so a null ip throws to the caller instead of returning
            // false with a message.
            ip = ip.Trim();
            // The first colon splits host and port. Examples: "srv:5000" gives host srv and port
            // 5000; "srv:abc" keeps the whole string as host; "::1" splits at index 0, ":1" fails
            // to parse, so the host is "::1".
            if (ip.Contains(":"))
            {
                int ind = ip.IndexOf(':');
                int port;
                if (int.TryParse(ip.Substring(ind + 1), out port))
                {
                    this.serverIP = ip.Substring(0, ind);
                    this.serverPort = port;
                }
                else
                {
                    // An unparsable port leaves serverPort at whatever the last call or the
                    // settings set.
                    this.serverIP = ip;
                }
            }
            else
            {
                this.serverIP = ip;
                // Without a colon the port returns to the settings default, so a port given to an
                // earlier Connect does not carry over.
                this.serverPort = TzTypesSettings.ServerPort;
            }

            message = String.Empty;
            // Both flags drop before connecting, so a failed attempt leaves the manager
            // disconnected and not logged in.
            this.isConnected = false;
            this.isLogined = false;

            if (withServer)
            {
                this.isLocal = (this.serverIP.ToLower() == "localhost" || this.serverIP == "127.0.0.1");
            }
            else
            {
                this.isLocal = false;
            }

            try
            {
                if (isLocal)
                {
                    this.isConnected = ServerConnectLocal(out message);
                }
                else
                {
                    // The TcpClient constructor resolves the host and connects synchronously;
                    // resolution or connection failures throw and become the message and a false
                    // result in the catch below.
                    tcpClient = new TcpClient(serverIP, serverPort);
                    this.isConnected = true;
                    // Allowed control handles are emptied on every remote connect; the allowed
                    // form list is left as it is.
                    allowedHandleList.Clear();
                    // Created unsignaled so the WaitOne below blocks until RecieveProgress has
                    // started and set it.
                    receiveThreadSync = new AutoResetEvent(false);
                    // Поток становится
                    // STA-потоком, из-за чего могут возникать отказы
                    // в работе ActiveX-контролов. Причина не установлена
                    receiveThread = new Thread(new ThreadStart(RecieveProgress));
                    receiveThread.IsBackground = true;
                    receiveThread.SetApartmentState(ApartmentState.STA);
                    receiveThread.Start();
                    // синхронизация с receiveThread (чтобы был готов UnlockDataLocker)
                    if (receiveThreadSync != null)
                    {
                        // The event is left unsignaled after the wait, so Disconnect and Done
                        // later wait for the Set made when the thread ends.
                        receiveThreadSync.WaitOne();
                        receiveThreadSync.Reset();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure isConnected stays false and OnServerConnected is not called.
                message = ex.Message;
                return false;
            }
            if (this.IsConnected)
            {
                // Called only after a successful local or remote connect, and for a remote one
                // only once the receive thread is running.
                this.OnServerConnected();
            }
            return isConnected;
        }

        /// <summary>
        /// Разъединение
        /// </summary>
        public void Disconnect()
        {
            // Flags are cleared before the socket is closed, so RecieveProgress sees isConnected
            // false and does not call OnDisconnectRequired for the read that the close interrupts.
            isDisconnectRequired = false;
            isConnected = false;
            isLogined = false;

            if (isLocal)
            {
                ServerDisconnectLocal();
            }
            else
            {
            if (this.tcpClient != null)
            {
                tcpClient.Close();
                // перед закрытием обязательно убедиться, что поток закончил работу с сокетом,
                // иначе может произойти SocketException #10038
                if (receiveThreadSync != null && receiveThread != Thread.CurrentThread)
                {
                    // Skipped when Disconnect runs on the receive thread itself, for example
                    // through OnDisconnectRequired, as are the Abort and Join below.
                    receiveThreadSync.WaitOne(1000, true);
                }
                if ((receiveThread != null) && receiveThread != Thread.CurrentThread && receiveThread.IsAlive)
                {
                    receiveThread.Abort();
                    receiveThread.Join();                    
                }
                if (receiveThreadSync != null)
                {
                    receiveThreadSync.Set();
                    receiveThreadSync.Close();
                    receiveThreadSync  = null;
                }
                tcpClient = null;
            }
            }
            // Called on every Disconnect, even when no connection existed.
            OnServerDisconnected();
        }
        #endregion

        /// <summary>
        /// Сброс прав доступа к формам
        /// </summary>
        public void ClearAllowHandles()
        {
            // Only control handles are cleared; forms allowed for closing stay in allowedFormList.
            allowedHandleList.Clear();
        }

        /// <summary>
        /// Установка прав доступа к форме
        /// </summary>
        /// <param name="form">форма</param>
        public void AllowHandle(Form form)
        {
            // Allows the form's controls but does not add the form itself to the closable list.
            AllowHandle(form, false);
        }

        /// <summary>
        /// Установка прав доступа к форме
        /// </summary>
        /// <param name="form">форма</param>
        /// <param name="allowClose">разрешить закрытие</param>
        public void AllowHandle(Form form, bool allowClose)
        {
            // The form handle goes into allowedFormList only when closing is allowed; the controls
            // are added either way, and the form's own handle is never added to allowedHandleList
            // here.
            if (allowClose)
            {
                IntPtr formHandle = IntPtr.Zero;
                try
                {
                    // Reading Handle creates the window handle if it does not exist yet; failures
                    // are swallowed and the controls are still processed.
                    formHandle = form.Handle;
                    if (!allowedFormList.Contains(formHandle))
                    {
                        allowedFormList.Add(formHandle);
                    }
                }
                catch (Exception) { }
            }
            foreach (Control control in form.Controls)
            {
                AllowHandle(control);
            }
        }

        /// <summary>
        /// Установка прав доступа к контролу
        /// </summary>
        /// <param name="control">контрол</param>
        public void AllowHandle(Control control)
        {
            IntPtr handle = IntPtr.Zero;
            try
            {
                handle = control.Handle;
            }
            catch (Exception) { return; }
            // Children are visited only when the handle is new, so calling this again on an
            // already allowed container does not pick up child controls added later.
            if (!allowedHandleList.Contains(handle))
            {
                allowedHandleList.Add(handle);
                foreach (Control con in control.Controls)
                {
                    AllowHandle(con);
                }
            }
        }

        /// <summary>
        /// Отключение прав доступа к форме
        /// </summary>
        /// <param name="form">форма</param>
        public void DeniedHandle(Form form)
        {
            // The form handle is removed whatever allowClose was used when it was allowed, then
            // its controls are denied recursively.
            IntPtr formHandle = IntPtr.Zero;
            try
            {
                formHandle = form.Handle;
                if (allowedFormList.Contains(formHandle))
                {
                    allowedFormList.Remove(formHandle);
                }
            }
            catch (Exception) { }
            foreach (Control control in form.Controls)
            {
                DeniedHandle(control);
            }
        }

        /// <summary>
        /// Отключение прав доступа к контролу
        /// </summary>
        /// <param name="control">контрол</param>
        public void DeniedHandle(Control control)
        {
            IntPtr handle = IntPtr.Zero;
            try
            {
                handle = control.Handle;
            }
            catch (Exception) { return; }
            // Children are visited only when the parent was in the list, so a child allowed on its
            // own under a parent not in the list stays allowed.
            if (allowedHandleList.Contains(handle))
            {
                allowedHandleList.Remove(handle);
                foreach (Control con in control.Controls)
                {
                    DeniedHandle(con);
                }
            }
        }

        /// <summary>
        /// Проверка на предмет наличия прав доступа к форме
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public bool IsAllowedForm(Form form)
        {
            IntPtr formHandle = IntPtr.Zero;
            try
            {
                formHandle = form.Handle;
            }
            catch (Exception) { return false; }
            // Only the closable form list is consulted; control handles allowed for the form do
            // not count.
            return allowedFormList.Contains(formHandle);
        }
        #endregion

        #region Commands
        /// <summary>
        /// Запрос с сервера
        /// </summary>
        /// <param name="sendQuery">запрос</param>
        /// <returns></returns>
        public TzQuery ProcessQuery(TzQuery sendQuery)
        {
            // Reads data with events enabled and passes null as the third argument.
            return ProcessQuery(sendQuery, true, null);
        }

        /// <summary>
        /// Запрос с сервера
        /// </summary>
        /// <param name="sendQuery">запрос</param>
        /// <param name="withEvents">using events on reading data</param>
        /// <returns></returns>
        public TzQuery ProcessQuery(TzQuery sendQuery, bool withEvents)
        {
            // Same as the one-argument overload, except that the caller chooses whether events are
            // used while reading data.
            return ProcessQuery(sendQuery, withEvents, null);
        }
        #endregion
    }
}
