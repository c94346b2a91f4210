/*
 * Sends party, debtor, creditor, transaction and invoice commands to the server and answers VAT,
 * pay type and pay term lookups from caches that fill on first use. Every server call builds
 * request DataTables inside a TzQuery's DataSet and hands the query to ProcessQuery. On an OK
 * reply it reads named tables from the result and Imports their rows into the caller's row
 * objects, which are changed in place. The load-all methods refill the shared partyList,
 * transactionList and invoiceList, while the single-item methods Reset or overwrite the object
 * they were given. Any exception becomes INTERNAL_API_EXCEPTION, so callers check the returned
 * TzCommandError instead of catching.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using IxtaVik;

namespace PelvaTor
{
    #region TzClientManager

    public partial class TzClientManager : System.Windows.Forms.IMessageFilter, IDisposable
    {
        #region public methods

        // find numrange
        public int FindNumRangeID(string numRangeCode)
        {
            // Returns the row's ID, or -1 when FindNumRange gives null; FindVATID, FindPayTypeID
            // and FindPayTermID use the same -1 convention for an unknown key.
            NumRangeRow numRange = this.FindNumRange(numRangeCode);
            return numRange != null ? numRange.ID : -1;
        }

        // find VAT code by vatCode
        public VATRow FindVAT(string vatCode)
        {
            // The VAT cache fills on first use. Because the test is on Count, a load that leaves
            // hashVATs empty is tried again on every later call.
            if (hashVATs.Count == 0)
                LoadVATCodes();
            // An unknown code yields null rather than throwing; FindVATID turns that null into -1
            // and FillVATPostingByCode into false.
            return hashVATs.ContainsKey(vatCode) ? hashVATs[vatCode] : null;
        }
        // find VAT code ID by vatCode
        public int FindVATID(string vatCode)
        {
            // Example: a code absent from hashVATs gives null from FindVAT, so the result is -1
            // and not a VAT ID.
            VATRow vat = this.FindVAT(vatCode);
            return vat != null ? vat.ID : -1;
        }

        // find PayType by payTypeName
        public PayTypeRow FindPayType(string payTypeName)
        {
            // Same lazy fill as FindVAT: LoadPayTypes runs only while hashPayTypes is empty, and
            // the lookup is keyed by pay type name, not by a code.
            if (hashPayTypes.Count == 0)
                LoadPayTypes();
            return hashPayTypes.ContainsKey(payTypeName) ? hashPayTypes[payTypeName] : null;
        }
        // find PayType ID by payTypeName
        public int FindPayTypeID(string payTypeName)
        {
            PayTypeRow payType = this.FindPayType(payTypeName);
            return payType != null ? payType.ID : -1;
        }

        // find PayTerm by payTermCode
        public PayTermRow FindPayTerm(string payTermCode)
        {
            // Pay terms use the same lazy fill; LoadPayTerms runs only while hashPayTerms is
            // empty, and the key is the pay term code.
            if (hashPayTerms.Count == 0)
                LoadPayTerms();
            return hashPayTerms.ContainsKey(payTermCode) ? hashPayTerms[payTermCode] : null;
        }
        // find PayTerm ID by payTermCode
        public int FindPayTermID(string payTermCode)
        {
            PayTermRow payTerm = this.FindPayTerm(payTermCode);
            return payTerm != null ? payTerm.ID : -1;
        }

        // fill VAT data of posting
        public bool FillVATPosting(PostingRow posting, VATRow vat)
        {
            // A null posting or a null VAT row leaves the posting unchanged and returns false;
            // this is how an unknown code reaches the caller of FillVATPostingByCode.
            if (posting == null || vat == null)
                return false;
            // Copies the VAT ID, its account, rate, quote and inclusive flag onto the posting,
            // overwriting earlier VAT values; nothing is sent to the server.
            posting.VatFID = vat.ID;
            posting.VatAccountFID = vat.AccountFID;
            posting.VatPercent = vat.Rate;
            posting.VatQuote = vat.Quote;
            posting.IsInclusive = vat.IsInclusive;
            return true;
        }
        /// <summary>
        /// Chains FindVAT into FillVATPosting, so the first call may trigger LoadVATCodes, and an
        /// unknown code returns false with the posting untouched.
        /// </summary>
        public bool FillVATPostingByCode(PostingRow posting, string vatCode)
        {
            return this.FillVATPosting(posting, this.FindVAT(vatCode));
        }

        // get account's balance
        public TzCommandError GetAccountBalance(AccountRow account, out decimal balance, out decimal balanceFC)
        {
            // Uses the end date of the current fiscal year (FiscalYear.DateUntil) as the balance
            // date, not the current date.
            return GetAccountBalanceByDate(account, this.FiscalYear.DateUntil, out balance, out balanceFC);
        }
        /// <summary>
        /// Both outputs are zeroed before the try, so they hold zero whenever the server reports an
        /// error; the method returns the server's code or INTERNAL_API_EXCEPTION.
        /// </summary>
        public TzCommandError GetAccountBalanceByDate(AccountRow account, DateTime date, out decimal balance, out decimal balanceFC)
        {
            balance = 0;
            balanceFC = 0;
            try
            {
                // A null account is not rejected here; it goes to the server as accountID -1, and
                // the server's reply decides the result.
                int accountID = -1;
                if (account != null)
                    accountID = account.ID;
                // The request carries one Account row with accountID and date, and the reply
                // reuses the table name Account, adding balance and balanceFC columns.
                using (TzQuery query = new TzQuery(TzCommand.CMD_GET_ACCOUNT_CUSTOM_BALANCE))
                {
                    // input request
                    DataTable dtAccount = new DataTable("Account");
                    // The table is built on its own and then added to query.DS, which matches the
                    // Tables.Add(name) form used by most other methods.
                    dtAccount.Columns.Add("accountID", typeof(int));
                    dtAccount.Columns.Add("date", typeof(DateTime));
                    DataRow newRow = dtAccount.NewRow();
                    newRow["accountID"] = accountID;
                    newRow["date"] = date;
                    dtAccount.Rows.Add(newRow);
                    query.DS.Tables.Add(dtAccount);
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        // Outputs are read only on OK; any other code is returned with both
                        // outputs still zero.
                        if (resultQuery.Result == TzCommandError.OK)
                        {
                            dtAccount = resultQuery.DS.Tables["Account"];
                            // The balance columns are cast directly to decimal. A missing row or a
                            // DBNull throws here and becomes INTERNAL_API_EXCEPTION.
                            balance = (decimal)dtAccount.Rows[0]["balance"];
                            balanceFC = (decimal)dtAccount.Rows[0]["balanceFC"];
                        }
                        return resultQuery.Result;
                    }
                }
            }
            catch (Exception)
            {
                // Covers failures while building the request, in ProcessQuery and while reading
                // the reply. If the balance cast succeeded and only balanceFC failed, balance
                // keeps the value it read.
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // get account's balance
        public TzCommandError GetAccountBalanceByCode(string code, out decimal balance, out decimal balanceFC)
        {
            // The account comes from FindAccount and the date from the fiscal year end.
            // FindAccount's result goes straight to GetAccountBalanceByDate, which sends -1 for a
            // null account.
            return GetAccountBalanceByDate(this.FindAccount(code), this.FiscalYear.DateUntil, out balance, out balanceFC);
        }
        public TzCommandError GetAccountBalanceByCodeAndDate(string code, DateTime date, out decimal balance, out decimal balanceFC)
        {
            // Same as GetAccountBalanceByCode, except that the caller supplies the balance date.
            return GetAccountBalanceByDate(this.FindAccount(code), date, out balance, out balanceFC);
        }

        // load all parties
        public TzCommandError LoadParties()
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // No request tables are added; the command alone asks for the full party list.
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTIES_LOAD))
                {
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        // partyList is cleared only after an OK reply, so a failed call keeps the
                        // previous list intact.
                        if (error == TzCommandError.OK)
                        {
                            DataTable dtParty = resultQuery.DS.Tables["Party"];
                            partyList.Clear();
                            // Each reply row becomes a new PartyRow. If an Import throws partway
                            // through, partyList holds the rows added so far and the method
                            // returns INTERNAL_API_EXCEPTION.
                            foreach (DataRow row in dtParty.Rows)
                            {
                                PartyRow party = new PartyRow();
                                party.Import(row);
                                partyList.Add(party);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // load existing party
        public TzCommandError LoadParty(PartyRow party)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // aParty is the same object as party, so every change below lands on the caller's
                // instance.
                PartyRow aParty = party;
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_GET))
                {
                    // input request
                    DataTable dtParty = query.DS.Tables.Add("Party");
                    // The request has a Party table holding only partyID and a Settings table with
                    // withAdditionalData set to false.
                    dtParty.Columns.Add("partyID", typeof(int));
                    DataRow newRow = dtParty.NewRow();
                    // party.ID is read here, so a null party throws and the method returns
                    // INTERNAL_API_EXCEPTION.
                    newRow["partyID"] = party.ID;
                    dtParty.Rows.Add(newRow);
                    DataTable dtSettings = query.DS.Tables.Add("Settings");
                    dtSettings.Columns.Add("withAdditionalData", typeof(bool));
                    newRow = dtSettings.NewRow();
                    newRow["withAdditionalData"] = false;
                    dtSettings.Rows.Add(newRow);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // All eight reply tables are fetched by name up front, even when the
                            // party turns out to have no debtor or creditor part.
                            DataTable dtParties = resultQuery.DS.Tables["Party"];
                            DataTable dtPersons = resultQuery.DS.Tables["PartyPerson"];
                            DataTable dtDebtors = resultQuery.DS.Tables["Debtor"];
                            DataTable dtDebtPersons = resultQuery.DS.Tables["DebtorPerson"];
                            DataTable dtDebtPayMethods = resultQuery.DS.Tables["DebtorPayMethod"];
                            DataTable dtCreditors= resultQuery.DS.Tables["Creditor"];
                            DataTable dtCredPersons = resultQuery.DS.Tables["CreditorPerson"];
                            DataTable dtCredPayMethods = resultQuery.DS.Tables["CreditorPayMethod"];
                            // clear
                            aParty.Reset();
                            // The server reports success with zero party rows when the ID is not
                            // found. In that case the party stays in its Reset state, and the call
                            // still returns OK.
                            if (dtParties.Rows.Count > 0)
                            {
                                // Only the first row of Party and of PartyPerson is used;
                                // PartyPerson is indexed without a count check.
                                aParty.Import(dtParties.Rows[0]);
                                aParty.Person.Import(dtPersons.Rows[0]);
                                // IsHaveDebtor is read from the party row just imported, so the
                                // party must be imported before this test.
                                if (aParty.IsHaveDebtor)
                                {
                                    aParty.Debtor.Import(dtDebtors.Rows[0]);
                                    aParty.Debtor.Person.Import(dtDebtPersons.Rows[0]);
                                    // Every DebtorPayMethod row in the reply is appended to the
                                    // debtor's PayMethods.
                                    foreach (DataRow row in dtDebtPayMethods.Rows)
                                    {
                                        PayMethodRow rowPayMethod = new PayMethodRow();
                                        rowPayMethod.Import(row);
                                        aParty.Debtor.PayMethods.Add(rowPayMethod);
                                    }
                                }
                                else
                                {
                                    // Without a debtor, the debtor part is reset and given this
                                    // party's ID both through its partyFID field and on its
                                    // person, so the blank debtor stays tied to the party.
                                    aParty.Debtor.Reset();
                                    aParty.Debtor[TzDebtorFilter.partyFID].Value = aParty.ID;
                                    aParty.Debtor.Person.PartyFID = aParty.ID;
                                }
                                // The creditor side mirrors the debtor side, using the Creditor,
                                // CreditorPerson and CreditorPayMethod tables.
                                if (aParty.IsHaveCreditor)
                                {
                                    // Creditor data come from the first Creditor and
                                    // CreditorPerson rows, followed by every CreditorPayMethod
                                    // row.
                                    aParty.Creditor.Import(dtCreditors.Rows[0]);
                                    aParty.Creditor.Person.Import(dtCredPersons.Rows[0]);
                                    foreach (DataRow row in dtCredPayMethods.Rows)
                                    {
                                        PayMethodRow rowPayMethod = new PayMethodRow();
                                        rowPayMethod.Import(row);
                                        aParty.Creditor.PayMethods.Add(rowPayMethod);
                                    }
                                }
                                else
                                {
                                    // As with the debtor, a party without a creditor gets a reset
                                    // creditor whose partyFID and person PartyFID carry the
                                    // party's ID.
                                    aParty.Creditor.Reset();
                                    aParty.Creditor[TzCreditorFilter.partyFID].Value = aParty.ID;
                                    aParty.Creditor.Person.PartyFID = aParty.ID;
                                }
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // save changes of single party
        public TzCommandError SaveParty(PartyRow party)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // committed is the same object as party, so the reply overwrites the caller's
                // instance.
                PartyRow committed = party;
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_SAVE))
                {
                    // input request
                    DataTable dtParty = party.ExportToDataTable();
                    // Only the party row and its person are sent; debtor and creditor parts are
                    // saved separately through SaveDebtor and SaveCreditor.
                    query.DS.Tables.Add(dtParty);
                    DataTable dtPerson = party.Person.ExportToDataTable();
                    query.DS.Tables.Add(dtPerson);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            dtParty = resultQuery.DS.Tables["Party"];
                            // The reply's person table is named Person here, whereas LoadParty and
                            // FindParty read PartyPerson.
                            dtPerson = resultQuery.DS.Tables["Person"];
                            // commit
                            committed.Reset();
                            // With no party row returned, the party stays reset and the method
                            // still reports OK.
                            if (dtParty.Rows.Count > 0)
                            {
                                // Only the party and person are re-imported from the reply; no
                                // debtor or creditor tables are read after the save.
                                committed.Import(dtParty.Rows[0]);
                                committed.Person.Import(dtPerson.Rows[0]);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // delete existing party 
        public TzCommandError DeleteParty(PartyRow party)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // Only party.ID is sent; nothing else of the party is exported.
                PartyRow committed = party;
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_DELETE))
                {
                    // input request
                    DataTable dtParty = query.DS.Tables.Add("Party");
                    dtParty.Columns.Add("partyID", typeof(int));
                    DataRow newRow = dtParty.NewRow();
                    newRow["partyID"] = party.ID;
                    dtParty.Rows.Add(newRow);
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        // On OK the caller's party is Reset; on any other code it is left exactly
                        // as it was.
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                            committed.Reset();
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // find party by its num
        public TzCommandError FindParty(int partyNum, out PartyRow party)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // party is assigned before the request, so the out parameter is set on every
                // normal return; the catch sets it to null.
                party = new PartyRow();
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_FIND))
                {
                    // input request
                    DataTable dtPartyNum = query.DS.Tables.Add("Party");
                    // Looks up by party number (partyNum), not by the ID that LoadParty and
                    // DeleteParty send.
                    dtPartyNum.Columns.Add("partyNum", typeof(int));
                    DataRow newRow = dtPartyNum.NewRow();
                    newRow["partyNum"] = partyNum;
                    dtPartyNum.Rows.Add(newRow);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            DataTable dtParties = resultQuery.DS.Tables["Party"];
                            DataTable dtPersons = resultQuery.DS.Tables["PartyPerson"];
                            DataTable dtDebtors = resultQuery.DS.Tables["Debtor"];
                            DataTable dtDebtPersons = resultQuery.DS.Tables["DebtorPerson"];
                            DataTable dtDebtPayMethods = resultQuery.DS.Tables["DebtorPayMethod"];
                            DataTable dtCreditors = resultQuery.DS.Tables["Creditor"];
                            DataTable dtCredPersons = resultQuery.DS.Tables["CreditorPerson"];
                            DataTable dtCredPayMethods = resultQuery.DS.Tables["CreditorPayMethod"];
                            // commit
                            party.Reset();
                            // No matching party number leaves a fresh, reset PartyRow in the out
                            // parameter, with OK returned. Callers cannot tell "not found"
                            // from the error code alone.
                            if (dtParties.Rows.Count > 0)
                            {
                                party.Import(dtParties.Rows[0]);
                                party.Person.Import(dtPersons.Rows[0]);
                                // Unlike LoadParty, a party without a debtor or creditor gets no
                                // blank part linked to its ID here; those parts are neither reset
                                // nor given a partyFID.
                                if (party.IsHaveDebtor)
                                {
                                    party.Debtor.Import(dtDebtors.Rows[0]);
                                    party.Debtor.Person.Import(dtDebtPersons.Rows[0]);
                                    foreach (DataRow row in dtDebtPayMethods.Rows)
                                    {
                                        PayMethodRow rowPayMethod = new PayMethodRow();
                                        rowPayMethod.Import(row);
                                        party.Debtor.PayMethods.Add(rowPayMethod);
                                    }
                                }
                                if (party.IsHaveCreditor)
                                {
                                    party.Creditor.Import(dtCreditors.Rows[0]);
                                    party.Creditor.Person.Import(dtCredPersons.Rows[0]);
                                    foreach (DataRow row in dtCredPayMethods.Rows)
                                    {
                                        PayMethodRow rowPayMethod = new PayMethodRow();
                                        rowPayMethod.Import(row);
                                        party.Creditor.PayMethods.Add(rowPayMethod);
                                    }
                                }
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                // After an exception the out value is null, whereas a lookup with no match yields
                // a reset PartyRow; together with the return code, callers can tell the two apart.
                party = null;
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // save changes of the debtor part
        public TzCommandError SaveDebtor(DebtorRow debtor)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_DEBTOR_SAVE))
                {
                    // input request
                    DataTable dtParty = debtor.ExportToDataTable();
                    // The request holds the debtor row, its person and all of its pay methods as a
                    // single table.
                    query.DS.Tables.Add(dtParty);
                    DataTable dtPerson = debtor.Person.ExportToDataTable();
                    query.DS.Tables.Add(dtPerson);
                    // CreateTableSchema on a fresh PayMethodRow supplies the column layout, and
                    // ExportToDataRow writes each pay method into it, so an empty PayMethods list
                    // sends an empty table.
                    DataTable dtPayMethods = new PayMethodRow().CreateTableSchema();
                    foreach (PayMethodRow row in debtor.PayMethods)
                        row.ExportToDataRow(dtPayMethods);
                    query.DS.Tables.Add(dtPayMethods);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // retrieve request
                            dtParty = resultQuery.DS.Tables["Debtor"];
                            // The reply tables are named Debtor, Person and PayMethod. The debtor
                            // is imported directly, without the Reset that SaveParty does first.
                            dtPerson = resultQuery.DS.Tables["Person"];
                            dtPayMethods = resultQuery.DS.Tables["PayMethod"];
                            // Rows[0] is read without a count check. An empty reply throws and is
                            // reported as INTERNAL_API_EXCEPTION.
                            debtor.Import(dtParty.Rows[0]);
                            debtor.Person.Import(dtPerson.Rows[0]);
                            // Rows returned by the server replace debtor.PayMethods.
                            debtor.PayMethods.Clear();
                            foreach (DataRow row in dtPayMethods.Rows)
                            {
                                PayMethodRow rowPayMethod = new PayMethodRow();
                                rowPayMethod.Import(row);
                                debtor.PayMethods.Add(rowPayMethod);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // delete existing debtor 
        public TzCommandError DeleteDebtor(DebtorRow debtor)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_DEBTOR_DELETE))
                {
                    // input request
                    DataTable dtDebtor = query.DS.Tables.Add("Debtor");
                    dtDebtor.Columns.Add("partyFID", typeof(int));
                    DataRow newRow = dtDebtor.NewRow();
                    // The debtor is identified only by its PartyFID, the owning party's ID; no
                    // other debtor field is sent.
                    newRow["partyFID"] = debtor.PartyFID;
                    dtDebtor.Rows.Add(newRow);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        // On OK only the debtor row is reset; the PartyRow that owns it is not
                        // touched.
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                            debtor.Reset();
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // save changes of the creditor part
        public TzCommandError SaveCreditor(CreditorRow creditor)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_CREDITOR_SAVE))
                {
                    // input request
                    DataTable dtParty = creditor.ExportToDataTable();
                    // The request has the same shape as in SaveDebtor: the creditor row, its
                    // person, and a pay method table filled from creditor.PayMethods.
                    query.DS.Tables.Add(dtParty);
                    DataTable dtPerson = creditor.Person.ExportToDataTable();
                    query.DS.Tables.Add(dtPerson);
                    DataTable dtPayMethods = new PayMethodRow().CreateTableSchema();
                    foreach (PayMethodRow row in creditor.PayMethods)
                        row.ExportToDataRow(dtPayMethods);
                    query.DS.Tables.Add(dtPayMethods);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // retrieve request
                            dtParty = resultQuery.DS.Tables["Creditor"];
                            // The first rows of Creditor and Person are read without a count
                            // check, so an empty reply ends in INTERNAL_API_EXCEPTION.
                            dtPerson = resultQuery.DS.Tables["Person"];
                            dtPayMethods = resultQuery.DS.Tables["PayMethod"];
                            creditor.Import(dtParty.Rows[0]);
                            creditor.Person.Import(dtPerson.Rows[0]);
                            // Rows returned by the server replace creditor.PayMethods.
                            creditor.PayMethods.Clear();
                            foreach (DataRow row in dtPayMethods.Rows)
                            {
                                PayMethodRow rowPayMethod = new PayMethodRow();
                                rowPayMethod.Import(row);
                                creditor.PayMethods.Add(rowPayMethod);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // delete existing creditor 
        public TzCommandError DeleteCreditor(CreditorRow creditor)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_PARTY_CREDITOR_DELETE))
                {
                    // input request
                    DataTable dtDebtor = query.DS.Tables.Add("Creditor");
                    // The creditor is identified only by its PartyFID; on OK the local creditor
                    // row is reset.
                    dtDebtor.Columns.Add("partyFID", typeof(int));
                    DataRow newRow = dtDebtor.NewRow();
                    newRow["partyFID"] = creditor.PartyFID;
                    dtDebtor.Rows.Add(newRow);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                            creditor.Reset();
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // load all transactions
        public TzCommandError LoadTransactions()
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // Same pattern as LoadParties: no request tables are sent, and transactionList is
                // replaced only after an OK reply.
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_TRANSACTIONS_LOAD))
                {
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            DataTable dtTransaction = resultQuery.DS.Tables["Transaction"];
                            transactionList.Clear();
                            // If an Import throws midway, transactionList keeps the rows added so
                            // far and the method returns INTERNAL_API_EXCEPTION.
                            foreach (DataRow row in dtTransaction.Rows)
                            {
                                TransactionRow transaction = new TransactionRow();
                                transaction.Import(row);
                                transactionList.Add(transaction);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // load existing transaction
        public TzCommandError LoadTransaction(TransactionRow transaction)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_TRANSACTION_GET))
                {
                    // input request
                    DataTable dtIn = new DataTable("Transaction");
                    // The request pairs the transaction's Guid ID with a fixed transactionTypeFID
                    // of 2; LoadInvoice sends 3 in the same column.
                    dtIn.Columns.Add("transactionID", typeof(Guid));
                    dtIn.Columns.Add("transactionTypeFID", typeof(int));
                    DataRow newRow = dtIn.NewRow();
                    newRow["transactionID"] = transaction.ID;
                    newRow["transactionTypeFID"] = 2;
                    dtIn.Rows.Add(newRow);
                    query.DS.Tables.Add(dtIn);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // result 
                            DataTable dtTransaction = resultQuery.DS.Tables["Transaction"];
                            DataTable dtPostings = resultQuery.DS.Tables["Posting"];
                            // commit
                            transaction.Reset();
                            // The first Transaction row is required, and an empty table throws
                            // into the catch; after it, every Posting row is appended to
                            // transaction.Postings.
                            transaction.Import(dtTransaction.Rows[0]);
                            foreach (DataRow row in dtPostings.Rows)
                            {
                                PostingRow posting = new PostingRow();
                                posting.Import(row);
                                transaction.Postings.Add(posting);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // save changes of single transaction
        public TzCommandError SaveTransaction(TransactionRow transaction)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_TRANSACTION_SAVE))
                {
                    // input request
                    DataTable dtTransaction = transaction.ExportToDataTable();
                    // The request holds the transaction row and a Posting table built from a fresh
                    // PostingRow schema, with one row per local posting.
                    query.DS.Tables.Add(dtTransaction);
                    DataTable dtPostings = new PostingRow().CreateTableSchema();
                    foreach (PostingRow posting in transaction.Postings)
                        posting.ExportToDataRow(dtPostings);
                    query.DS.Tables.Add(dtPostings);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        // On OK the reply is imported and then passed to RefreshNumRange. On any
                        // other code the caller's transaction stays as it was sent, and no refresh
                        // takes place.
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // retrieve request
                            dtTransaction = resultQuery.DS.Tables["Transaction"];
                            dtPostings = resultQuery.DS.Tables["Posting"];
                            // The reply replaces the caller's transaction in order: Reset, the
                            // first Transaction row, then every returned posting. RefreshNumRange
                            // runs only after this import.
                            transaction.Reset();
                            transaction.Import(dtTransaction.Rows[0]);
                            foreach (DataRow row in dtPostings.Rows)
                            {
                                PostingRow posting = new PostingRow();
                                posting.Import(row);
                                transaction.Postings.Add(posting);
                            }
                            // commit numrange commits
                            RefreshNumRange(resultQuery);
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // delete existing transaction 
        public TzCommandError DeleteTransaction(TransactionRow transaction)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_TRANSACTION_DELETE))
                {
                    // input request
                    DataTable dtTransaction = new DataTable("Transaction");
                    // Only the Guid ID is sent; on OK the caller's transaction is Reset, and
                    // otherwise it is left untouched.
                    dtTransaction.Columns.Add("transactionID", typeof(Guid));
                    DataRow newRow = dtTransaction.NewRow();
                    newRow["transactionID"] = transaction.ID;
                    dtTransaction.Rows.Add(newRow);
                    query.DS.Tables.Add(dtTransaction);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            transaction.Reset();
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // find transaction by docNum
        public TzCommandError FindTransaction(int docNum, out TransactionRow transaction)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // Assigned first so the out parameter is set on every normal return; the catch
                // replaces it with null.
                transaction = new TransactionRow();
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_TRANSACTION_FIND))
                {
                    // input request
                    DataTable dtIn = new DataTable("Transaction");
                    // The lookup is by docNum and otherwise follows LoadTransaction. With no
                    // matching Transaction row, Rows[0] throws, the method returns
                    // INTERNAL_API_EXCEPTION and transaction is null.
                    dtIn.Columns.Add("docNum", typeof(int));
                    DataRow newRow = dtIn.NewRow();
                    newRow["docNum"] = docNum;
                    dtIn.Rows.Add(newRow);
                    query.DS.Tables.Add(dtIn);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // result 
                            DataTable dtTransaction = resultQuery.DS.Tables["Transaction"];
                            DataTable dtPostings = resultQuery.DS.Tables["Posting"];
                            // commit
                            transaction.Reset();
                            transaction.Import(dtTransaction.Rows[0]);
                            foreach (DataRow row in dtPostings.Rows)
                            {
                                PostingRow posting = new PostingRow();
                                posting.Import(row);
                                transaction.Postings.Add(posting);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                transaction = null;
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // load all invoices
        public TzCommandError LoadInvoices()
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                // Same pattern as LoadParties: invoiceList is cleared and refilled only after an
                // OK reply.
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_INVOICES_LOAD))
                {
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            DataTable dtInvoice = resultQuery.DS.Tables["Invoice"];
                            invoiceList.Clear();
                            foreach (DataRow row in dtInvoice.Rows)
                            {
                                InvoiceRow Invoice = new InvoiceRow();
                                Invoice.Import(row);
                                invoiceList.Add(Invoice);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // load existing invoice and their transactions
        public TzCommandError LoadInvoice(InvoiceRow invoice)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_INVOICE_GET))
                {
                    // input request
                    DataTable dtIn = new DataTable("Transaction");
                    // The request holds a Transaction table with invoice.ID and a fixed
                    // transactionTypeFID of 3, plus an Invoice table carrying the invoice's
                    // personRoleFID.
                    dtIn.Columns.Add("transactionID", typeof(Guid));
                    dtIn.Columns.Add("transactionTypeFID", typeof(int));
                    DataRow newRow = dtIn.NewRow();
                    newRow["transactionID"] = invoice.ID;
                    newRow["transactionTypeFID"] = 3;
                    dtIn.Rows.Add(newRow);
                    query.DS.Tables.Add(dtIn);
                    // Tables.Add(name) creates and attaches a new table, so dtIn now points to the
                    // Invoice table while the Transaction table stays in the request.
                    dtIn = query.DS.Tables.Add("Invoice");
                    dtIn.Columns.Add("personRoleFID", typeof(int));
                    newRow = dtIn.NewRow();
                    newRow["personRoleFID"] = invoice.PersonRoleFID;
                    dtIn.Rows.Add(newRow);
                    // call
                    DataTable dtPostings = null;
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // commit
                            invoice.Reset();
                            // The reset invoice is filled from the first Invoice row, its
                            // Transaction from the first Transaction row, and its postings from
                            // every Posting row.
                            dtIn = resultQuery.DS.Tables["Invoice"];
                            DataTable dtTransaction = resultQuery.DS.Tables["Transaction"];
                            dtPostings = resultQuery.DS.Tables["Posting"];
                            invoice.Import(dtIn.Rows[0]);
                            invoice.Transaction.Import(dtTransaction.Rows[0]);
                            foreach (DataRow row in dtPostings.Rows)
                            {
                                PostingRow posting = new PostingRow();
                                posting.Import(row);
                                invoice.Transaction.Postings.Add(posting);
                            }
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // save changes of single invoice
        public TzCommandError SaveInvoice(InvoiceRow invoice)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_INVOICE_SAVE))
                {
                    // input request
                    DataTable dtIn = invoice.ExportToDataTable();
                    // The invoice row and its transaction row are always sent. A Posting table is
                    // added only when the transaction has postings, so an invoice without postings
                    // sends two tables.
                    query.DS.Tables.Add(dtIn);
                    DataTable dtTransaction = invoice.Transaction.ExportToDataTable();
                    query.DS.Tables.Add(dtTransaction);
                    DataTable dtPostings = null;
                    if (invoice.Transaction.Postings.Count > 0)
                    {
                        dtPostings = new PostingRow().CreateTableSchema();
                        foreach (PostingRow posting in invoice.Transaction.Postings)
                            posting.ExportToDataRow(dtPostings);
                        query.DS.Tables.Add(dtPostings);
                    }
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        // On OK the reply is imported and then passed to RefreshNumRange; any
                        // other code leaves the invoice unchanged and skips the refresh.
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                        {
                            // The Reset happens before the reply tables are read. A missing reply
                            // table or an empty Invoice table then throws, which leaves the
                            // invoice reset while INTERNAL_API_EXCEPTION is returned.
                            invoice.Reset();
                            dtIn = resultQuery.DS.Tables["Invoice"];
                            dtTransaction = resultQuery.DS.Tables["Transaction"];
                            dtPostings = resultQuery.DS.Tables["Posting"];
                            // commit
                            invoice.Import(dtIn.Rows[0]);
                            // The transaction part is imported only when exactly one Transaction
                            // row comes back; with zero or several rows the invoice keeps only its
                            // own fields, and postings are not read.
                            if (dtTransaction.Rows.Count == 1)
                            {
                                invoice.Transaction.Import(dtTransaction.Rows[0]);
                                // dtPostings now refers to the reply's Posting table, and every
                                // row is appended to invoice.Transaction.Postings.
                                foreach (DataRow row in dtPostings.Rows)
                                {
                                    PostingRow posting = new PostingRow();
                                    posting.Import(row);
                                    invoice.Transaction.Postings.Add(posting);
                                }
                            }
                            // commit numrange commits
                            RefreshNumRange(resultQuery);
                        }
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // delete existing invoice 
        public TzCommandError DeleteInvoice(InvoiceRow invoice)
        {
            TzCommandError error = TzCommandError.OK;
            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_INVOICE_DELETE))
                {
                    // input request
                    DataTable dtInvoice = query.DS.Tables.Add("Invoice");
                    // The invoice is identified by its Guid in an invoiceID column; on OK the
                    // caller's invoice is Reset, and otherwise it is left as it was.
                    dtInvoice.Columns.Add("invoiceID", typeof(Guid));
                    DataRow newRow = dtInvoice.NewRow();
                    newRow["invoiceID"] = invoice.ID;
                    dtInvoice.Rows.Add(newRow);
                    // call
                    using (TzQuery resultQuery = ProcessQuery(query))
                    {
                        error = resultQuery.Result;
                        if (error == TzCommandError.OK)
                            invoice.Reset();
                    }
                }
                return error;
            }
            catch (Exception)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        #endregion
    }

    #endregion
}
