// This is a small working replacement of the OBBENIX accounting server, which is not here.
// TzServerListener serves the clients that connect over TCP on a loopback port: it reads each
// query with TzQuery.Read, lets TzCommandProcessor answer it and sends the reply with TzQuery.Send.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IxtaVik;

namespace ObbenixSLIB
{
    /// <summary>
    /// TCP side of the server: one thread per connection, one query at a time.
    /// </summary>
    public class TzServerListener
    {
        private readonly TzCommandProcessor processor;
        private readonly TcpListener listener;
        private readonly List<Socket> connections = new List<Socket>();

        /// <param name="port">Port on 127.0.0.1; 0 takes a free one</param>
        public TzServerListener(TzCommandProcessor processor, int port)
        {
            this.processor = processor;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>The port listened on</summary>
        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            processor.Push += new TzPushEventHandler(processor_Push);
            Thread thread = new Thread(AcceptLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Stops listening and closes all connections</summary>
        public void Stop()
        {
            processor.Push -= new TzPushEventHandler(processor_Push);
            listener.Stop();
            lock (connections)
            {
                foreach (Socket socket in connections)
                    socket.Close();
                connections.Clear();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    // the listener was stopped
                    return;
                }
                lock (connections)
                    connections.Add(socket);
                Thread thread = new Thread(delegate() { Serve(socket); });
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void Serve(Socket socket)
        {
            try
            {
                while (true)
                {
                    TzQuery query = new TzQuery();
                    if (!query.Read(socket))
                        break;
                    // a query is answered before the next one is read, so an abort comes too late
                    if (query.QueryType == TzQueryType.Abort)
                        continue;
                    using (TzQuery reply = new TzQuery(query.Cmd))
                    {
                        reply.CmdGUID = query.CmdGUID;
                        reply.Result = processor.Answer(socket, query, reply);
                        Send(socket, reply);
                    }
                    query.Dispose();
                }
            }
            catch (Exception)
            {
                // the connection was closed
            }
            finally
            {
                processor.Drop(socket);
                lock (connections)
                    connections.Remove(socket);
                socket.Close();
            }
        }

        private static void Send(Socket socket, TzQuery query)
        {
            lock (socket)
            {
                query.Send(socket);
            }
        }

        private void processor_Push(object connection, TzQuery query)
        {
            Socket socket = connection as Socket;
            if (socket == null)
                return;
            try
            {
                Send(socket, query);
            }
            catch (Exception)
            {
                // the connection is closing; its thread drops it
            }
        }
    }
}
