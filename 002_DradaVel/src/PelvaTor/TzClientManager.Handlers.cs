/*
 * Part of TzClientManager: server request helpers, event handlers and a window-message filter.
 * FindInvoice and LoadAccountsCore build a TzQuery and may add a parameter table; they send it
 * through ProcessQuery and, on OK, import the returned tables into row objects, with exceptions
 * becoming INTERNAL_API_EXCEPTION. RefreshNumRange copies start and current numbers from a query
 * result into the NumRangeRow that FindNumRange returns. The handlers forward client and server
 * events to the manager's On methods or to ReadQuery, and switch the wait cursor as SendLocker
 * locks and unlocks. PreFilterMessage swallows listed messages while UserLocker or SendLocker is
 * locked, except for windows in allowedHandleList.
 */
using System;
using System.Threading;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxtaVik;

namespace PelvaTor
{
    #region TzClientManager

    public partial class TzClientManager : IMessageFilter, IDisposable
    {
        #region Atributes

        private static int delay = 100;

        #endregion

        #region Methods

        /// <summary>
        /// Looks up one invoice on the server, with its transaction and all postings. On success
        /// `invoice` holds the server's data; on any exception it is null and the result is
        /// `TzCommandError.INTERNAL_API_EXCEPTION`. When the server returns an error code, `invoice` is an empty,
        /// unfilled `InvoiceRow`.
        /// </summary>
        public TzCommandError FindInvoice(int invoiceNum, bool debtorOrCreditor, out InvoiceRow invoice)
        {
            TzCommandError result = TzCommandError.OK;
            DataTable invoiceTable;
            DataRow invoiceRow;
            DataTable transactionTable;
            DataTable postingTable;
            PostingRow postingRow;

            try
            {
                // Created before the query so invoice is non-null on every return that does not
                // pass through the catch.
                invoice = new InvoiceRow();
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_INVOICE_FIND))
                {
                    invoiceTable = query.DS.Tables.Add("Invoice");
                    invoiceTable.Columns.Add("invoiceNum", typeof(System.Int32));
                    invoiceTable.Columns.Add("personRoleFID", typeof(System.Int32));
                    invoiceRow = invoiceTable.NewRow();
                    invoiceRow["invoiceNum"] = invoiceNum;
                    // true selects DebtorPerson and false CreditorPerson; the server receives the
                    // role as its int value in personRoleFID.
                    invoiceRow["personRoleFID"] = debtorOrCreditor ? (int)TzPersonRole.DebtorPerson : (int)TzPersonRole.CreditorPerson;
                    invoiceTable.Rows.Add(invoiceRow);

                    transactionTable = null;
                    postingTable = null;

                    // The reply comes back as TzQuery r, which has its own using block and is read
                    // through r.Result and r.DS.
                    using (TzQuery r = ProcessQuery(query))
                    {
                        result = r.Result;
                        if (result == TzCommandError.OK)
                        {
                            invoice.Reset();

                            // Fill invoice attributes
                            invoiceTable = r.DS.Tables["Invoice"];
                            transactionTable = r.DS.Tables["Transaction"];
                            postingTable = r.DS.Tables["Posting"];
                            // Rows[0] of Invoice and Transaction are read without a count check.
                            // An OK reply lacking them throws, and the catch then returns
                            // INTERNAL_API_EXCEPTION with invoice set to null.
                            invoice.Import(invoiceTable.Rows[0]);
                            invoice.Transaction.Import(transactionTable.Rows[0]);
                            // Every Posting row becomes a new PostingRow appended to
                            // invoice.Transaction.Postings, in the table's row order.
                            foreach (DataRow row in postingTable.Rows)
                            {
                                postingRow = new PostingRow();
                                postingRow.Import(row);
                                invoice.Transaction.Postings.Add(postingRow);
                            }
                        }
                    }
                }

                return result;
            }

