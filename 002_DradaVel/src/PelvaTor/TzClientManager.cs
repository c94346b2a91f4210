/*
 * Declares the notifications and the starting state of a client connection manager that also plugs
 * into Windows Forms message filtering through IMessageFilter and can be disposed. Callers
 * subscribe to the events for connection lifecycle, errors, data traffic, session setup,
 * localization and user administration. The fields hold the TCP connection, receive and system
 * threads with their AutoResetEvent signals, a queue of system queries, window filtering lists and
 * status flags, all starting empty, null or false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using ObbenixSLIB;
using IxtaVik;

namespace PelvaTor
{
    #region TzClientManager : management of a client connection
    [ComVisible(false),
    Guid("39D35171-34AB-45db-83DD-33E5AE91D1F5"),
    ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class TzClientManager : IMessageFilter, System.IDisposable
    {
        #region Events
        /// <summary>
        /// Lifecycle events use NullEventHandler, so subscribers learn only that the change
        /// happened and get no payload from the event itself.
        /// </summary>
        public event NullEventHandler      ServerConnected;
        public event NullEventHandler      ServerDisconnected;
        public event NullEventHandler      DisconnectRequired;
        public event NullEventHandler      ServerRestartRequired;
        /// <summary>
        /// Exceptions have their own handler type, separate from OnError, which shares
        /// QueryEventHandler with the data traffic events below.
        /// </summary>
        public event ExceptionEventHandler OnException;
        public event QueryEventHandler     OnError;
        public event QueryEventHandler     OnReadData;
        public event QueryEventHandler     OnSendData;
        public event TimeSpanEventHandler  OnWaitData;
        public event QueryEventHandler     QueryProcessed;
        public event NullEventHandler      ServerStarted;
        public event NullEventHandler      ServerStoped;
        public event NullEventHandler      ServerExited;
        /// <summary>
        /// Session setup events mix QueryEventHandler and DataSetEventHandler, so a subscriber must
        /// match the delegate type of each event.
        /// </summary>
        public event QueryEventHandler     OnGlobalLogin;
        public event QueryEventHandler     OnGlobalGetClients;
        public event DataSetEventHandler   OnGlobalSetClient;
        public event DataSetEventHandler   OnGlobalSetFiscalYear;
        public event DataSetEventHandler   OnGlobalSetVATPeriod;
        public event DataSetEventHandler   OnGlobalSaveConfig;
        /// <summary>
        /// Localization events cover trees, types, strings, groups, items and languages, and also
        /// import and export.
        /// </summary>
        public event QueryEventHandler     OnGetLocalizationTreeView;
        public event QueryEventHandler     OnWizardLocalizationTreeItem;
        public event QueryEventHandler     OnGetLocalizationTypes;
        public event QueryEventHandler     OnSaveLocalizationType;
        public event QueryEventHandler     OnDeleteLocalizationType;
        public event QueryEventHandler     OnGetLocalizationStrings;
        public event DataSetEventHandler   OnUpdateLocalizationString;
        public event QueryEventHandler     OnGetLocalizationGroup;
        public event QueryEventHandler     OnNewLocalizationGroup;
        public event QueryEventHandler     OnSaveLocalizationGroup;
        public event QueryEventHandler     OnGetLocalizationItem;
        public event QueryEventHandler     OnNewLocalizationItem;
        public event QueryEventHandler     OnSaveLocalizationItem;
        public event QueryEventHandler     OnGetLocalizationLanguages;
        public event DataSetEventHandler   OnSaveLocalizationLanguage;
        public event DataSetEventHandler   OnDeleteLocalizationLanguage;
        public event DataSetEventHandler   OnGetLocalization;
        public event DataSetEventHandler   OnSetLocalization;
        public event DataSetEventHandler   OnImportLocalization;
        public event DataSetEventHandler   OnExportLocalization;
        /// <summary>
        /// User administration events all use DataSetEventHandler.
        /// </summary>
        public event DataSetEventHandler   OnGetUsers;
        public event DataSetEventHandler   OnSaveUserAccount;
        public event DataSetEventHandler   OnChangeUserAccountPassword;
        public event DataSetEventHandler   OnDeleteUserAccount;
        public event DataSetEventHandler   OnSaveUserGroup;
        public event DataSetEventHandler   OnDeleteUserGroup;
        public event DataSetEventHandler   OnGetUserClients;
        public event DataSetEventHandler   OnSetUserClient;
        #endregion

        #region Variables
        /// <summary>
        /// Two separate TzEventLocker instances are created with the object, so neither field is
        /// null when the manager is first built.
        /// </summary>
        private TzEventLocker sendLocker = new TzEventLocker();
        private TzEventLocker userLocker = new TzEventLocker();
        private bool isCrypted = false;
        /// <summary>
        /// Queue is first in, first out, so system queries are dequeued in the order they were
        /// added.
        /// </summary>
        private Queue<TzQuery> systemQueue = new Queue<TzQuery>();
        /// <summary>
        /// These three ArrayLists store plain object, so each read needs a cast to the stored type.
        /// </summary>
        private ArrayList blockedMessages = new ArrayList();  // Redirections des messages
        private ArrayList allowedHandleList = new ArrayList(); // Handle des fenêtres, à autoriser
        private ArrayList allowedFormList = new ArrayList(); // Windows.Forms.Form, non Desktop
    	/// <summary>
    	/// The current command starts as CMD_ERROR, which means no command is pending when the manager
    	/// is created.
    	/// </summary>
    	private TzCommand cmd = TzCommand.CMD_ERROR;
        /// <summary>
        /// With no initializer, cmdError holds the default value of TzCommandError until something
        /// assigns it.
        /// </summary>
        private TzCommandError cmdError;
        /// <summary>
        /// Every status flag starts false: a new manager is not connected, not logged in, not
        /// running a server and not processing.
        /// </summary>
        private bool isConnected = false;
        private bool isLogined = false;
        private bool isServerRunning = false;
        private bool isAbortProcessing = false;
        private bool isInterruptProcessing = false;
        private bool isDropUser = false;
        private bool isSysProcessing = false;
        private bool allowNonCompatibleLogin = false;
        private bool isSSO = false;
        private bool isSysLogin = false;
        private bool withServer = false;
        private bool isDisconnectRequired = false;
        /// <summary>
        /// compatibleResult starts at 0 before any check stores a result.
        /// </summary>
        private int compatibleResult = 0;
        /// <summary>
        /// The TCP client and the receive thread start null, so they have to be assigned before
        /// use.
        /// </summary>
        private TcpClient tcpClient = null;
        private Thread receiveThread = null;
        /// <summary>
        /// An AutoResetEvent lets one waiting thread through for each Set and then resets itself,
        /// so each signal wakes at most one waiter.
        /// </summary>
        private AutoResetEvent receiveThreadSync = null;
        private Thread sysThread = null;
        private AutoResetEvent waitSysThread = null;
        private AutoResetEvent syncSysThread = null;
        /// <summary>
        /// The server and the network client references also start null.
        /// </summary>
        private TzServer server = null;
        private TzNetClient netClient = null;
        #endregion
    }
    #endregion
}
