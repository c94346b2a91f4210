// This is a small working replacement of the OBBENIX accounting server, which is not here.
// TzCommandProcessor answers the commands of the SAPI clients from TzServerData: login and
// logout, the global client, fiscal year and VAT period, the companies, the reference lists,
// account data and balances, parties, transactions and invoices. Every answer is read from or
// written to the data.
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using IxtaVik;

namespace ObbenixSLIB
{
    public delegate void TzPushEventHandler(object connection, TzQuery query);

    /// <summary>
    /// Answers the queries of the connected clients; one session per connection.
    /// </summary>
    public class TzCommandProcessor
    {
        #region Session

        /// <summary>A logged-in connection with its user, company, fiscal year and VAT period</summary>
        private class TzSession
        {
            public object Connection;
            public DataRow User;
            public int ClientID = -1;
            public int FiscalYearID = -1;
            public int VatPeriodID = -1;
        }

        #endregion

        private delegate TzCommandError Handler(TzSession session, DataSet request, DataSet reply);

        /// <summary>A reference list: command, tables of the reply</summary>
        private static readonly object[][] lists = new object[][]
        {
            new object[] { TzCommand.CMD_CLIENTS_GET, "Client" },
            new object[] { TzCommand.CMD_COSTCENTERS_GET, "CostCenter", "CostCenterMethod" },
            new object[] { TzCommand.CMD_MD_CURRENCIES_GET, "Currency" },
            new object[] { TzCommand.CMD_MD_COUNTRIES_GET, "Country" },
            new object[] { TzCommand.CMD_MD_LANGUAGES_GET, "Language" },
            new object[] { TzCommand.CMD_MD_BANKS_GET, "Bank" },
            new object[] { TzCommand.CMD_MD_BANKACCOUNTS_GET, "BankAccount" },
            new object[] { TzCommand.CMD_MD_NUMRANGES_GET, "NumRange" },
            new object[] { TzCommand.CMD_MD_PAYTERMS_GET, "PayTerm", "PayTermDetail" },
            new object[] { TzCommand.CMD_MD_PAYTYPES_GET, "PayType" },
            new object[] { TzCommand.CMD_MD_VATCODES_GET, "VAT" },
            new object[] { TzCommand.CMD_PARTIES_LOAD, "Party" },
            new object[] { TzCommand.CMD_TRANSACTIONS_LOAD, "Transaction" },
            new object[] { TzCommand.CMD_INVOICES_LOAD, "Invoice" },
        };

        /// <summary>
        /// A deletion: command, table and key column of the request, error for an unknown key,
        /// then each table and column whose rows holding the key go, the row itself last.
        /// </summary>
        private static readonly object[][] deletions = new object[][]
        {
            new object[] { TzCommand.CMD_PARTY_DELETE, "Party", "partyID", TzCommandError.PARTY_NOT_FOUND,
                "Person", "partyFID", "Debtor", "partyFID", "Creditor", "partyFID", "PayMethod", "partyFID", "Party", "partyID" },
            new object[] { TzCommand.CMD_TRANSACTION_DELETE, "Transaction", "transactionID", TzCommandError.AT_TRANSACTION_NOT_FOUND,
                "Posting", "transactionFID", "Transaction", "transactionID" },
            new object[] { TzCommand.CMD_INVOICE_DELETE, "Invoice", "invoiceID", TzCommandError.INVOICE_NOT_FOUND,
                "Posting", "transactionFID", "Transaction", "transactionID", "Invoice", "invoiceID" },
        };

        /// <summary>Debtor and creditor: table, person role, flag of the party</summary>
        private static readonly object[] debtorSide = new object[] { "Debtor", (int)TzPersonRole.DebtorPerson, "isHaveDebtor" };
        private static readonly object[] creditorSide = new object[] { "Creditor", (int)TzPersonRole.CreditorPerson, "isHaveCreditor" };

        /// <summary>Number range column of the fiscal year for each transaction type</summary>
        private static readonly string[] numRangeColumns = new string[]
        {
            "defDocumentNumberFID", "defSimpleNumRangeFID", "defCompoundNumRangeFID", "defDocumentNumberFID", "defDocumentNumberFID"
        };

        private readonly TzServerData data;
        private readonly Dictionary<TzCommand, Handler> handlers = new Dictionary<TzCommand, Handler>();
        private readonly Dictionary<object, TzSession> sessions = new Dictionary<object, TzSession>();