            catch (Exception e)
            {
                invoice = null;
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        // Load accounts from server
        private TzCommandError LoadAccountsCore(DateTime dateFrom, DateTime dateUntil)
        {
            TzCommandError result = TzCommandError.OK;
            DataTable dataTable, accountTable;
            AccountRow accountRow;

            try
            {
                using (TzQuery query = new TzQuery(this, TzCommand.CMD_COA_ACCOUNTS_GET))
                {
                    // The range is sent only when both dates differ from DateTime.MinValue. For
                    // example, MinValue for dateFrom with any dateUntil adds no Account table, so
                    // the request carries no range.
                    if (dateFrom != DateTime.MinValue && dateUntil != DateTime.MinValue)
                    {
                        dataTable = query.DS.Tables.Add("Account");
                        dataTable.Columns.Add("dateFrom", typeof(System.DateTime));
                        dataTable.Columns.Add("dateUntil", typeof(System.DateTime));
                        dataTable.Rows.Add(dataTable.NewRow());
                        dataTable.Rows[0]["dateFrom"] = dateFrom;
                        dataTable.Rows[0]["dateUntil"] = dateUntil;
                    }
                    using (TzQuery r = ProcessQuery(query))
                    {
                        result = r.Result;
                        if (result == TzCommandError.OK)
                        {
                            accountTable = r.DS.Tables["Account"];

                            // Fill account attributes
                            accountList.Clear();
                            // Together with accountList.Clear above, this runs only after an OK
                            // reply, so a server error code keeps the previously loaded accounts.
                            hashAccounts.Clear();

                            foreach (DataRow row in accountTable.Rows)
                            {
                                accountRow = new AccountRow();
                                accountRow.Import(row);
                                accountList.Add(accountRow);
                                // hashAccounts is keyed by account Code. If an exception is thrown
                                // inside the loop, both caches keep only the rows added before it.
                                hashAccounts.Add(accountRow.Code, accountRow);
                            }
                        }
                    }
                }

                return result;
            }

            catch (Exception e)
            {
                return TzCommandError.INTERNAL_API_EXCEPTION;
            }
        }

        /// <summary>
        /// Reads only the first NumRange row in readQuery.DS; an empty table changes nothing.
        /// </summary>
        private void RefreshNumRange(TzQuery readQuery)
        {
            TzDataTable numRangeTable = new TzDataTable(TzTable.NumRange, readQuery.DS);
            TzDataRow currentDataRow;
            NumRangeRow currentNumRange;

            if (numRangeTable.Rows.Count > 0)
            {
                currentDataRow = numRangeTable.Rows[0];
                currentNumRange = FindNumRange(currentDataRow[TzNumRangeFilter.code].StringValue);
                // The code finds the candidate, and its ID must also match, so a cached range with
                // the same code but a different ID is left as is.
                if (currentNumRange != null && currentNumRange.ID == currentDataRow.ID)
                {
                    currentNumRange.StartNum = currentDataRow[TzNumRangeFilter.startNum].IntValue;
                    currentNumRange.CurrNum = currentDataRow[TzNumRangeFilter.currNum].IntValue;
                }
            }
        }

        #endregion

        #region Events implementation

        private void SendLocker_OnLock(object sender, EventArgs e)
        {
            // Applies only when useWaitCursor is set; OnUnlock below restores Cursors.Default
            // under the same condition.
            if (useWaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        private void SendLocker_OnUnlock(object sender, EventArgs e)
        {
            if (useWaitCursor)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void client_Droped()
        {
            OnDisconnectRequired();
        }

        /// <summary>
        /// Nothing happens if no handler is assigned to `ServerRestartRequired`.
        /// </summary>
        private void client_ServerRestartNeeded()
        {
            if (ServerRestartRequired != null)
            {
                ServerRestartRequired();
            }
        }

        private void server_Started()
        {
            OnServerStarted();
        }

        private void server_Stoped()
        {
            OnServerStoped();
        }

        private void server_Exited()
        {
            OnServerExited();
        }

        /// <summary>
        /// Every query the server reports as processed is passed on to ReadQuery.
        /// </summary>
        private void server_QueryProcessed(TzQuery query)
        {
            ReadQuery(query);
        }

        #endregion

        #region IMessageFilter implemenation

        // blocking mechanism - because of DDE

        public bool PreFilterMessage(ref Message m)
        {
            // the User is locked
            if (UserLocker.Locked && !allowedHandleList.Contains(m.HWnd))
            {
                // Returning true keeps the message from being dispatched, so only message ids in
                // blockedMessages are swallowed. Windows in allowedHandleList get everything, and
                // the SendLocker check below is not reached while the user is locked.
                return blockedMessages.Contains(m.Msg);
            }

            // the Send is locked
            if (SendLocker.Locked && !allowedHandleList.Contains(m.HWnd))
            {
                if (useWaitCursor)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }

                // user does not care about waiting and wants to cancel
                if (m.Msg == 0x100 && (int)m.WParam == 3 && (int)m.LParam == 21364737)
                {
                    // After Abort the message is not filtered: control falls through to return
                    // false, so it is dispatched normally.
                    Abort();
                }

                else
                {
                    return blockedMessages.Contains(m.Msg);
                }
            }

            return false;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose delegates to Done, then SuppressFinalize tells the runtime not to run a
            // finalizer for this object.
            Done();
            GC.SuppressFinalize(this);
        }

        #endregion


        #region TzQueryData

        /// <summary>
        /// Per-command wait state keyed by cmdGuid. query holds the command's TzQuery, and both
        /// ManualResetEvents start unsignaled.
        /// </summary>
        class TzQueryData : IDisposable
        {

            public Guid cmdGuid;

            public TzQuery query = null;

            public ManualResetEvent waitRecieveEvent = new ManualResetEvent(false);

            public ManualResetEvent waitEvent = new ManualResetEvent(false);

            public TzQueryData(Guid cmdGuid)
            {
                this.cmdGuid = cmdGuid;
            }



            #region IDisposable Members

            public void Dispose()
            {
                if (waitRecieveEvent != null)
                {
                    // Each event is Set before Close so any thread blocked on it is released
                    // rather than left waiting; nulling the field makes a second Dispose skip it.
                    waitRecieveEvent.Set();

                    waitRecieveEvent.Close();

                    waitRecieveEvent = null;
                }

                if (waitEvent != null)
                {
                    waitEvent.Set();

                    waitEvent.Close();

                    waitEvent = null;
                }

                query = null;
            }

            #endregion
        }

        #endregion


    }

    #endregion

}
