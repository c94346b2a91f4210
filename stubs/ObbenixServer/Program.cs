// This is a small working replacement of the OBBENIX accounting server, which is not here.
// Program starts it as a program of its own: TzServer over its data file, and the TCP listener.
using System;
using System.IO;
using System.Threading;
using IxtaVik;

namespace ObbenixSLIB
{
    internal static class Program
    {
        /// <summary>
        /// ObbenixServer.exe [PORT [DATAFILE]]: listens on 127.0.0.1:PORT (default
        /// TzTypesSettings.ServerPort) until Ctrl+C; DATAFILE defaults to TzServer.DataFile.
        /// </summary>
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : TzTypesSettings.ServerPort;
            if (args.Length > 1)
                TzServer.DataFile = Path.GetFullPath(args[1]);

            // The clients of this machine see the mutex and start no server of their own.
            using (Mutex mutex = new Mutex(false, "OBBENIX Server Mutex"))
            {
                TzServer server = new TzServer();
                server.Start();
                TzServerListener listener = new TzServerListener(server.Processor, port);
                listener.Start();
                Console.WriteLine("OBBENIX server replacement on 127.0.0.1:{0}, data {1}", listener.Port, TzServer.DataFile);

                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
                {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.WaitOne();
                listener.Stop();
                server.Close();
            }
            return 0;
        }
    }
}