        /// <summary>Raised for a query the server sends on its own (QueryType System)</summary>
        public event TzPushEventHandler Push;

        public TzCommandProcessor(TzServerData data)
        {
            this.data = data;
            handlers[TzCommand.CMD_GLOBAL_LOGOUT] = Logout;
            handlers[TzCommand.CMD_GLOBAL_CLIENTS_GET] = GetGlobalClients;
            handlers[TzCommand.CMD_GLOBAL_CLIENT_SET] = SetGlobalClient;
            handlers[TzCommand.CMD_GLOBAL_FISCALYEAR_SET] = SetGlobalFiscalYear;
            handlers[TzCommand.CMD_GLOBAL_VATPERIOD_SET] = SetGlobalVatPeriod;
            handlers[TzCommand.CMD_COA_ACCOUNTS_GET] = GetAccounts;
            handlers[TzCommand.CMD_GET_ACCOUNT_CUSTOM_BALANCE] = GetAccountBalance;
            handlers[TzCommand.CMD_COA_ACCOUNTINFO_GET] = GetAccountInfo;
            foreach (object[] list in lists)
            {
                object[] tables = list;
                handlers[(TzCommand)list[0]] = delegate(TzSession s, DataSet request, DataSet reply)
                {
                    for (int i = 1; i < tables.Length; i++)
                        data.CopyTo(reply, (string)tables[i], Rows(s, (string)tables[i]), (string)tables[i]);
                    return TzCommandError.OK;
                };
            }
            foreach (object[] deletion in deletions)
            {
                object[] d = deletion;
                handlers[(TzCommand)d[0]] = delegate(TzSession s, DataSet request, DataSet reply)
                {
                    object id = request.Tables[(string)d[1]].Rows[0][(string)d[2]];
                    if (RowOf(s, (string)d[1], (string)d[2], id) == null)
                        return (TzCommandError)d[3];
                    for (int i = 4; i < d.Length; i += 2)
                        data.Delete((string)d[i], (string)d[i + 1], id);
                    data.Save();
                    return TzCommandError.OK;
                };
            }
            handlers[TzCommand.CMD_PARTY_GET] = GetParty;
            handlers[TzCommand.CMD_PARTY_FIND] = GetParty;
            handlers[TzCommand.CMD_PARTY_SAVE] = SaveParty;
            handlers[TzCommand.CMD_PARTY_DEBTOR_SAVE] = delegate(TzSession s, DataSet q, DataSet r) { return SaveSide(s, q, r, debtorSide); };
            handlers[TzCommand.CMD_PARTY_CREDITOR_SAVE] = delegate(TzSession s, DataSet q, DataSet r) { return SaveSide(s, q, r, creditorSide); };
            handlers[TzCommand.CMD_PARTY_DEBTOR_DELETE] = delegate(TzSession s, DataSet q, DataSet r) { return DeleteSide(s, q, debtorSide); };
            handlers[TzCommand.CMD_PARTY_CREDITOR_DELETE] = delegate(TzSession s, DataSet q, DataSet r) { return DeleteSide(s, q, creditorSide); };
            handlers[TzCommand.CMD_TRANSACTION_GET] = GetTransaction;
            handlers[TzCommand.CMD_TRANSACTION_FIND] = GetTransaction;
            handlers[TzCommand.CMD_TRANSACTION_SAVE] = SaveTransaction;
            handlers[TzCommand.CMD_INVOICE_GET] = GetInvoice;
            handlers[TzCommand.CMD_INVOICE_FIND] = GetInvoice;
            handlers[TzCommand.CMD_INVOICE_SAVE] = SaveInvoice;
        }

        #region Processing

