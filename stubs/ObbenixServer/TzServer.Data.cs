// This is a small working replacement of the OBBENIX accounting server, which is not here.
// The data side of TzServer: the data file, and the processor that answers the queries of the
// local clients (and, through TzServerListener, of the TCP clients).
using System;
using System.IO;
using IxtaVik;

namespace ObbenixSLIB
{
    public partial class TzServer
    {
        /// <summary>The data file; by default ObbenixData.xml beside the program</summary>
        public static string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObbenixData.xml");

        private TzCommandProcessor processor = null;

        /// <summary>Answers the queries over the data of DataFile, opened on first use</summary>
        public TzCommandProcessor Processor
        {
            get
            {
                lock (sync)
                {
                    if (processor == null)
                    {
                        processor = new TzCommandProcessor(new TzServerData(DataFile));
                        processor.Push += new TzPushEventHandler(processor_Push);
                    }
                    return processor;
                }
            }
        }

        /// <summary>A query the server sends on its own reaches the local clients like a reply</summary>
        private void processor_Push(object connection, TzQuery query)
        {
            if (connection is TzNetClient)
                TzDelegateProvider.GenerateEvent(QueryProcessed, query);
        }
    }
}
