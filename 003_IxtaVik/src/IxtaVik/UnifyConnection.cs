/*
 * Wraps one SqlConnection and an optional SqlTransaction for IDBInfo users and adds an abort flag.
 * The connection and transaction methods catch exceptions, write the type and message to the
 * console and return false instead of throwing. The expected order is CreateConnection, optionally
 * BeginTransaction, then Commit or Rollback, and finally CloseConnection. Command code reports
 * each SqlCommand through CheckState, which remembers the command so Abort can cancel it and tells
 * the caller whether to stop.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace IxtaVik
{
    public class UnifyConnection : IDBInfo
    {
        public UnifyConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Runs on a separate thread started by Abort. It cuts the remembered command's timeout to
        /// one second and cancels it, rolls back any open transaction, then clears every connection
        /// pool in the process.
        /// </summary>
        private void Thread_Abort()
        {
            if (command != null)
            {
                command.ResetCommandTimeout();
                command.CommandTimeout = 1;
                command.Cancel();
            }
            RollbackTransaction();
            SqlConnection.ClearAllPools();
        }

        #region Members
        #region IDBInfo Members

        public int AccountID
        {
            get
            {
                // Always -1 for this connection.
                return -1;
            }
        }

        public bool IsAborted
        {
            get
            {
                return isAborted;
            }
        }

        public DateTime LastTimeStamp
        {
            get
            {
                // Returns the current time on each read; assigned values are discarded.
                return DateTime.Now;
            }
            set {}
        }
        #endregion
        #endregion

        #region Public Methods

        public SqlConnection DBConnection
        {
            get
            {
                return sqlConnection;

            }
        }

        public SqlTransaction DBTransaction
        {
            get
            {
                return sqlTransaction;

            }
        }

        public bool CreateConnection()
        {
            try
            {
                // If Open fails, the unopened connection remains assigned.
                this.sqlConnection = new SqlConnection(connectionString);
                this.sqlConnection.Open();
            }
            catch(Exception e)
            {
                Console.WriteLine("CreateConnection: {0}", e.GetType());
                Console.WriteLine("  Message: {0}", e.Message);
                return false;
            }
            return true;
        }

        public bool CheckConnection()
        {
            if (this.sqlConnection == null)
                return false;
            try
            {
                // Reopens a connection that is not Open; returns false if it was never created or
                // if reopening fails.
                if (this.sqlConnection.State != ConnectionState.Open)
                {
                    this.sqlConnection.Open();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CheckConnection: {0}", e.GetType());
                Console.WriteLine("  Message: {0}", e.Message);
                return false;
            }
            return true;
        }

        public bool CloseConnection()
        {
            if (this.sqlConnection == null)
                return false;
            try
            {
                if (this.sqlConnection.State != ConnectionState.Closed)
                {
                    this.sqlConnection.Close();
                }
                // The field is cleared only after a successful close, so CreateConnection is
                // needed before reuse.
                this.sqlConnection = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("CheckConnection: {0}", e.GetType());
                Console.WriteLine("  Message: {0}", e.Message);
                return false;
            }
            return true;
        }

        public bool BeginTransaction()
        {
            try
            {
                // Requires an open connection from CreateConnection; without one the call fails
                // and returns false. ReadUncommitted lets commands read rows that other
                // transactions have not yet committed.
                sqlTransaction = sqlConnection.BeginTransaction(IsolationLevel.ReadUncommitted);

            }
            catch(Exception e)
            {
                Console.WriteLine("BeginTransaction: {0}", e.GetType());
                Console.WriteLine("  Message: {0}", e.Message);
                return false;
            }
            return true;
        }

        public bool RollbackTransaction()
        {
            // Having no transaction counts as success.
            if (sqlTransaction == null)
                return true;
            
            try
            {
                sqlTransaction.Rollback();
                // Cleared only on success, so after a failed rollback the transaction is still
                // held.
                sqlTransaction = null;
            }
            catch(Exception e)
            {
                Console.WriteLine("RollbackTransaction: {0}", e.GetType());
                Console.WriteLine("  Message: {0}", e.Message);
                return false;
            }
            return true;
        }

        public bool CommitTransaction()
        {
            if (sqlTransaction == null)
                return true;
            
            try
            {
                sqlTransaction.Commit();
                // Cleared only on success, as in RollbackTransaction.
                sqlTransaction = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("CommitTransaction: {0}", e.GetType());
                Console.WriteLine("  Message: {0}", e.Message);
                return false;
            }
            return true;
        }

        public  TzCommandError CheckState(SqlCommand cmd)
        {
            command = cmd;
            // Returns ABORT from the first check after Abort until Reset clears the flag.
            if (isAborted)
                return TzCommandError.ABORT;
            else
                return TzCommandError.OK;
        }

        public void Abort()
        {
            isAborted = true;
            Thread threadAbort = new Thread(new ThreadStart(Thread_Abort));
            threadAbort.Start();
            // Join blocks the caller until the cancel and rollback finish, so Abort returns only
            // after the cleanup is done.
            threadAbort.Join();
        }

        public void Reset()
        {
            // Clears the flag and the remembered command so the next operation can run; the
            // connection and transaction are left as they are.
            isAborted = false;
            command = null;
        }

        #endregion

        private SqlConnection sqlConnection;
        private SqlTransaction sqlTransaction;
        private string connectionString;
        private SqlCommand command;
        private bool isAborted = false;
    }
}