        /// <summary>Fills the reply of a query of one connection and returns its result</summary>
        public TzCommandError Answer(object connection, TzQuery query, TzQuery reply)
        {
            lock (data)
            {
                try
                {
                    if (query.Cmd == TzCommand.CMD_GLOBAL_LOGIN)
                        return Login(connection, query.DS, reply.DS);

                    TzSession session;
                    if (!sessions.TryGetValue(connection, out session))
                        return TzCommandError.USER_NOT_LOGINED;
                    Handler handler;
                    if (!handlers.TryGetValue(query.Cmd, out handler))
                        return TzCommandError.UNKNOWN_COMMAND;
                    return handler(session, query.DS, reply.DS);
                }
                catch (Exception ex)
                {
                    reply.DS.Tables.Clear();
                    DataTable table = reply.DS.Tables.Add("ErrorMessage");
                    table.Columns.Add("message", typeof(string));
                    table.Columns.Add("description", typeof(string));
                    table.Rows.Add(ex.Message, ex.ToString());
                    return TzCommandError.ERROR_MESSAGE;
                }
            }
        }

        /// <summary>Forgets the session of a closed connection</summary>
        public void Drop(object connection)
        {
            lock (data)
            {
                sessions.Remove(connection);
            }
        }

        /// <summary>Rows of a table that belong to the company and fiscal year of the session</summary>
        private List<DataRow> Rows(TzSession s, string tableName)
        {
            List<DataRow> rows = new List<DataRow>();
            DataTable table = data[tableName];
            bool byClient = table.Columns.Contains("clientFID");
            bool byYear = table.Columns.Contains("fiscalYearFID");
            foreach (DataRow row in table.Rows)
            {
                if (byClient && !row.IsNull("clientFID") && (int)row["clientFID"] != s.ClientID)
                    continue;
                if (byYear && !row.IsNull("fiscalYearFID") && (int)row["fiscalYearFID"] != s.FiscalYearID)
                    continue;
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>The first row of a table of the session whose column holds the value</summary>
        private DataRow RowOf(TzSession s, string tableName, string column, object value)
        {
            return Rows(s, tableName).Find(delegate(DataRow row) { return Equals(row[column], value); });
        }

        /// <summary>Stores a row and binds it to the company of the session when it names none</summary>
        private DataRow Store(TzSession s, string tableName, DataRow source, object key)
        {
            DataRow row = data.Store(tableName, source, key);
            if (row != null && row.Table.Columns.Contains("clientFID") && TzServerData.IsNewKey(row["clientFID"]))
                row["clientFID"] = s.ClientID;
            return row;
        }

        private static DataRow[] One(DataRow row)
        {
            return row == null ? new DataRow[0] : new DataRow[] { row };
        }

        #endregion

        #region Login, logout, global client

        private static byte[] Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
        }

        /// <summary>Checks user and password against the user accounts and opens a session</summary>
        private TzCommandError Login(object connection, DataSet request, DataSet reply)
        {
            DataRow login = request.Tables["GlobalLogin"].Rows[0];
            DataRow user = null;
            foreach (DataRow row in data["UserAccount"].Rows)
            {
                if (string.Equals((string)row["login"], (string)login["login"], StringComparison.OrdinalIgnoreCase))
                    user = row;
            }
            // The password comes in plain text; a crypted one can't be read without the key.
            bool isCrypted = !login.IsNull("isCrypted") && (bool)login["isCrypted"];
            if (user == null || isCrypted || user.IsNull("password")
                || Convert.ToBase64String((byte[])user["password"]) != Convert.ToBase64String(Hash(login["password"] as string)))
                return TzCommandError.GLOBAL_LOGIN_FAILED;

            TzSession session = new TzSession();
            session.Connection = connection;
            session.User = user;
            sessions[connection] = session;
            SelectClient(session, user.IsNull("currClientFID") ? -1 : (int)user["currClientFID"]);

            DataTable info = reply.Tables.Add("Info");
            info.Columns.Add("productVersion", typeof(string));
            info.Rows.Add(TzUtils.GetFileVersion());
            return TzCommandError.OK;
        }

        /// <summary>Stores the user's configuration and closes the session</summary>
        private TzCommandError Logout(TzSession s, DataSet request, DataSet reply)
        {
            DataTable user = request.Tables["User"];
            if (user != null && user.Rows.Count > 0 && !user.Rows[0].IsNull("config"))
            {
                s.User["config"] = user.Rows[0]["config"];
                data.Save();
            }
            sessions.Remove(s.Connection);
            return TzCommandError.OK;
        }

        /// <summary>Makes a company current (the first one when it is unknown) with its fiscal year and VAT period of today</summary>
        private void SelectClient(TzSession s, int clientID)
        {
            DataTable clients = data["Client"];
            DataRow client = data.Find("Client", clientID);
            if (client == null && clients.Rows.Count > 0)
                client = clients.Rows[0];
            s.ClientID = client == null ? -1 : (int)client["clientID"];
            s.FiscalYearID = -1;
            DateTime today = DateTime.Today;
            foreach (DataRow year in Sorted(data.Select("FiscalYear", "clientFID", s.ClientID)))
            {
                // the year of today, else the latest one
                if (s.FiscalYearID == -1 || (DateTime)year["dateFrom"] <= today)
                    s.FiscalYearID = (int)year["fiscalYearID"];
            }
            SelectVatPeriod(s);
        }

        /// <summary>Makes the VAT period of today current (else the first one) within the current fiscal year</summary>
        private void SelectVatPeriod(TzSession s)
        {
            DataRow year = data.Find("FiscalYear", s.FiscalYearID);
            s.VatPeriodID = -1;
            foreach (DataRow period in Sorted(data.Select("VATPeriod", "clientFID", s.ClientID)))
            {
                DateTime from = (DateTime)period["dateFrom"];
                if (year != null && (from < (DateTime)year["dateFrom"] || from > (DateTime)year["dateUntil"]))
                    continue;
                if (s.VatPeriodID == -1 || from <= DateTime.Today)
                    s.VatPeriodID = (int)period["vatPeriodID"];
            }
        }

        private static List<DataRow> Sorted(List<DataRow> rows)
        {
            rows.Sort(delegate(DataRow a, DataRow b) { return ((DateTime)a["dateFrom"]).CompareTo((DateTime)b["dateFrom"]); });
            return rows;
        }

        /// <summary>
        /// Adds the Current row and, by level, the companies, fiscal years and VAT periods: 0 all
        /// of them, 1 the current company with all its years and periods, 2 the current year and
        /// period, 3 the current period.
        /// </summary>
        private void AddGlobal(TzSession s, DataSet reply, int level)
        {
            DataTable current = reply.Tables.Add("Current");
            current.Columns.Add("currClientFID", typeof(int));
            current.Columns.Add("currFiscalYearFID", typeof(int));
            current.Columns.Add("currVatPeriodFID", typeof(int));
            current.Rows.Add(s.ClientID, s.FiscalYearID, s.VatPeriodID);
            if (level <= 1)
                data.CopyTo(reply, "Client", level == 0 ? (IEnumerable<DataRow>)data["Client"].Select() : One(data.Find("Client", s.ClientID)), "Client");
            if (level <= 2)
                data.CopyTo(reply, "FiscalYear", level <= 1 ? Sorted(data.Select("FiscalYear", "clientFID", s.ClientID)) : new List<DataRow>(One(data.Find("FiscalYear", s.FiscalYearID))), "FiscalYear");
            data.CopyTo(reply, "VATPeriod", level <= 1 ? Sorted(data.Select("VATPeriod", "clientFID", s.ClientID)) : new List<DataRow>(One(data.Find("VATPeriod", s.VatPeriodID))), "VATPeriod");
        }

        private TzCommandError GetGlobalClients(TzSession s, DataSet request, DataSet reply)
        {
            AddGlobal(s, reply, 0);
            return TzCommandError.OK;
        }

        /// <summary>
        /// Sets the company of the session and stores it as the user's current one; the user's
        /// other sessions follow and are told so (CMD_SYSTEM_GLOBAL_CLIENTS_UPDATED).
        /// </summary>
        private TzCommandError SetGlobalClient(TzSession s, DataSet request, DataSet reply)
        {
            int clientID = (int)request.Tables["Current"].Rows[0]["currClientFID"];
            if (data.Find("Client", clientID) == null)
                return TzCommandError.DATA_NOT_AVAILABLE;
            SelectClient(s, clientID);
            s.User["currClientFID"] = clientID;
            data.Save();
            AddGlobal(s, reply, 1);

            foreach (TzSession other in new List<TzSession>(sessions.Values))
            {
                if (other == s || other.User != s.User)
                    continue;
                SelectClient(other, clientID);
                TzQuery push = new TzQuery(TzCommand.CMD_SYSTEM_GLOBAL_CLIENTS_UPDATED);
                push.QueryType = TzQueryType.System;
                AddGlobal(other, push.DS, 0);
                TzPushEventHandler handler = Push;
                if (handler != null)
                    handler(other.Connection, push);
            }
            return TzCommandError.OK;
        }

        private TzCommandError SetGlobalFiscalYear(TzSession s, DataSet request, DataSet reply)
        {
            int yearID = (int)request.Tables["Current"].Rows[0]["currFiscalYearFID"];
            DataRow year = data.Find("FiscalYear", yearID);
            if (year == null || (int)year["clientFID"] != s.ClientID)
                return TzCommandError.DATA_NOT_AVAILABLE;
            s.FiscalYearID = yearID;
            SelectVatPeriod(s);
            AddGlobal(s, reply, 2);
            return TzCommandError.OK;
        }

        private TzCommandError SetGlobalVatPeriod(TzSession s, DataSet request, DataSet reply)
        {
            int periodID = (int)request.Tables["Current"].Rows[0]["currVatPeriodFID"];
            DataRow period = data.Find("VATPeriod", periodID);
            if (period == null || (int)period["clientFID"] != s.ClientID)
                return TzCommandError.DATA_NOT_AVAILABLE;
            s.VatPeriodID = periodID;
            AddGlobal(s, reply, 3);
            return TzCommandError.OK;
        }

        #endregion

        #region Accounts and balances

        /// <summary>
        /// Balance of an account from its starting balance and the postings of the company
        /// dated from (when given) up to a date: debit adds, credit subtracts, on the contra
        /// account the other way round, the VAT amount on the VAT account.
        /// </summary>
        private void Balance(TzSession s, DataRow account, DateTime from, DateTime until, out decimal balance, out decimal balanceFC)
        {
            int id = (int)account["accountID"];
            balance = 0;
            balanceFC = 0;
            if (from == DateTime.MinValue)
            {
                balance = account.IsNull("startingBalance") ? 0 : (decimal)account["startingBalance"];
                balanceFC = account.IsNull("startingBalanceFC") ? 0 : (decimal)account["startingBalanceFC"];
            }
            foreach (DataRow transaction in data.Select("Transaction", "clientFID", s.ClientID))
            {
                if (transaction.IsNull("docDate") || (DateTime)transaction["docDate"] < from || (DateTime)transaction["docDate"] > until)
                    continue;
                foreach (DataRow posting in data.Select("Posting", "transactionFID", transaction["transactionID"]))
                {
                    decimal sign = !posting.IsNull("isDebit") && (bool)posting["isDebit"] ? 1 : -1;
                    if (Equals(posting["accountFID"], id))
                    {
                        balance += sign * Amount(posting, "amount");
                        balanceFC += sign * Amount(posting, "fcAmount");
                    }
                    if (Equals(posting["contraAccountFID"], id))
                    {
                        balance -= sign * Amount(posting, "amount");
                        balanceFC -= sign * Amount(posting, "fcAmount");
                    }
                    if (Equals(posting["vatAccountFID"], id))
                    {
                        balance += sign * Amount(posting, "vatAmount");
                        balanceFC += sign * Amount(posting, "vatFcAmount");
                    }
                }
            }
        }

        private static decimal Amount(DataRow posting, string column)
        {
            return posting.IsNull(column) ? 0 : (decimal)posting[column];
        }

        /// <summary>The accounts; with a date range each carries its balance over the range</summary>
        private TzCommandError GetAccounts(TzSession s, DataSet request, DataSet reply)
        {
            data.CopyTo(reply, "Account", Rows(s, "Account"), "Account");
            DataTable range = request.Tables["Account"];
            if (range != null && range.Rows.Count > 0)
            {
                foreach (DataRow account in reply.Tables["Account"].Rows)
                {
                    decimal balance, balanceFC;
                    Balance(s, account, (DateTime)range.Rows[0]["dateFrom"], (DateTime)range.Rows[0]["dateUntil"], out balance, out balanceFC);
                    account["balance"] = balance;
                    account["balanceFC"] = balanceFC;
                }
            }
            return TzCommandError.OK;
        }

        /// <summary>One account of the company by its ID</summary>
        private TzCommandError GetAccountInfo(TzSession s, DataSet request, DataSet reply)
        {
            DataRow account = RowOf(s, "Account", "accountID", request.Tables["AccountInfo"].Rows[0]["accountID"]);
            if (account == null)
                return TzCommandError.DATA_NOT_AVAILABLE;
            data.CopyTo(reply, "Account", One(account), "Account");
            return TzCommandError.OK;
        }

        private TzCommandError GetAccountBalance(TzSession s, DataSet request, DataSet reply)
        {
            DataRow query = request.Tables["Account"].Rows[0];
            DataRow account = RowOf(s, "Account", "accountID", query["accountID"]);
            if (account == null)
                return TzCommandError.DATA_NOT_AVAILABLE;
            decimal balance, balanceFC;
            Balance(s, account, DateTime.MinValue, (DateTime)query["date"], out balance, out balanceFC);
            DataTable table = reply.Tables.Add("Account");
            table.Columns.Add("accountID", typeof(int));
            table.Columns.Add("balance", typeof(decimal));
            table.Columns.Add("balanceFC", typeof(decimal));
            table.Rows.Add(account["accountID"], balance, balanceFC);
            return TzCommandError.OK;
        }

        #endregion

        #region Parties

        /// <summary>A party with its persons, debtor, creditor and their pay methods</summary>
        private TzCommandError GetParty(TzSession s, DataSet request, DataSet reply)
        {
            DataRow query = request.Tables["Party"].Rows[0];
            string column = request.Tables["Party"].Columns.Contains("partyID") ? "partyID" : "partyNum";
            DataRow party = RowOf(s, "Party", column, query[column]);
            if (party == null)
                return TzCommandError.PARTY_NOT_FOUND;
            object id = party["partyID"];
            data.CopyTo(reply, "Party", One(party), "Party");
            data.CopyTo(reply, "Person", Persons(id, (int)TzPersonRole.PartyPerson), "PartyPerson");
            foreach (object[] side in new object[][] { debtorSide, creditorSide })
            {
                string name = (string)side[0];
                data.CopyTo(reply, name, data.Select(name, "partyFID", id), name);
                data.CopyTo(reply, "Person", Persons(id, (int)side[1]), name + "Person");
                data.CopyTo(reply, "PayMethod", PayMethods(id, (int)side[1]), name + "PayMethod");
            }
            return TzCommandError.OK;
        }

        private List<DataRow> Persons(object partyID, int role)
        {
            return data.Select("Person", "partyFID", partyID).FindAll(delegate(DataRow row) { return Equals(row["personRoleFID"], role); });
        }

        private List<DataRow> PayMethods(object partyID, int role)
        {
            return data.Select("PayMethod", "partyFID", partyID).FindAll(delegate(DataRow row) { return Equals(row["personRole"], role); });
        }

        /// <summary>Stores the person of a party in a role, one per party and role</summary>
        private DataRow StorePerson(TzSession s, DataSet request, object partyID, int role)
        {
            List<DataRow> persons = Persons(partyID, role);
            DataRow person = Store(s, "Person", request.Tables["Person"].Rows[0], persons.Count > 0 ? persons[0]["personID"] : null);
            person["partyFID"] = partyID;
            person["personRoleFID"] = role;
            return person;
        }

        /// <summary>Stores a party; isHaveDebtor and isHaveCreditor keep what SaveSide and DeleteSide set</summary>
        private TzCommandError SaveParty(TzSession s, DataSet request, DataSet reply)
        {
            DataRow source = request.Tables["Party"].Rows[0];
            DataRow stored = TzServerData.IsNewKey(source["partyID"]) ? null : data.Find("Party", source["partyID"]);
            object[] sides = { stored == null ? false : stored["isHaveDebtor"], stored == null ? false : stored["isHaveCreditor"] };
            DataRow party = Store(s, "Party", source, null);
            if (party == null)
                return TzCommandError.PARTY_NOT_FOUND;
            party["isHaveDebtor"] = sides[0];
            party["isHaveCreditor"] = sides[1];
            DataRow person = StorePerson(s, request, party["partyID"], (int)TzPersonRole.PartyPerson);
            data.Save();
            data.CopyTo(reply, "Party", One(party), "Party");
            data.CopyTo(reply, "Person", One(person), "Person");
            return TzCommandError.OK;
        }

        /// <summary>Stores the debtor or creditor of a party with its person and pay methods</summary>
        private TzCommandError SaveSide(TzSession s, DataSet request, DataSet reply, object[] side)
        {
            string name = (string)side[0];
            int role = (int)side[1];
            DataRow source = request.Tables[name].Rows[0];
            DataRow party = RowOf(s, "Party", "partyID", source["partyFID"]);
            if (party == null)
                return TzCommandError.PARTY_NOT_FOUND;
            object partyID = party["partyID"];
            List<DataRow> existing = data.Select(name, "partyFID", partyID);
            DataRow row = Store(s, name, source, existing.Count > 0 ? existing[0][TzServerData.KeyName(data[name])] : null);
            DataRow person = StorePerson(s, request, partyID, role);

            // the pay methods sent replace the stored ones
            List<DataRow> methods = new List<DataRow>();
            foreach (DataRow method in PayMethods(partyID, role))
                data["PayMethod"].Rows.Remove(method);
            foreach (DataRow source2 in request.Tables["PayMethod"].Rows)
            {
                DataRow method = Store(s, "PayMethod", source2, TzServerData.IsNewKey(source2["payMethodID"]) ? null : source2["payMethodID"]);
                method["partyFID"] = partyID;
                method["personRole"] = role;
                methods.Add(method);
            }
            party[(string)side[2]] = true;
            data.Save();
            data.CopyTo(reply, name, One(row), name);
            data.CopyTo(reply, "Person", One(person), "Person");
            data.CopyTo(reply, "PayMethod", methods, "PayMethod");
            return TzCommandError.OK;
        }

        private TzCommandError DeleteSide(TzSession s, DataSet request, object[] side)
        {
            string name = (string)side[0];
            object partyID = request.Tables[name].Rows[0]["partyFID"];
            DataRow party = RowOf(s, "Party", "partyID", partyID);
            if (party == null || data.Delete(name, "partyFID", partyID) == 0)
                return TzCommandError.PARTY_NOT_FOUND;
            foreach (DataRow row in Persons(partyID, (int)side[1]))
                data["Person"].Rows.Remove(row);
            foreach (DataRow row in PayMethods(partyID, (int)side[1]))
                data["PayMethod"].Rows.Remove(row);
            party[(string)side[2]] = false;
            data.Save();
            return TzCommandError.OK;
        }

        #endregion

        #region Transactions and invoices

        private List<DataRow> Postings(object transactionID)
        {
            List<DataRow> rows = data.Select("Posting", "transactionFID", transactionID);
            rows.Sort(delegate(DataRow a, DataRow b) { return Convert.ToInt32(a["postingIndex"] is DBNull ? 0 : a["postingIndex"]).CompareTo(Convert.ToInt32(b["postingIndex"] is DBNull ? 0 : b["postingIndex"])); });
            return rows;
        }

        private void AddTransaction(DataSet reply, DataRow transaction)
        {
            data.CopyTo(reply, "Transaction", One(transaction), "Transaction");
            data.CopyTo(reply, "Posting", Postings(transaction["transactionID"]), "Posting");
        }

        /// <summary>A transaction by its ID or by its voucher number in the fiscal year, with its postings</summary>
        private TzCommandError GetTransaction(TzSession s, DataSet request, DataSet reply)
        {
            DataTable query = request.Tables["Transaction"];
            string column = query.Columns.Contains("transactionID") ? "transactionID" : "docNum";
            DataRow transaction = RowOf(s, "Transaction", column, query.Rows[0][column]);
            if (transaction == null)
                return TzCommandError.AT_TRANSACTION_NOT_FOUND;
            AddTransaction(reply, transaction);
            return TzCommandError.OK;
        }

        /// <summary>
        /// Stores a transaction and replaces its postings with the ones sent. A new one without a
        /// number takes the next number of its number range (the one it names, else the fiscal
        /// year's range of its type); one with a number keeps it, and the range of its fiscal year
        /// whose next number it is advances. The range goes back in the reply.
        /// </summary>
        private DataRow StoreTransaction(TzSession s, DataSet request, DataSet reply, object key, object invoiceID)
        {
            DataRow source = request.Tables["Transaction"].Rows[0];
            DataRow transaction = Store(s, "Transaction", source, key);
            if (transaction == null)
                return null;
            if (TzServerData.IsNewKey(transaction["fiscalYearFID"]))
                transaction["fiscalYearFID"] = s.FiscalYearID;
            if (TzServerData.IsNewKey(source["transactionID"]))
            {
                DataRow range = data.Find("NumRange", transaction["numRangeFID"]);
                DataRow year = data.Find("FiscalYear", transaction["fiscalYearFID"]);
                int type = transaction.IsNull("transactionTypeFID") ? 0 : (int)transaction["transactionTypeFID"];
                if (!TzServerData.IsNewKey(transaction["docNum"]))
                    range = data.Select("NumRange", "fiscalYearFID", transaction["fiscalYearFID"]).Find(delegate(DataRow row) { return Equals(row["currNum"], transaction["docNum"]); });
                else if (range == null && year != null && type >= 0 && type < numRangeColumns.Length)
                    range = data.Find("NumRange", year[numRangeColumns[type]]);
                if (range != null)
                {
                    transaction["numRangeFID"] = range["numRangeID"];
                    transaction["docNum"] = range["currNum"];
                    range["currNum"] = (int)range["currNum"] + 1;
                    data.CopyTo(reply, "NumRange", One(range), "NumRange");
                }
            }
            transaction["userFID"] = s.User["userID"];
            transaction["userName"] = s.User["login"];
            transaction["modifyDate"] = DateTime.Now;

            DataTable postings = request.Tables["Posting"];
            if (postings != null)
            {
                object id = transaction["transactionID"];
                data.Delete("Posting", "transactionFID", id);
                foreach (DataRow source2 in postings.Rows)
                {
                    DataRow posting = data.Store("Posting", source2, TzServerData.IsNewKey(source2["postingID"]) ? Guid.NewGuid() : source2["postingID"]);
                    posting["transactionFID"] = id;
                    if (invoiceID != null)
                        posting["invoiceFID"] = invoiceID;
                }
            }
            return transaction;
        }

        private TzCommandError SaveTransaction(TzSession s, DataSet request, DataSet reply)
        {
            DataRow transaction = StoreTransaction(s, request, reply, null, null);
            if (transaction == null)
                return TzCommandError.AT_TRANSACTION_NOT_FOUND;
            data.Save();
            AddTransaction(reply, transaction);
            return TzCommandError.OK;
        }

        private void AddInvoice(DataSet reply, DataRow invoice)
        {
            data.CopyTo(reply, "Invoice", One(invoice), "Invoice");
            AddTransaction(reply, data.Find("Transaction", invoice["invoiceID"]));
        }

        /// <summary>An invoice by its ID or by its number and role, with its transaction and postings</summary>
        private TzCommandError GetInvoice(TzSession s, DataSet request, DataSet reply)
        {
            DataRow query = request.Tables["Invoice"].Rows[0];
            DataRow invoice = null;
            foreach (DataRow row in Rows(s, "Invoice"))
            {
                bool match = request.Tables["Transaction"] != null
                    ? Equals(row["invoiceID"], request.Tables["Transaction"].Rows[0]["transactionID"])
                    : Equals(row["invoiceNum"], query["invoiceNum"]);
                if (match && Equals(row["personRoleFID"], query["personRoleFID"]))
                    invoice = row;
            }
            if (invoice == null)
                return TzCommandError.INVOICE_NOT_FOUND;
            AddInvoice(reply, invoice);
            return TzCommandError.OK;
        }

        /// <summary>
        /// Stores an invoice and its transaction under one ID; a new one takes its voucher number
        /// from its number range and, when it has none, the same invoice number.
        /// </summary>
        private TzCommandError SaveInvoice(TzSession s, DataSet request, DataSet reply)
        {
            DataRow invoice = Store(s, "Invoice", request.Tables["Invoice"].Rows[0], null);
            if (invoice == null)
                return TzCommandError.INVOICE_NOT_FOUND;
            DataRow transaction = StoreTransaction(s, request, reply, invoice["invoiceID"], invoice["invoiceID"]);
            if (transaction.IsNull("transactionTypeFID"))
                transaction["transactionTypeFID"] = (int)TzTransactionType.Invoice;
            if (TzServerData.IsNewKey(invoice.IsNull("invoiceNum") ? null : invoice["invoiceNum"]))
                invoice["invoiceNum"] = transaction["docNum"];
            foreach (string column in new string[] { "fiscalYearFID", "docNum", "docDate" })
                invoice[column] = transaction[column];
            data.Save();
            AddInvoice(reply, invoice);
            return TzCommandError.OK;
        }

        #endregion
    }
}
