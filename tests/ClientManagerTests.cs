using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IxtaVik;
using Microsoft.Win32;
using ObbenixSLIB;
using PelvaTor;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The jobs of TzClientManager's own methods that Manager does not send, and the error paths
    /// of its connection, against the server replacement on a free loopback port.
    /// </summary>
    public class ClientManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own copy of the data
        /// file and its own listener, and writes made by one test never reach another.
        /// </summary>
        private readonly string dataFile = Path.GetTempFileName();
        private readonly TzServerListener server;
        private readonly string address;

        public ClientManagerTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObbenixData.xml"), dataFile, true);
            // Port 0 lets the listener take any free loopback port; the address is then built from
            // the port it actually took.
            server = new TzServerListener(new TzCommandProcessor(new TzServerData(dataFile)), 0);
            server.Start();
            address = "127.0.0.1:" + server.Port;
        }

        public void Dispose()
        {
            // The listener is stopped before the copy is deleted, which also closes every
            // connection a test left open.
            server.Stop();
            File.Delete(dataFile);
        }

        private static TzClientManager Login(string address)
        {
            TzClientManager client = new TzClientManager();
            string msg;
            Assert.True(client.Connect(address, out msg), msg);
            Assert.True(client.Login("admin", "admin", null, false, false, out msg), msg);
            return client;
        }

        [Fact]
        public void ListsTheCompaniesForClientAdministration()
        {
            using (TzClientManager client = Login(address))
            {
                string name = null;
                // The handler reads the first row of the Client table in the reply; the copied
                // data file must list "Muster AG" there.
                client.OnGetClients += delegate(TzQuery query) { name = (string)query.DS.Tables["Client"].Rows[0]["name"]; };
                Assert.Equal(TzCommandError.OK, client.GetClients());
                Assert.Equal("Muster AG", name);
            }
        }

        [Fact]
        public void ReadsTheDataOfOneAccount()
        {
            using (TzClientManager client = Login(address))
            {
                decimal balance = -1;
                client.OnCOAGetAccountInfo += delegate(DataSet ds) { balance = (decimal)ds.Tables["Account"].Rows[0]["startingBalance"]; };
                // Account 2 must have a starting balance of 10000 in the data file.
                client.Query_COAAccountInfoGet(2);
                Assert.Equal(10000m, balance);

                // Account 99 does not exist, so the handler is never called: balance keeps its -1
                // marker and CmdError tells why.
                balance = -1;
                client.Query_COAAccountInfoGet(99);
                Assert.Equal(-1m, balance);
                Assert.Equal(TzCommandError.DATA_NOT_AVAILABLE, client.CmdError);
            }
        }

        [Fact]
        public void OlderServerIsRefusedUnlessNonCompatibleLoginIsAllowed()
        {
            // a server that accepts every login and names an older version
            TcpListener old = new TcpListener(IPAddress.Loopback, 0);
            old.Start();
            // Whatever the command, this server replies with one Info row whose productVersion is
            // "0.0.1", so the login is always refused as incompatible.
            Thread thread = new Thread(delegate()
            {
                try
                {
                    using (Socket socket = old.AcceptSocket())
                    {
                        TzQuery query = new TzQuery();
                        while (query.Read(socket))
                        {
                            TzQuery reply = new TzQuery(query.Cmd);
                            reply.CmdGUID = query.CmdGUID;
                            DataTable info = reply.DS.Tables.Add("Info");
                            info.Columns.Add("productVersion", typeof(string));
                            info.Rows.Add("0.0.1");
                            reply.Send(socket);
                            query = new TzQuery();
                        }
                    }
                }
                catch (Exception)
                {
                    // the client or the test closed the connection
                }
            });
            thread.IsBackground = true;
            thread.Start();
            try
            {
                using (TzClientManager client = new TzClientManager())
                {
                    string msg;
                    Assert.True(client.Connect("127.0.0.1:" + ((IPEndPoint)old.LocalEndpoint).Port, out msg), msg);
                    // The refused login names the server's version in its message and leaves a
                    // positive CompatibleResult.
                    Assert.False(client.Login("admin", "admin", null, false, false, out msg));
                    Assert.Contains("0.0.1", msg);
                    Assert.True(client.CompatibleResult > 0);

                    // With AllowNonCompatibleLogin the same reply is accepted and the message is
                    // empty.
                    client.AllowNonCompatibleLogin = true;
                    Assert.True(client.Login("admin", "admin", null, false, false, out msg));
                    Assert.Equal(string.Empty, msg);
                }
            }
            finally
            {
                // Stopping the listener in finally makes AcceptSocket throw, so the fake server's
                // thread ends even when an assert fails.
                old.Stop();
            }
        }

        [Fact]
        public void DroppedConnectionAsksForDisconnectAndAbortDisconnects()
        {
            using (TzClientManager client = Login(address))
            {
                ManualResetEvent required = new ManualResetEvent(false);
                client.DisconnectRequired += delegate { required.Set(); };
                bool disconnected = false;
                client.ServerDisconnected += delegate { disconnected = true; };

                // Stopping the server closes the client's socket. DisconnectRequired is raised on
                // another thread, so the test waits up to 5 seconds; until Abort, commands give
                // DISCONNECT_REQUIRED.
                server.Stop();
                Assert.True(required.WaitOne(5000));
                Assert.Equal(TzCommandError.DISCONNECT_REQUIRED, client.LoadAccounts());

                // Abort raises ServerDisconnected before it returns and clears
                // IsDisconnectRequired; after that, commands give DISCONNECT.
                client.Abort();
                Assert.True(disconnected);
                Assert.False(client.IsDisconnectRequired);
                Assert.Equal(TzCommandError.DISCONNECT, client.LoadAccounts());

                string msg;
                Assert.False(client.Connect(address, out msg));
                Assert.NotEqual(string.Empty, msg);
            }
        }

        [Fact]
        public void StandaloneClientUsesTheInProcessServerForLocalhost()
        {
            // Writes to HKLM, so the test needs rights to write there. The old SetupKind and the
            // static TzServer.DataFile are restored in finally, because both outlive this test.
            const string key = @"Software\Obbenix Software\Obbenix";
            RegistryKey settings = Registry.LocalMachine.CreateSubKey(key);
            object setupKind = settings.GetValue("SetupKind");
            string defaultDataFile = TzServer.DataFile;
            try
            {
                // With a Standalone setup, "localhost" is served by the in-process TzServer over
                // TzServer.DataFile, pointed here at this test's copy.
                settings.SetValue("SetupKind", "Standalone");
                settings.Flush();
                TzServer.DataFile = dataFile;

                using (TzClientManager client = Login("localhost"))
                {
                    Assert.True(client.IsLocal);
                    Assert.Equal(TzCommandError.OK, client.LoadAccounts());
                    // The copied data file holds 9 accounts.
                    Assert.Equal(9, client.Accounts.Count);
                    Assert.Equal(TzCommandError.OK, client.Logout());
                    client.Disconnect();
                    // Disconnect stops the in-process server; leaving the using block closes it,
                    // so Instance is null afterwards.
                    Assert.False(TzServer.Instance.IsRunning);
                }
                Assert.Null(TzServer.Instance);
            }
            finally
            {
                TzServer.DataFile = defaultDataFile;
                if (setupKind != null) settings.SetValue("SetupKind", setupKind);
                else settings.DeleteValue("SetupKind", false);
                settings.Close();
            }
        }
    }
}
