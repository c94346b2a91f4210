/*
 * Declares the public events of the client manager, grouped into client and fiscal-year,
 * master-data and chart-of-accounts blocks, with no code that raises them. Each event takes either
 * a QueryEventHandler or a DataSetEventHandler delegate, so a subscriber must match the type of
 * the event it attaches to. Each is a field-like event, null until a handler subscribes, so
 * raising one with no subscribers needs a null check.
 */
using System;
using System.Data.OleDb;
using System.EnterpriseServices;
using System.Windows.Forms;
using IxtaVik;

namespace PelvaTor
{
	public partial class TzClientManager : System.Windows.Forms.IMessageFilter, System.IDisposable
	{
		#region Events TzClientManager

		#region Events Client functions
		/// <summary>
		/// Client and fiscal-year events mostly use QueryEventHandler; only the two export events
		/// and the default-data event use DataSetEventHandler.
		/// </summary>
		public event	QueryEventHandler OnGetClients;
		public event	QueryEventHandler OnWizardClient;
		public event	QueryEventHandler OnNewClient;
		public event	QueryEventHandler OnGetClient;
		public event	QueryEventHandler OnSaveClient;
		public event	QueryEventHandler OnDeleteClient;
		public event	QueryEventHandler OnClientImport;
		/// <summary>
		/// Export and its prepare step share DataSetEventHandler while import uses
		/// QueryEventHandler, so one handler method cannot serve both directions.
		/// </summary>
		public event	DataSetEventHandler OnClientExport;
		public event	DataSetEventHandler OnClientExportPrepare;

		public event	QueryEventHandler OnGetFiscalYears;
		public event	QueryEventHandler OnGetFiscalYear;
		public event	QueryEventHandler OnWizardFiscalYear;
		public event	QueryEventHandler OnNewFiscalYear;
		public event	QueryEventHandler OnSaveFiscalYear;
		public event	QueryEventHandler OnDeleteFiscalYear;
		/// <summary>
		/// This is the only event in this block typed as DataSetEventHandler after the fiscal-year
		/// events.
		/// </summary>
		public event	DataSetEventHandler OnSetClientDefaultData;
		#endregion Events
		#region Events MasterData functions
		/// <summary>
		/// Most master-data entities get a Get, Save and Delete triple of the same delegate type,
		/// so adding an entity means adding all three.
		/// </summary>
		public event	QueryEventHandler OnMDGetBanks;
		public event	QueryEventHandler OnMDSaveBank;
		public event	QueryEventHandler OnMDDeleteBank;
		public event	QueryEventHandler OnMDGetBankAccounts;
		public event	QueryEventHandler OnMDSaveBankAccount;
		public event	QueryEventHandler OnMDDeleteBankAccount;
		public event	QueryEventHandler OnMDGetCountries;
		public event	QueryEventHandler OnMDSaveCountry;
		public event	QueryEventHandler OnMDDeleteCountry;
		public event	QueryEventHandler OnMDGetCurrencies;
		public event	QueryEventHandler OnMDSaveCurrency;
		public event	QueryEventHandler OnMDDeleteCurrency;
		public event	QueryEventHandler OnMDGetDepreciations;
		public event	QueryEventHandler OnMDSaveDepreciation;
		public event	QueryEventHandler OnMDDeleteDepreciation;
		/// <summary>
		/// Interests, interest rates, pay terms and their details switch to DataSetEventHandler for
		/// the whole triple.
		/// </summary>
		public event	DataSetEventHandler OnMDGetInterests;
		public event	DataSetEventHandler OnMDSaveInterest;
		public event	DataSetEventHandler OnMDDeleteInterest;
		public event	DataSetEventHandler OnMDGetInterestRates;
		public event	DataSetEventHandler OnMDSaveInterestRate;
		public event	DataSetEventHandler OnMDDeleteInterestRate;
		public event	QueryEventHandler OnMDGetLanguages;
		public event	QueryEventHandler OnMDSaveLanguage;
		public event	QueryEventHandler OnMDDeleteLanguage;
		public event	QueryEventHandler OnMDGetNumRanges;
		public event	QueryEventHandler OnMDSaveNumRange;
		public event	QueryEventHandler OnMDDeleteNumRange;
		public event	QueryEventHandler OnMDGetPartners;
		public event	QueryEventHandler OnMDSavePartner;
		public event	QueryEventHandler OnMDDeletePartner;
		public event	DataSetEventHandler OnMDGetPayTerms;
		public event	DataSetEventHandler OnMDSavePayTerm;
		public event	DataSetEventHandler OnMDDeletePayTerm;
		public event	DataSetEventHandler OnMDGetPayTermDetails;
		public event	DataSetEventHandler OnMDSavePayTermDetail;
		public event	DataSetEventHandler OnMDDeletePayTermDetail;
		/// <summary>
		/// Pay types have only a Get event, with no Save or Delete counterpart.
		/// </summary>
		public event	DataSetEventHandler OnMDGetPayTypes;
		public event	QueryEventHandler OnMDGetReminderFees;
		public event	QueryEventHandler OnMDSaveReminderFee;
		public event	QueryEventHandler OnMDDeleteReminderFee;
		public event	QueryEventHandler OnMDGetVATCodes;
		public event	QueryEventHandler OnMDSaveVATCode;
		public event	QueryEventHandler OnMDDeleteVATCode;
		/// <summary>
		/// VAT periods start with a wizard event instead of a Get event, while Save and Delete keep
		/// the usual pattern.
		/// </summary>
		public event	QueryEventHandler OnMDVatPeriodWizard;
		public event	QueryEventHandler OnMDSaveVATPeriod;
		public event	QueryEventHandler OnMDDeleteVATPeriod;
		public event	QueryEventHandler OnMDGetZIPCodes;
		public event	QueryEventHandler OnMDSaveZIPCode;
		public event	QueryEventHandler OnMDDeleteZIPCode;
		#endregion Events
		#region Events COA functions

		/// <summary>
		/// Every chart-of-accounts event uses DataSetEventHandler, covering lists, views and tree
		/// items alike.
		/// </summary>
		public event	DataSetEventHandler OnCOAGetCOAList;
		public event	DataSetEventHandler OnCOASaveCOA;
		public event	DataSetEventHandler OnCOADeleteCOA;
		public event	DataSetEventHandler OnCOASaveCOAView;
		public event	DataSetEventHandler OnCOADeleteCOAView;
		public event	DataSetEventHandler OnCOAGetCOATreeViews;
		/// <summary>
		/// Move and state events act on tree views and have no matching Get or Delete partners.
		/// </summary>
		public event	DataSetEventHandler OnCOAMoveCOATreeView;
		public event	DataSetEventHandler OnCOAStateCOATreeView;
		public event	DataSetEventHandler OnCOANewCOATreeItem;
		public event	DataSetEventHandler OnCOAGetCOATreeItem;
		public event	DataSetEventHandler OnCOASaveCOATreeItem;
		#endregion Events

		#endregion Events
	}
}
