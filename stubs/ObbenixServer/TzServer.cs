// This is a small working replacement of the OBBENIX accounting server, which is not here.
// It keeps the in-process mechanics the client uses (one instance, start/stop, local clients,
// queries answered through QueryProcessed); what it answers to each command is in TzCommandProcessor.
using System;
using System.Collections.Generic;
using System.Threading;
using IxtaVik;

namespace ObbenixSLIB
{
    /// <summary>
    /// In-process OBBENIX server. The last one created is Instance until it is closed.
    /// </summary>
    public partial class TzServer
    {
        private static TzServer instance = null;
        private readonly object sync = new object();
        private readonly List<TzNetClient> clients = new List<TzNetClient>();
        private bool isRunning = false;
        private bool isAllowExit = true;
        private bool isExitMainThread = true;

        public event NullEventHandler  Started;
        public event NullEventHandler  Stoped;
        public event NullEventHandler  Exited;
        public event QueryEventHandler QueryProcessed;

        public TzServer()
        {
            instance = this;
        }

        /// <summary>Current server of this process, null when none is open</summary>
        public static TzServer Instance
        {
            get { return instance; }
        }

        public bool IsAllowExit
        {
            get { return isAllowExit; }
            set { isAllowExit = value; }
        }

        public bool IsExitMainThread
        {
            get { return isExitMainThread; }
            set { isExitMainThread = value; }
        }

        public bool IsRunning
        {
            get { return isRunning; }
        }

        public void Start()
        {
            lock (sync)
            {
                if (isRunning)
                    return;
                isRunning = true;
            }
            TzDelegateProvider.GenerateEvent(Started);
        }

        /// <summary>Starts the server on another thread; the handle is set when the start ends</summary>
        public EventWaitHandle StartAsync()
        {
            ManualResetEvent done = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    Start();
                }
                finally
                {
                    done.Set();
                }
            });
            return done;
        }

        /// <summary>Stops the server and drops its local clients</summary>
        public void Stop()
        {
            TzNetClient[] dropped;
            lock (sync)
            {
                if (!isRunning)
                    return;
                isRunning = false;
                dropped = clients.ToArray();
                clients.Clear();
            }
            foreach (TzNetClient client in dropped)
                client.Drop();
            TzDelegateProvider.GenerateEvent(Stoped);
        }

        public void Close()
        {
            Stop();
            if (instance == this)
                instance = null;
            TzDelegateProvider.GenerateEvent(Exited);
        }

        /// <summary>A client in this process; null when the server does not run</summary>
        public TzNetClient CreateLocalClient()
        {
            lock (sync)
            {
                if (!isRunning)
                    return null;
                TzNetClient client = new TzNetClient(this);
                clients.Add(client);
                return client;
            }
        }

        public void DoneLocalClient(TzNetClient client)
        {
            lock (sync)
            {
                clients.Remove(client);
            }
            if (processor != null)
                processor.Drop(client);
        }

        /// <summary>Answers a query of a client and hands the reply to QueryProcessed</summary>
        internal void Process(TzNetClient client, TzQuery query)
        {
            TzQuery reply = new TzQuery(query.Cmd);
            reply.CmdGUID = query.CmdGUID;
            reply.QueryType = TzQueryType.Data;
            if (!isRunning)
                reply.Result = TzCommandError.DISCONNECT;
            else if (client.IsAborted(query.CmdGUID))
                reply.Result = TzCommandError.ABORT;
            else
                reply.Result = Processor.Answer(client, query, reply);
            TzDelegateProvider.GenerateEvent(QueryProcessed, reply);
        }
    }
}
