// This is a small working replacement of the OBBENIX accounting server, which is not here.
// TzNetClient is a client connection inside the server process: it takes the queries of one
// TzClientManager and lets the server answer them on a worker thread.
using System;
using System.Threading;
using IxtaVik;

namespace ObbenixSLIB
{
    /// <summary>
    /// Local connection of one client to TzServer. One query at a time is in flight.
    /// </summary>
    public class TzNetClient
    {
        private readonly TzServer server;
        private Guid currentGuid = Guid.Empty;
        private Guid abortedGuid = Guid.Empty;

        public event NullEventHandler ServerRestartNeeded;
        public event NullEventHandler Droped;

        internal TzNetClient(TzServer server)
        {
            this.server = server;
        }

        /// <summary>Sends a query; the reply comes through TzServer.QueryProcessed</summary>
        public void Query(TzQuery query)
        {
            if (query.QueryType == TzQueryType.Abort)
            {
                abortedGuid = query.CmdGUID;
                return;
            }
            currentGuid = query.CmdGUID;
            Thread thread = new Thread(delegate() { server.Process(this, query); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Marks the query in flight as aborted; it is answered with ABORT</summary>
        public void AbortThread()
        {
            abortedGuid = currentGuid;
        }

        internal bool IsAborted(Guid guid)
        {
            return guid != Guid.Empty && guid == abortedGuid;
        }

        internal void Drop()
        {
            TzDelegateProvider.GenerateEvent(Droped);
        }
    }
}
