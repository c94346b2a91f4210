/*
 * Declares the accounting notifications of the client manager as public field-like events, grouped
 * by area: chart of accounts, budgets, parties, transactions, invoices, payments, reminders, cost
 * centers, reports and several utility requests. Each event uses one of two delegate types,
 * DataSetEventHandler or QueryEventHandler, which fixes the signature every subscribing handler
 * must have. An event holds null until the first handler is added and goes back to null when the
 * last one is removed, so any code that raises it must check for null first.
 */
using System;
using System.Windows.Forms;

using IxtaVik;

namespace PelvaTor
{
    public partial class TzClientManager : IMessageFilter, IDisposable
    {
        /// <summary>Delete item from tree</summary>
        public event DataSetEventHandler OnCOADeleteCOATreeItem;
        /// <summary>Get counter details</summary>
        public event DataSetEventHandler OnCOAGetCOACounterDetails;
        /// <summary>Set counter details</summary>
        public event DataSetEventHandler OnCOASetCOACounterDetails;
        /// <summary>Get account areas</summary>
        public event DataSetEventHandler OnCOAGetAccountAreas;
        /// <summary>Save account area</summary>
        public event DataSetEventHandler OnCOASaveAccountArea;
        /// <summary>Delete account area</summary>
        public event DataSetEventHandler OnCOADeleteAccountArea;
        /// <summary>Get account detail info</summary>
        public event DataSetEventHandler OnCOAGetAccountInfo;
        /// <summary>Get accounts</summary>
        public event DataSetEventHandler OnCOAGetAccounts;
        /// <summary>Get budgets</summary>
        public event DataSetEventHandler OnGetBudgets;
        /// <summary>
        /// Budget events share DataSetEventHandler with the chart-of-accounts events above, so one
        /// handler method with that signature can be attached to several of them.
        /// </summary>
        public event DataSetEventHandler OnSaveBudget;
        public event DataSetEventHandler OnDeleteBudget;
        public event DataSetEventHandler OnGetBudget;
        public event DataSetEventHandler OnSaveBudgetAmount;
        public event DataSetEventHandler OnDeleteBudgetAccount;
        public event DataSetEventHandler OnGetBudgetAccounts;
        public event DataSetEventHandler OnGetAccountBudgets;
        public event DataSetEventHandler OnGetBudgetProperties;
        /// <summary>
        /// Party events use QueryEventHandler instead, so their handlers need that delegate's
        /// signature. Moving an event to the other delegate type breaks every existing subscription
        /// to it.
        /// </summary>
        public event QueryEventHandler OnLoadParties;
        public event QueryEventHandler OnGetParties;
        public event QueryEventHandler OnFindParty;
        public event QueryEventHandler OnGetParty;
        public event QueryEventHandler OnSaveParty;
        public event QueryEventHandler OnDeleteParty;
        public event QueryEventHandler OnSavePartyCreditor;
        public event QueryEventHandler OnDeletePartyCreditor;
        public event QueryEventHandler OnSavePartyDebtor;
        public event QueryEventHandler OnDeletePartyDebtor;
        /// <summary>
        /// Transaction events keep QueryEventHandler, like the party events.
        /// </summary>
        public event QueryEventHandler OnGetTransactions;
        public event QueryEventHandler OnLoadTransactions;
        public event QueryEventHandler OnGetTransaction;
        public event QueryEventHandler OnFindTransaction;
        public event QueryEventHandler OnSaveTransaction;
        public event QueryEventHandler OnDeleteTransaction;
        /// <summary>
        /// OnGetInvoiceList and OnGetInvoices are separate events, so a handler attached to one is
        /// not called when the other is raised.
        /// </summary>
        public event QueryEventHandler OnLoadInvoices;
        public event QueryEventHandler OnGetInvoiceList;
        public event QueryEventHandler OnGetInvoices;
        public event QueryEventHandler OnFindInvoice;
        public event QueryEventHandler OnGetInvoice;
        public event QueryEventHandler OnSaveInvoice;
        public event QueryEventHandler OnDeleteInvoice;
        /// <summary>
        /// The first five payment events use QueryEventHandler, while OnGetPayments onward switch
        /// back to DataSetEventHandler.
        /// </summary>
        public event QueryEventHandler OnSaveManualPayment;
        public event QueryEventHandler OnDeleteManualPayment;
        public event QueryEventHandler OnSavePaymentRun;
        public event QueryEventHandler OnDeletePaymentRun;
        public event QueryEventHandler OnGetPaymentList;
        public event DataSetEventHandler OnGetPayments;
        public event DataSetEventHandler OnGetPayMethods;
        public event DataSetEventHandler OnSavePayMethods;
        public event DataSetEventHandler OnSavePaymentOrder;
        public event DataSetEventHandler OnGetReminders;
        public event DataSetEventHandler OnGetReminder;
        public event DataSetEventHandler OnSaveReminder;
        public event DataSetEventHandler OnDeleteReminder;
        /// <summary>
        /// Cost center methods and cost centers each have their own get, save and delete events.
        /// </summary>
        public event DataSetEventHandler OnGetCostCenterMethods;
        public event DataSetEventHandler OnSaveCostCenterMethod;
        public event DataSetEventHandler OnDeleteCostCenterMethod;
        public event DataSetEventHandler OnGetCostCenters;
        public event DataSetEventHandler OnSaveCostCenter;
        public event DataSetEventHandler OnDeleteCostCenter;
        public event DataSetEventHandler OnSaveReport;
        public event DataSetEventHandler OnDeleteReport;
        public event DataSetEventHandler OnGetReportSettings;
        public event DataSetEventHandler OnSetReportSettings;
        /// <summary>
        /// The lookup and parsing requests that follow still use DataSetEventHandler.
        /// </summary>
        public event DataSetEventHandler OnGetMoneyInfo;
        public event DataSetEventHandler OnParseESR;
        public event DataSetEventHandler OnGetPaymentOrder;
        public event DataSetEventHandler OnGetCityByCountryAndZIP;
        public event DataSetEventHandler OnGetImportModes;
        public event DataSetEventHandler OnSaveImportModes;
        /// <summary>
        /// Each event can have several subscribers, and raising it calls them in the order they
        /// were added. If one handler throws, the handlers after it in the list do not run.
        /// </summary>
        public event DataSetEventHandler OnDatabaseBackup;
        public event DataSetEventHandler OnDatabaseRestore;
        public event DataSetEventHandler OnGetJokers;
        public event DataSetEventHandler OnSaveJokers;
        public event DataSetEventHandler OnESRDetailGet;
        public event DataSetEventHandler OnESRDetailSave;
        /// <summary>
        /// The last event goes back to QueryEventHandler.
        /// </summary>
        public event QueryEventHandler OnGetDataView;
    }
}
