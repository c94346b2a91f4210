/*
 * Turns a finished TzQuery into notifications for the rest of the client. GenerateEvents always
 * raises QueryProcessed first, then sends any query whose Result is not OK to OnError and stops. A
 * successful Data or System query is matched on its Cmd to one notice, which receives the whole
 * query, only query.DS or no argument, depending on the case. CMD_PLUGIN queries are instead
 * parsed with TzPluginCommand and handed to the first entry in Plugins whose GetName matches. The
 * method keeps no state of its own and reads only the query, the manager's event fields and the
 * Plugins collection.
 */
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
            TzDelegateProvider.GenerateEvent(QueryProcessed, query);

            // Any result other than OK counts as a failure. Failed queries go only to the OnError
            // notice and never reach the per-command or plugin dispatch below.
            if (query.Result != TzCommandError.OK) 
            {
                // OnError has no subscribers until a listener attaches, so it is checked for null
                // before being raised. Unlike the other notices, it is invoked directly here
                // rather than through TzDelegateProvider.
                if(OnError != null)
                    OnError(query);
                // Returning here is what keeps per-command notices limited to successful queries.
                // Without it, a listener for a command would also be called for that command's
                // failures.
                return;
            }
            // Only filled in by the PLUGIN case. It is declared outside the switch because C# case
            // sections share one scope.
            TzPluginCommand pluginInfo;
            // Only Data and System queries raise a per-command notice. Every other query
            // type has already raised the general notice above and stops there.
            switch(query.QueryType)
            {
                // System queries (server pushes) are dispatched exactly like Data queries, so a
                // command listener cannot tell the two apart from which notice fired. It has to
                // read the query itself if it needs to know.
                case TzQueryType.Data: case TzQueryType.System:

                    // Each command maps to the notice of its name. Some notices receive the
                    // whole query and others only query.DS, so a listener's handler must match the
                    // argument its notice is given. Changing which one is passed changes what
                    // every subscriber of that notice receives.
                    switch(query.Cmd)
                    {
                        // Where a case sits in this switch has no effect on dispatch. C# requires
                        // every case label in one switch to be a distinct constant, so a TzCommand
                        // value matches at most one case and raises at most one notice.
                        case TzCommand.CMD_SYSTEM_MESSAGE:
                            TzDelegateProvider.GenerateEvent(onSystemMessage, query);
                            break;
                        // CMD_SYSTEM_SAR_UPDATED and CMD_SYSTEM_LICENSE_UPDATED pass the TzQuery
                        // object itself, like CMD_SYSTEM_MESSAGE. A handler written for query.DS
                        // would not fit these notices.
                        case TzCommand.CMD_SYSTEM_SAR_UPDATED:
                            TzDelegateProvider.GenerateEvent(onSystemSarUpdated, query);
                            break;
                        // Each case section ends in break because C# does not let control fall
                        // from one non-empty case section into the next. Leaving one out is a
                        // compile error rather than a second notice.
                        case TzCommand.CMD_SYSTEM_LICENSE_UPDATED:
                            TzDelegateProvider.GenerateEvent(onSystemLicenseUpdated, query);
                            break;
                        // CMD_SYSTEM_SERVER_STARTED and CMD_SYSTEM_SERVER_STOPED raise their notices
                        // with no argument. Listeners on these two get nothing from the query and
                        // must fetch any state they need elsewhere.
                        case TzCommand.CMD_SYSTEM_SERVER_STARTED:
                            TzDelegateProvider.GenerateEvent(ServerStarted);
                            break;
                        case TzCommand.CMD_SYSTEM_SERVER_STOPED:
                            TzDelegateProvider.GenerateEvent(ServerStoped);
                            break;
                        // onSystemGlobalClientsUpdated is a separate notice from
                        // OnGlobalGetClients further down. A listener that wants both the pushed
                        // and the requested client lists must subscribe to each.
                        case TzCommand.CMD_SYSTEM_GLOBAL_CLIENTS_UPDATED:
                            TzDelegateProvider.GenerateEvent(onSystemGlobalClientsUpdated, query);
                            break;
                        // Plugin commands are not raised on this manager. They are handed to the
                        // plugin whose name matches the one carried in the query data.
                        case TzCommand.CMD_PLUGIN:
                            // The plugin name is parsed out of query.DS. If parsing does not
                            // succeed, the query goes to no plugin and no notice is raised for it
                            // beyond the general one.
                            pluginInfo = new TzPluginCommand(query.DS);
                            // Name is the only field of the TzPluginCommand that this method
                            // reads, and only after Success. The plugin is then given the original
                            // query, not the parsed TzPluginCommand.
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
                                        // This break exits only the foreach. Control then reaches
                                        // the break after the if block, which leaves the command
                                        // switch.
                                        break;

                                    }
                                }
                            }
                            // Every CMD_PLUGIN path ends here: a parse failure, no matching name,
                            // or a plugin having handled the query. None of them raises a notice
                            // on this manager beyond QueryProcessed.
                            break;
                        // OnGlobalLogin gets the whole query, so its listeners see the same Cmd,
                        // QueryType and Result that were checked above. Result is always OK at
                        // this point.
                        case TzCommand.CMD_GLOBAL_LOGIN:
                            TzDelegateProvider.GenerateEvent(OnGlobalLogin, query);
                            break;
                        case TzCommand.CMD_GLOBAL_LOGOUT:
                            // From here on, cases that pass query.DS give listeners only the
                            // query's data, not its command, type or result. Those listeners can
                            // rely only on the result having been OK, since failures returned
                            // earlier.
                            TzDelegateProvider.GenerateEvent(OnGlobalSaveConfig, query.DS);
                            break;
                        // CMD_GLOBAL_CLIENTS_GET passes the whole query, while the three global
                        // setters that follow pass only query.DS. A handler moved between these
                        // notices must change its parameter to match.
                        case TzCommand.CMD_GLOBAL_CLIENTS_GET:
                            TzDelegateProvider.GenerateEvent(OnGlobalGetClients, query);
                            break;
                        // OnGlobalSetClient is distinct from the notices raised by CMD_CLIENT_SAVE
                        // and CMD_USER_SET_USED_CLIENT further down. Each of those commands raises
                        // only its own notice.
                        case TzCommand.CMD_GLOBAL_CLIENT_SET:
                            TzDelegateProvider.GenerateEvent(OnGlobalSetClient, query.DS);
                            break;
                        // Both global setters hand over query.DS, so their listeners get the
                        // returned data but nothing saying which command produced it. The notice
                        // that fired is the only sign of that.
                        case TzCommand.CMD_GLOBAL_FISCALYEAR_SET:
                            TzDelegateProvider.GenerateEvent(OnGlobalSetFiscalYear, query.DS);
                            break;
                        case TzCommand.CMD_GLOBAL_VATPERIOD_SET:
                            TzDelegateProvider.GenerateEvent(OnGlobalSetVATPeriod, query.DS);
                            break;
                        // The localization cases split by argument. Tree view, tree item wizard,
                        // types, strings get, groups, items and languages get pass the whole
                        // query. String update, language save and delete, and the get, set, import
                        // and export commands pass only query.DS.
                        case TzCommand.CMD_LOCALIZATION_TREEVIEW_GET:
                            TzDelegateProvider.GenerateEvent(OnGetLocalizationTreeView, query);
                            break;
                        // OnWizardLocalizationTreeItem puts the words in a different order from
                        // its command. When tracing listeners, search for the notice name rather
                        // than the command.
                        case TzCommand.CMD_LOCALIZATION_TREEITEM_WIZARD:
                            TzDelegateProvider.GenerateEvent(OnWizardLocalizationTreeItem, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_TYPES_GET:
                            TzDelegateProvider.GenerateEvent(OnGetLocalizationTypes, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_TYPE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveLocalizationType, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_TYPE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteLocalizationType, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_STRINGS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetLocalizationStrings, query);
                            break;
                        // Of the string cases, only CMD_LOCALIZATION_STRING_UPDATE passes
                        // query.DS. OnGetLocalizationStrings above receives the whole query.
                        case TzCommand.CMD_LOCALIZATION_STRING_UPDATE:
                            TzDelegateProvider.GenerateEvent(OnUpdateLocalizationString, query.DS);
                            break;
                        case TzCommand.CMD_LOCALIZATION_GROUP_GET:
                            TzDelegateProvider.GenerateEvent(OnGetLocalizationGroup, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_GROUP_NEW:
                            TzDelegateProvider.GenerateEvent(OnNewLocalizationGroup, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_GROUP_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveLocalizationGroup, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_ITEM_GET:
                            TzDelegateProvider.GenerateEvent(OnGetLocalizationItem, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_ITEM_NEW:
                            TzDelegateProvider.GenerateEvent(OnNewLocalizationItem, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_ITEM_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveLocalizationItem, query);
                            break;
                        // Languages are read with the whole query but saved and deleted with
                        // query.DS alone. The three language notices therefore do not share one
                        // handler signature.
                        case TzCommand.CMD_LOCALIZATION_LANGUAGES_GET:
                            TzDelegateProvider.GenerateEvent(OnGetLocalizationLanguages, query);
                            break;
                        case TzCommand.CMD_LOCALIZATION_LANGUAGE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveLocalizationLanguage, query.DS);
                            break;
                        case TzCommand.CMD_LOCALIZATION_LANGUAGE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteLocalizationLanguage, query.DS);
                            break;
                        // CMD_LOCALIZATION_GET and CMD_LOCALIZATION_SET have notices of their own,
                        // separate from the tree, type, group and item notices above. Both pass
                        // query.DS.
                        case TzCommand.CMD_LOCALIZATION_GET:
                            TzDelegateProvider.GenerateEvent(OnGetLocalization, query.DS);
                            break;
                        case TzCommand.CMD_LOCALIZATION_SET:
                            TzDelegateProvider.GenerateEvent(OnSetLocalization, query.DS);
                            break;
                        // Import and export results reach listeners as query.DS only. Apart from
                        // Result having been OK, nothing here tells them how the transfer went.
                        case TzCommand.CMD_LOCALIZATION_IMPORT:
                            TzDelegateProvider.GenerateEvent(OnImportLocalization, query.DS);
                            break;
                        case TzCommand.CMD_LOCALIZATION_EXPORT:
                            TzDelegateProvider.GenerateEvent(OnExportLocalization, query.DS);
                            break;
                        // The importer start, process and stop cases raise the lower-case
                        // onImporter fields and pass the whole query. The listener therefore
                        // receives each reply as a complete query object.
                        case TzCommand.CMD_IMPORT_IMPORTER_START:
                            TzDelegateProvider.GenerateEvent(onImporterStarted, query);
                            break;
                        // Each successful CMD_IMPORT_IMPORTER_PROCESS reply raises
                        // onImporterProcessing once. A listener is therefore called once per
                        // reply, not once per import.
                        case TzCommand.CMD_IMPORT_IMPORTER_PROCESS:
                            TzDelegateProvider.GenerateEvent(onImporterProcessing, query);
                            break;
                        case TzCommand.CMD_IMPORT_IMPORTER_STOP:
                            TzDelegateProvider.GenerateEvent(onImporterStoped, query);
                            break;
                        // Import modes are read and saved with query.DS only, unlike the importer
                        // start, process and stop cases just above.
                        case TzCommand.CMD_IMPORT_GET_MODES:
                            TzDelegateProvider.GenerateEvent(OnGetImportModes, query.DS);
                            break;
                        case TzCommand.CMD_IMPORT_SAVE_MODES:
                            TzDelegateProvider.GenerateEvent(OnSaveImportModes, query.DS);
                            break;
                        // Every user and user group case passes only query.DS, so none of their
                        // listeners can read Cmd. For example, a save of an account and a save of
                        // a group are told apart only by which notice fired.
                        case TzCommand.CMD_USERS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetUsers, query.DS);
                            break;
                        case TzCommand.CMD_USER_GET_USED_CLIENTS:
                            TzDelegateProvider.GenerateEvent(OnGetUserClients, query.DS);
                            break;
                        // The used-client commands raise OnGetUserClients and OnSetUserClient. The
                        // notice names leave out the word used, so search by the notice name when
                        // tracing.
                        case TzCommand.CMD_USER_SET_USED_CLIENT:
                            TzDelegateProvider.GenerateEvent(OnSetUserClient, query.DS);
                            break;
                        case TzCommand.CMD_USER_ACCOUNT_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveUserAccount, query.DS);
                            break;
                        // A successful password change raises its own notice with query.DS. A
                        // failed one goes to OnError with the whole query, through the early
                        // return, and never reaches this case.
                        case TzCommand.CMD_USER_ACCOUNT_CHANGE_PASSWORD:
                            TzDelegateProvider.GenerateEvent(OnChangeUserAccountPassword, query.DS);
                            break;
                        case TzCommand.CMD_USER_ACCOUNT_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteUserAccount, query.DS);
                            break;
                        case TzCommand.CMD_USER_GROUP_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveUserGroup, query.DS);
                            break;
                        case TzCommand.CMD_USER_GROUP_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteUserGroup, query.DS);
                            break;
                        // Backup and restore results reach their notices as query.DS. A failing
                        // backup or restore never raises these two notices, only QueryProcessed
                        // and OnError.
                        case TzCommand.CMD_DATABASE_BACKUP:
                            TzDelegateProvider.GenerateEvent(OnDatabaseBackup, query.DS);
                            break;
                        case TzCommand.CMD_DATABASE_RESTORE:
                            TzDelegateProvider.GenerateEvent(OnDatabaseRestore, query.DS);
                            break;
                        // Every budget case passes query.DS. Several notice names use a different
                        // verb from their commands: CMD_BUDGET_SET raises OnSaveBudget and
                        // CMD_BUDGET_AMOUNT_SET raises OnSaveBudgetAmount.
                        case TzCommand.CMD_BUDGETS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetBudgets, query.DS);
                            break;
                        case TzCommand.CMD_BUDGET_SET:
                            TzDelegateProvider.GenerateEvent(OnSaveBudget, query.DS);
                            break;
                        case TzCommand.CMD_BUDGET_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteBudget, query.DS);
                            break;
                        case TzCommand.CMD_BUDGET_GET:
                            TzDelegateProvider.GenerateEvent(OnGetBudget, query.DS);
                            break;
                        case TzCommand.CMD_BUDGET_AMOUNT_SET:
                            TzDelegateProvider.GenerateEvent(OnSaveBudgetAmount, query.DS);
                            break;
                        case TzCommand.CMD_BUDGET_PROPERTIES_GET:
                            TzDelegateProvider.GenerateEvent(OnGetBudgetProperties, query.DS);
                            break;
                        case TzCommand.CMD_BUDGET_ACCOUNT_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteBudgetAccount, query.DS);
                            break;
                        case TzCommand.CMD_BUDGET_ACCOUNTS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetBudgetAccounts, query.DS);
                            break;
                        // CMD_ACCOUNTS_BUDGETS_GET raises OnGetAccountBudgets, while
                        // CMD_BUDGET_ACCOUNTS_GET above raises OnGetBudgetAccounts. The two
                        // commands differ only in word order, and so do their notices.
                        case TzCommand.CMD_ACCOUNTS_BUDGETS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetAccountBudgets, query.DS);
                            break;
                        // The client cases pass the whole query, except CMD_CLIENT_EXPORT and
                        // CMD_CLIENT_EXPORT_PREPARE, which pass only query.DS.
                        case TzCommand.CMD_CLIENTS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetClients, query);
                            break;
                        // Wizard commands such as this one, CMD_FISCALYEAR_WIZARD and
                        // CMD_MD_VATPERIOD_WIZARD raise a notice separate from the matching new or
                        // save case. Wizard listeners are therefore not called for a plain save.
                        case TzCommand.CMD_CLIENT_WIZARD:
                            TzDelegateProvider.GenerateEvent(OnWizardClient, query);
                            break;
                        case TzCommand.CMD_CLIENT_NEW:
                            TzDelegateProvider.GenerateEvent(OnNewClient, query);
                            break;
                        case TzCommand.CMD_CLIENT_GET:
                            TzDelegateProvider.GenerateEvent(OnGetClient, query);
                            break;
                        case TzCommand.CMD_CLIENT_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveClient, query);
                            break;
                        case TzCommand.CMD_CLIENT_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteClient, query);
                            break;
                        // OnClientImport gets the whole query, while the export pair below gets
                        // only query.DS. Import and export listeners therefore take different
                        // parameters.
                        case TzCommand.CMD_CLIENT_IMPORT:
                            TzDelegateProvider.GenerateEvent(OnClientImport, query);
                            break;
                        case TzCommand.CMD_CLIENT_EXPORT:
                            TzDelegateProvider.GenerateEvent(OnClientExport, query.DS);
                            break;
                        // The prepare step has its own notice. A listener on OnClientExport is not
                        // called for CMD_CLIENT_EXPORT_PREPARE, and a prepare listener is not
                        // called for the export itself.
                        case TzCommand.CMD_CLIENT_EXPORT_PREPARE:
                            TzDelegateProvider.GenerateEvent(OnClientExportPrepare, query.DS);
                            break;
                        // All fiscal year cases pass the whole query. They are separate from
                        // CMD_GLOBAL_FISCALYEAR_SET, whose notice OnGlobalSetFiscalYear receives
                        // only query.DS.
                        case TzCommand.CMD_FISCALYEARS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetFiscalYears, query);
                            break;
                        case TzCommand.CMD_FISCALYEAR_WIZARD:
                            TzDelegateProvider.GenerateEvent(OnWizardFiscalYear, query);
                            break;
                        case TzCommand.CMD_FISCALYEAR_NEW:
                            TzDelegateProvider.GenerateEvent(OnNewFiscalYear, query);
                            break;
                        case TzCommand.CMD_FISCALYEAR_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveFiscalYear, query);
                            break;
                        case TzCommand.CMD_FISCALYEAR_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteFiscalYear, query);
                            break;
                        case TzCommand.CMD_FISCALYEAR_GET:
                            TzDelegateProvider.GenerateEvent(OnGetFiscalYear, query);
                            break;
                        // CMD_MD_DEFAULT_SAVE raises OnSetClientDefaultData with query.DS. That
                        // notice name carries neither the MD prefix nor the command's save verb.
                        case TzCommand.CMD_MD_DEFAULT_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSetClientDefaultData, query.DS);
                            break;
                        // In the master-data block, banks, bank accounts, countries, currencies
                        // and depreciations pass the whole query. Interests, interest rates, pay
                        // terms, pay term details and pay types further down pass only query.DS,
                        // so these notices do not share one handler signature.
                        case TzCommand.CMD_MD_BANKS_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetBanks, query);
                            break;
                        case TzCommand.CMD_MD_BANK_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveBank, query);
                            break;
                        case TzCommand.CMD_MD_BANK_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteBank, query);
                            break;
                        case TzCommand.CMD_MD_BANKACCOUNTS_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetBankAccounts, query);
                            break;
                        case TzCommand.CMD_MD_BANKACCOUNT_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveBankAccount, query);
                            break;
                        case TzCommand.CMD_MD_BANKACCOUNT_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteBankAccount, query);
                            break;
                        case TzCommand.CMD_MD_COUNTRIES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetCountries, query);
                            break;
                        case TzCommand.CMD_MD_COUNTRY_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveCountry, query);
                            break;
                        case TzCommand.CMD_MD_COUNTRY_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteCountry, query);
                            break;
                        case TzCommand.CMD_MD_CURRENCIES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetCurrencies, query);
                            break;
                        case TzCommand.CMD_MD_CURRENCY_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveCurrency, query);
                            break;
                        case TzCommand.CMD_MD_CURRENCY_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteCurrency, query);
                            break;
                        case TzCommand.CMD_MD_DEPRECIATIONS_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetDepreciations, query);
                            break;
                        case TzCommand.CMD_MD_DEPRECIATION_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveDepreciation, query);
                            break;
                        case TzCommand.CMD_MD_DEPRECIATION_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteDepreciation, query);
                            break;
                        // All six cases from CMD_MD_INTERESTS_GET through
                        // CMD_MD_INTERESTRATE_DELETE pass query.DS.
                        case TzCommand.CMD_MD_INTERESTS_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetInterests, query.DS);
                            break;
                        case TzCommand.CMD_MD_INTEREST_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveInterest, query.DS);
                            break;
                        case TzCommand.CMD_MD_INTEREST_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteInterest, query.DS);
                            break;
                        case TzCommand.CMD_MD_INTERESTRATES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetInterestRates, query.DS);
                            break;
                        case TzCommand.CMD_MD_INTERESTRATE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveInterestRate, query.DS);
                            break;
                        case TzCommand.CMD_MD_INTERESTRATE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteInterestRate, query.DS);
                            break;
                        // Languages, number ranges and partners go back to passing the whole
                        // query. OnMDGetLanguages is distinct from OnGetLocalizationLanguages,
                        // which CMD_LOCALIZATION_LANGUAGES_GET raises.
                        case TzCommand.CMD_MD_LANGUAGES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetLanguages, query);
                            break;
                        case TzCommand.CMD_MD_LANGUAGE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveLanguage, query);
                            break;
                        case TzCommand.CMD_MD_LANGUAGE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteLanguage, query);
                            break;
                        case TzCommand.CMD_MD_NUMRANGES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetNumRanges, query);
                            break;
                        case TzCommand.CMD_MD_NUMRANGE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveNumRange, query);
                            break;
                        case TzCommand.CMD_MD_NUMRANGE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteNumRange, query);
                            break;
                        case TzCommand.CMD_MD_PARTNERS_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetPartners, query);
                            break;
                        case TzCommand.CMD_MD_PARTNER_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSavePartner, query);
                            break;
                        case TzCommand.CMD_MD_PARTNER_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeletePartner, query);
                            break;
                        // Pay terms, pay term details and CMD_MD_PAYTYPES_GET pass query.DS,
                        // unlike the partner cases just above.
                        case TzCommand.CMD_MD_PAYTERMS_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetPayTerms, query.DS);
                            break;
                        case TzCommand.CMD_MD_PAYTERM_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSavePayTerm, query.DS);
                            break;
                        case TzCommand.CMD_MD_PAYTERM_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeletePayTerm, query.DS);
                            break;
                        case TzCommand.CMD_MD_PAYTERMDETAILS_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetPayTermDetails, query.DS);
                            break;
                        case TzCommand.CMD_MD_PAYTERMDETAIL_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSavePayTermDetail, query.DS);
                            break;
                        case TzCommand.CMD_MD_PAYTERMDETAIL_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeletePayTermDetail, query.DS);
                            break;
                        case TzCommand.CMD_MD_PAYTYPES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetPayTypes, query.DS);
                            break;
                        // Reminder fees, VAT codes, VAT periods and ZIP codes pass the whole
                        // query. OnMDSaveVATPeriod is separate from OnGlobalSetVATPeriod, which
                        // CMD_GLOBAL_VATPERIOD_SET raises with query.DS.
                        case TzCommand.CMD_MD_REMINDERFEES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetReminderFees, query);
                            break;
                        case TzCommand.CMD_MD_REMINDERFEE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveReminderFee, query);
                            break;
                        case TzCommand.CMD_MD_REMINDERFEE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteReminderFee, query);
                            break;
                        case TzCommand.CMD_MD_VATCODES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetVATCodes, query);
                            break;
                        case TzCommand.CMD_MD_VATCODE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveVATCode, query);
                            break;
                        case TzCommand.CMD_MD_VATCODE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteVATCode, query);
                            break;
                        // OnMDVatPeriodWizard writes Vat in mixed case, unlike OnMDSaveVATPeriod
                        // and OnMDDeleteVATPeriod. Subscribe by the exact name used here.
                        case TzCommand.CMD_MD_VATPERIOD_WIZARD:
                            TzDelegateProvider.GenerateEvent(OnMDVatPeriodWizard, query);
                            break;
                        case TzCommand.CMD_MD_VATPERIOD_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveVATPeriod, query);
                            break;
                        case TzCommand.CMD_MD_VATPERIOD_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteVATPeriod, query);
                            break;
                        case TzCommand.CMD_MD_ZIPCODES_GET:
                            TzDelegateProvider.GenerateEvent(OnMDGetZIPCodes, query);
                            break;
                        case TzCommand.CMD_MD_ZIPCODE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnMDSaveZIPCode, query);
                            break;
                        case TzCommand.CMD_MD_ZIPCODE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnMDDeleteZIPCode, query);
                            break;
                        // CMD_PA_CITY_GET raises OnGetCityByCountryAndZIP with query.DS. It does
                        // not go through the MD ZIP code notices above.
                        case TzCommand.CMD_PA_CITY_GET:
                            TzDelegateProvider.GenerateEvent(OnGetCityByCountryAndZIP, query.DS);
                            break;
                        // Every COA case, from CMD_COA_LIST_GET to CMD_COA_ACCOUNTS_GET, passes
                        // only query.DS, and each of their notices carries the OnCOA prefix.
                        case TzCommand.CMD_COA_LIST_GET:
                            TzDelegateProvider.GenerateEvent(OnCOAGetCOAList, query.DS);
                            break;
                        case TzCommand.CMD_COA_SAVE:
                            TzDelegateProvider.GenerateEvent(OnCOASaveCOA, query.DS);
                            break;
                        case TzCommand.CMD_COA_DELETE:
                            TzDelegateProvider.GenerateEvent(OnCOADeleteCOA, query.DS);
                            break;
                        case TzCommand.CMD_COA_VIEW_SAVE:
                            TzDelegateProvider.GenerateEvent(OnCOASaveCOAView, query.DS);
                            break;
                        case TzCommand.CMD_COA_VIEW_DELETE:
                            TzDelegateProvider.GenerateEvent(OnCOADeleteCOAView, query.DS);
                            break;
                        case TzCommand.CMD_COA_TREEVIEWS_GET:
                            TzDelegateProvider.GenerateEvent(OnCOAGetCOATreeViews, query.DS);
                            break;
                        // Moving a tree view and changing its state raise OnCOAMoveCOATreeView and
                        // OnCOAStateCOATreeView. As the result of the move or state change,
                        // listeners get only query.DS.
                        case TzCommand.CMD_COA_TREEVIEW_MOVE:
                            TzDelegateProvider.GenerateEvent(OnCOAMoveCOATreeView, query.DS);
                            break;
                        case TzCommand.CMD_COA_TREEVIEW_STATE:
                            TzDelegateProvider.GenerateEvent(OnCOAStateCOATreeView, query.DS);
                            break;
                        case TzCommand.CMD_COA_TREEITEM_NEW:
                            TzDelegateProvider.GenerateEvent(OnCOANewCOATreeItem, query.DS);
                            break;
                        case TzCommand.CMD_COA_TREEITEM_GET:
                            TzDelegateProvider.GenerateEvent(OnCOAGetCOATreeItem, query.DS);
                            break;
                        case TzCommand.CMD_COA_TREEITEM_SAVE:
                            TzDelegateProvider.GenerateEvent(OnCOASaveCOATreeItem, query.DS);
                            break;
                        case TzCommand.CMD_COA_TREEITEM_DELETE:
                            TzDelegateProvider.GenerateEvent(OnCOADeleteCOATreeItem, query.DS);
                            break;
                        case TzCommand.CMD_COA_ACCOUNTAREAS_GET:
                            TzDelegateProvider.GenerateEvent(OnCOAGetAccountAreas, query.DS);
                            break;
                        case TzCommand.CMD_COA_ACCOUNTAREA_SAVE:
                            TzDelegateProvider.GenerateEvent(OnCOASaveAccountArea, query.DS);
                            break;
                        case TzCommand.CMD_COA_ACCOUNTAREA_DELETE:
                            TzDelegateProvider.GenerateEvent(OnCOADeleteAccountArea, query.DS);
                            break;
                        case TzCommand.CMD_COA_COUNTER_DETAILS_GET:
                            TzDelegateProvider.GenerateEvent(OnCOAGetCOACounterDetails, query.DS);
                            break;
                        // CMD_COA_COUNTER_DETAIL_SET is singular but raises
                        // OnCOASetCOACounterDetails, which is plural. The get case above raises
                        // OnCOAGetCOACounterDetails.
                        case TzCommand.CMD_COA_COUNTER_DETAIL_SET:
                            TzDelegateProvider.GenerateEvent(OnCOASetCOACounterDetails, query.DS);
                            break;
                        case TzCommand.CMD_COA_ACCOUNTINFO_GET:
                            TzDelegateProvider.GenerateEvent(OnCOAGetAccountInfo, query.DS);
                            break;
                        case TzCommand.CMD_COA_ACCOUNTS_GET:
                            TzDelegateProvider.GenerateEvent(OnCOAGetAccounts, query.DS);
                            break;
                        // Cost center methods and cost centers pass query.DS. Their SET commands
                        // raise the Save notices, OnSaveCostCenterMethod and OnSaveCostCenter.
                        case TzCommand.CMD_COSTCENTERMETHODS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetCostCenterMethods, query.DS);
                            break;
                        case TzCommand.CMD_COSTCENTERMETHOD_SET:
                            TzDelegateProvider.GenerateEvent(OnSaveCostCenterMethod, query.DS);
                            break;
                        case TzCommand.CMD_COSTCENTERMETHOD_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteCostCenterMethod, query.DS);
                            break;
                        case TzCommand.CMD_COSTCENTERS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetCostCenters, query.DS);
                            break;
                        case TzCommand.CMD_COSTCENTER_SET:
                            TzDelegateProvider.GenerateEvent(OnSaveCostCenter, query.DS);
                            break;
                        case TzCommand.CMD_COSTCENTER_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteCostCenter, query.DS);
                            break;
                        // All party cases, creditor and debtor included, pass the whole query.
                        // CMD_PARTIES_LOAD and CMD_PARTIES_GET raise different notices, so a
                        // listener for one is not called for the other.
                        case TzCommand.CMD_PARTIES_LOAD:
                            TzDelegateProvider.GenerateEvent(OnLoadParties, query);
                            break;
                        case TzCommand.CMD_PARTY_FIND:
                            TzDelegateProvider.GenerateEvent(OnFindParty, query);
                            break;
                        case TzCommand.CMD_PARTIES_GET:
                            TzDelegateProvider.GenerateEvent(OnGetParties, query);
                            break;
                        case TzCommand.CMD_PARTY_GET:
                            TzDelegateProvider.GenerateEvent(OnGetParty, query);
                            break;
                        case TzCommand.CMD_PARTY_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveParty, query);
                            break;
                        case TzCommand.CMD_PARTY_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteParty, query);
                            break;
                        // Creditor and debtor saves and deletes each raise only their own notice,
                        // not OnSaveParty or OnDeleteParty. A listener for every party change must
                        // subscribe to all six notices.
                        case TzCommand.CMD_PARTY_CREDITOR_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSavePartyCreditor, query);
                            break;
                        case TzCommand.CMD_PARTY_CREDITOR_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeletePartyCreditor, query);
                            break;
                        case TzCommand.CMD_PARTY_DEBTOR_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSavePartyDebtor, query);
                            break;
                        case TzCommand.CMD_PARTY_DEBTOR_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeletePartyDebtor, query);
                            break;
                        // The transaction cases pass the whole query. CMD_MONEYINFO_GET, placed
                        // among them, passes only query.DS to OnGetMoneyInfo.
                        case TzCommand.CMD_TRANSACTIONS_LOAD:
                            TzDelegateProvider.GenerateEvent(OnLoadTransactions, query);
                            break;
                        case TzCommand.CMD_TRANSACTIONS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetTransactions, query);
                            break;
                        case TzCommand.CMD_TRANSACTION_GET:
                            TzDelegateProvider.GenerateEvent(OnGetTransaction, query);
                            break;
                        case TzCommand.CMD_TRANSACTION_FIND:
                            TzDelegateProvider.GenerateEvent(OnFindTransaction, query);
                            break;
                        case TzCommand.CMD_MONEYINFO_GET:
                            TzDelegateProvider.GenerateEvent(OnGetMoneyInfo, query.DS);
                            break;
                        // Transaction saves and deletes have notices separate from the load, get
                        // and find cases. A successful save therefore raises OnSaveTransaction
                        // alone.
                        case TzCommand.CMD_TRANSACTION_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveTransaction, query);
                            break;
                        case TzCommand.CMD_TRANSACTION_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteTransaction, query);
                            break;
                        // The invoice, manual payment and payment run cases pass the whole query.
                        // CMD_INVOICES_GET and CMD_INVOICE_LIST_GET raise different notices,
                        // OnGetInvoices and OnGetInvoiceList.
                        case TzCommand.CMD_INVOICES_LOAD:
                            TzDelegateProvider.GenerateEvent(OnLoadInvoices, query);
                            break;
                        case TzCommand.CMD_INVOICES_GET:
                            TzDelegateProvider.GenerateEvent(OnGetInvoices, query);
                            break;
                        case TzCommand.CMD_INVOICE_LIST_GET:
                            TzDelegateProvider.GenerateEvent(OnGetInvoiceList, query);
                            break;
                        case TzCommand.CMD_INVOICE_FIND:
                            TzDelegateProvider.GenerateEvent(OnFindInvoice, query);
                            break;
                        case TzCommand.CMD_INVOICE_GET:
                            TzDelegateProvider.GenerateEvent(OnGetInvoice, query);
                            break;
                        case TzCommand.CMD_INVOICE_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveInvoice, query);
                            break;
                        case TzCommand.CMD_INVOICE_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteInvoice, query);
                            break;
                        case TzCommand.CMD_MANUAL_PAYMENT_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveManualPayment, query);
                            break;
                        case TzCommand.CMD_MANUAL_PAYMENT_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteManualPayment, query);
                            break;
                        case TzCommand.CMD_PAYMENT_RUN_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSavePaymentRun, query);
                            break;
                        case TzCommand.CMD_PAYMENT_RUN_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeletePaymentRun, query);
                            break;
                        // The ESR cases, payment orders, payments, reminders, pay methods and the
                        // debtor payment order save pass only query.DS. CMD_PAYMENT_LIST_GET at
                        // the end of this run passes the whole query again.
                        case TzCommand.CMD_ESR_DETAIL_GET:
                            TzDelegateProvider.GenerateEvent(OnESRDetailGet, query.DS);
                            break;
                        case TzCommand.CMD_ESR_DETAIL_SAVE:
                            TzDelegateProvider.GenerateEvent(OnESRDetailSave, query.DS);
                            break;
                        case TzCommand.CMD_PARSE_ESR:
                            TzDelegateProvider.GenerateEvent(OnParseESR, query.DS);
                            break;
                        case TzCommand.CMD_PAYMENTORDER_GET:
                            TzDelegateProvider.GenerateEvent(OnGetPaymentOrder, query.DS);
                            break;
                        case TzCommand.CMD_PAYMENTS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetPayments, query.DS);
                            break;
                        // OnGetReminders receives query.DS. It is separate from
                        // OnMDGetReminderFees, which CMD_MD_REMINDERFEES_GET raises with the whole
                        // query.
                        case TzCommand.CMD_REMINDERS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetReminders, query.DS);
                            break;
                        case TzCommand.CMD_REMINDER_GET:
                            TzDelegateProvider.GenerateEvent(OnGetReminder, query.DS);
                            break;
                        case TzCommand.CMD_REMINDER_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveReminder, query.DS);
                            break;
                        case TzCommand.CMD_REMINDER_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteReminder, query.DS);
                            break;
                        case TzCommand.CMD_PAYMETHODS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetPayMethods, query.DS);
                            break;
                        case TzCommand.CMD_PAYMETHODS_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSavePayMethods, query.DS);
                            break;
                        // CMD_DEBTOR_PAYMENT_ORDER_SAVE raises OnSavePaymentOrder. The notice name
                        // leaves out the command's debtor qualifier.
                        case TzCommand.CMD_DEBTOR_PAYMENT_ORDER_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSavePaymentOrder, query.DS);
                            break;
                        // OnGetPaymentList gets the whole query, while OnGetPayments above gets
                        // only query.DS, so handlers for the two take different parameters.
                        case TzCommand.CMD_PAYMENT_LIST_GET:
                            TzDelegateProvider.GenerateEvent(OnGetPaymentList, query);
                            break;
                        // The report cases pass query.DS. Report settings have both a get notice
                        // and a set notice.
                        case TzCommand.CMD_REPORT_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveReport, query.DS);
                            break;
                        case TzCommand.CMD_REPORT_DELETE:
                            TzDelegateProvider.GenerateEvent(OnDeleteReport, query.DS);
                            break;
                        case TzCommand.CMD_REPORT_SETTINGS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetReportSettings, query.DS);
                            break;
                        case TzCommand.CMD_REPORT_SETTINGS_SET:
                            TzDelegateProvider.GenerateEvent(OnSetReportSettings, query.DS);
                            break;
                        // The jokers have only a get case and a save case, and each passes
                        // query.DS.
                        case TzCommand.CMD_JOKERS_GET:
                            TzDelegateProvider.GenerateEvent(OnGetJokers, query.DS);
                            break;
                        case TzCommand.CMD_JOKERS_SAVE:
                            TzDelegateProvider.GenerateEvent(OnSaveJokers, query.DS);
                            break;
                        // The data view and template cases pass the whole query. Saves and deletes
                        // raise lower-case on fields; CMD_DATAVIEW_GET raises OnGetDataView, while
                        // CMD_TEMPLATE_GET raises the lower-case onGetTemplate.
                        case TzCommand.CMD_DATAVIEW_SAVE:
                            TzDelegateProvider.GenerateEvent(onSaveDataView, query);
                            break;
                        case TzCommand.CMD_DATAVIEW_DELETE:
                            TzDelegateProvider.GenerateEvent(onDeleteDataView, query);
                            break;
                        case TzCommand.CMD_DATAVIEW_GET:
                            TzDelegateProvider.GenerateEvent(OnGetDataView, query);
                            break;
                        case TzCommand.CMD_TEMPLATE_SAVE:
                            TzDelegateProvider.GenerateEvent(onSaveTemplate, query);
                            break;
                        case TzCommand.CMD_TEMPLATE_DELETE:
                            TzDelegateProvider.GenerateEvent(onDeleteTemplate, query);
                            break;
                        // To give a new command a notice, add a case with its own break anywhere
                        // in this switch. Pass either the query or query.DS, whichever the
                        // notice's handler type takes.
                        case TzCommand.CMD_TEMPLATE_GET:
                            TzDelegateProvider.GenerateEvent(onGetTemplate, query);
                            break;
                        // A successful command with no case here raises only the general notice. A
                        // newly added command needs its own case before any listener for it can be
                        // reached.
                        default:

                            // The empty default only ends the command switch. The outer break that
                            // follows still runs, and control leaves GenerateEvents with no
                            // further notice.
                            break;
                    }

                    // Leaves the query-type switch for Data and System queries. Nothing follows
                    // the outer switch, so the method returns here for every handled or unhandled
                    // command.
                    break;
                // Query types other than Data and System end here after the general notice.
                // Plugins are not consulted for them either.
                default:
                    // This break is also the method's exit for other query types. A step meant for
                    // every successful query would have to go after the outer switch, not inside
                    // one of its cases.
                    break;
            }
        }
    }
	#endregion
}
