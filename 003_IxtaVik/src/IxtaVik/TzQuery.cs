/*
 * Sends a DataSet and file attachments over a Socket as one binary message, and rebuilds them on
 * the receiving side. Send writes the DataSet as XML with its schema and can zip it as a single
 * entry, working either in memory or through temp files. It then writes a 32-byte header, the
 * payload, and for each attachment a 260-byte name-and-size header followed by the file bytes.
 * Read reverses this: it checks the header checksum, takes size, command, result, compression and
 * storage mode from the header, fills the DataSet, and saves attachments to temp files marked for
 * deletion. Dispose frees the DataSet, unless a caller assigned it, and deletes those received
 * files.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace IxtaVik
{
    public class TzQuery : IDisposable, ICloneable
    {

#region Fields

        /// <summary>
        /// Header Size in bytes
        /// </summary>
        public static readonly int QUERY_HEADER_SIZE = 32;
        /// <summary>
        /// Header of attachment
        /// </summary>
        public static readonly int QUERY_FILE_HEADER_SIZE = 260;
        /// <summary>
        /// Query Packet Size in bytes
        /// </summary>
        public static readonly int QUERY_PACKET_SIZE = 65536;
        /// <summary>
        /// Large Packet Size
        /// </summary>
        public static readonly int QUERY_PACKET_SIZE_LARGE = 1048576; 

        /// <summary>
        /// Query dataset, that need send or needed to read
        /// This fields will be disposed when call Dispose().
        /// If you want to dispose query withoud dataset -
        /// set AutoDisposingDS to false
        /// </summary>
        public DataSet DS
        {
            get
            {
                return dataSet;
            }
            set
            {
                // Assigning a DataSet hands its lifetime to the caller. Done then skips disposing
                // it, so a DataSet shared with other code survives the query.
                AutoDisposingDS = false;
                dataSet = value;
            }
        }

        /// <summary>
        /// Query command
        /// </summary>
        public TzCommand Cmd;

        /// <summary>
        /// Query command
        /// </summary>
        public short CmdCode
        {
            // The cast keeps the raw numeric value. SetHeader writes that value into header bytes
            // 20-21, so a code with no named TzCommand member still goes out and comes back
            // unchanged.
            get { return (short)Cmd; }
            set { Cmd = (TzCommand)value; }
        }

        /// <summary>
        /// Query result
        /// </summary>
        public TzCommandError Result;

        /// <summary>
        /// Query result
        /// </summary>
        public short ResultCode
        {
            get { return (short)Result; }
            set { Result = (TzCommandError)value; }
        }

        /// <summary>
        /// Size of data. 
        /// If empty = true, dataSize = 0
        /// </summary>
        public int DataSize
        {
            // After Send this is the number of payload bytes actually written to the socket, after
            // compression. After Read it is the size taken from the header, and it is zero for an
            // empty query.
            get { return dataSize; }
        }

        /// <summary>
        /// Query GUID
        /// </summary>
        public Guid CmdGUID;

        /// <summary>
        /// If Empty = true, than dataSize = 0 and no sending data 
        /// </summary>
        public bool Empty;

        /// <summary>
        /// Query type
        /// </summary>
        public TzQueryType QueryType;
        
        /// <summary>
        /// Query can use memory or use disk while serializing data
        /// </summary>
        public bool UseMemory;

        /// <summary>
        /// Header bytes
        /// </summary>
        public byte[] HeaderBytes
        {
            get { return headerBytes; }
        }

        /// <summary>
        /// Compression level. From 0 to 9. 
        /// Compression level of data, that will be send via socket 
        /// (see static field Compression). 
        /// Default value = 1. If 0 - data won't be compressed.
        /// </summary>
        public byte CompressionLevel;

        /// <summary>
        /// Time of sending query
        /// </summary>
        public DateTime Time;

        /// <summary>
        /// Buffer size
        /// If UseMemory = false - QUERY_PACKET_SIZE_LARGE
        /// Else - QUERY_PACKET_SIZE
        /// </summary>
        private int BufferSize
        {
            get
            {
                // The buffer is 65536 bytes when data stays in memory and 1048576 bytes when it
                // goes through temp files. It sizes the copy buffers in ReadData, Unzip and the
                // disk branch of Send, and Read uses it to cap the starting MemoryStream capacity.
                return UseMemory ? QUERY_PACKET_SIZE : QUERY_PACKET_SIZE_LARGE;
            }
        }

        /// <summary>
        /// Sender of this query. Just information
        /// </summary>
        public object Sender;
        /// <summary>
        /// Form of sender this query. Just information
        /// </summary>
        public IWin32Window SenderForm;

        /// <summary>
        /// Attachments of this query
        /// </summary>
        public TzQueryAttachments Attachments
        {
            get { return attachments; }
        }

        /// <summary>
        /// Compression level by default = 1
        /// </summary>
        public static byte Compression = 1;

        /// <summary>
        /// If false DataSet will not be disposing while query dispose
        /// It can be done within an external code.
        /// Default = true
        /// </summary>
        public bool AutoDisposingDS = true;

        /// <summary>
        /// Send sets this to the final payload length before calling SetHeader, and GetHeader sets
        /// it from a received header. Copy and Clone carry it over.
        /// </summary>
        private int dataSize;
        /// <summary>
        /// This is a byte because header byte 27 holds it, so a header can announce at most 255
        /// attachments. SetHeader refreshes it from Attachments.Count, and after GetHeader it tells
        /// Read how many attachment blocks to expect.
        /// </summary>
        private byte countAttachments;
        /// <summary>
        /// Holds the header last built by SetHeader or received by GetHeader. Done sets it to null.
        /// </summary>
        private byte[] headerBytes;
        /// <summary>
        /// GetHeader copies every received header into this array. The array is static, so all
        /// instances share it.
        /// </summary>
        private static byte[] zeroHeaderBytes = new byte[QUERY_HEADER_SIZE];
        private static byte[] zeroFileHeaderBytes = new byte[QUERY_FILE_HEADER_SIZE];

        /// <summary>
        /// Init creates an empty DataSet here. Only the DS setter replaces it with another one.
        /// </summary>
        private DataSet dataSet;
        private TzQueryAttachments attachments;
        /// <summary>
        /// Dispose(bool) sets this flag once. Done returns early when it is set, so cleanup cannot
        /// run twice.
        /// </summary>
        private bool disposed = false;
#endregion

#region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TzQuery()
        { 
            // Every constructor calls Init first, and the other constructors then overwrite only
            // the fields they take as arguments.
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cmd">Query command</param>
        public TzQuery(TzCommand cmd)
        {
            Init();
            Cmd = cmd;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Sender of query</param>
        /// <param name="cmd">Query command</param>
        public TzQuery(object sender, TzCommand cmd)
        {
            Init();
            Sender = sender;
            Cmd = cmd;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Sender of query</param>
        /// <param name="senderForm">Form of sender</param>
        /// <param name="cmd">Query command</param>
        public TzQuery(object sender, IWin32Window senderForm, TzCommand cmd)
        {
            Init();
            Sender = sender;
            SenderForm = senderForm;
            Cmd = cmd;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TzQuery()
        {
            Dispose(false);
        }

        private void Init()
        {
            // Each query gets a new GUID, which travels in header bytes 4-19. Read replaces it
            // with the sender's GUID, so a reply can carry the GUID of its request.
            CmdGUID = Guid.NewGuid();
            // CMD_ERROR is the command until a constructor or the caller sets a real one.
            Cmd = TzCommand.CMD_ERROR;
            // The static Compression value is read only here. Changing it affects queries created
            // afterwards, not existing ones.
            CompressionLevel = TzQuery.Compression;
            // Data
            dataSet = new DataSet();
            // Header
            headerBytes = new byte[QUERY_HEADER_SIZE];

            Empty = false;
            QueryType = TzQueryType.Data;
            Time = DateTime.Now;
            // By default the payload is sent, with query type Data, and serialized in memory with
            // the 64 KiB buffer. Header byte 26 carries the storage choice to the receiver.
            UseMemory = true;

            // Attachments
            attachments = new TzQueryAttachments(this);
        }

#endregion

#region Data

        private void Done()
        {
            // Returns at once if the query is already disposed.
            if (disposed)
                return;

            headerBytes = null;
            // AutoDisposingDS is false once a DataSet was assigned through DS, so a caller's
            // DataSet is left for the caller to dispose.
            if (AutoDisposingDS)
                dataSet.Dispose();
            dataSet = null;

            // Delete all temp attachments
            foreach (TzQueryAttachment attachment in this.Attachments)
            {
                // Delete only removable attachments
                if (attachment.removable)
                {
                    // Only attachments flagged removable are deleted, and Read sets that flag on
                    // every file it receives. Errors from File.Delete are swallowed, so the loop
                    // goes on with the next file.
                    if (File.Exists(attachment.filePath))
                    {
                        try
                        {
                            File.Delete(attachment.filePath);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Обработать запрос, как запрос на отмену
        /// </summary>
        public void Cancel()
        {
            // Marks the query as a user cancel. Query type Abort plus Empty means a later Send
            // puts only the header and any attachments on the wire. ShowMessage shows no box for a
            // CANCEL result.
            Result = TzCommandError.CANCEL;
            QueryType = TzQueryType.Abort;
            this.Empty = true;
            // Clear tables
            DS.Tables.Clear();
        }

        /// <summary>
        /// Обработать запрос, как запрос на отмену
        /// </summary>
        public void Abort()
        {
            // Same steps as Cancel, except that Result is ABORT. ShowMessage does show a box for
            // this result.
            Result = TzCommandError.ABORT;
            QueryType = TzQueryType.Abort;
            this.Empty = true;
            // Clear tables
            DS.Tables.Clear();
        }

        /// <summary>
        /// Show Message Box with error description, (or something else)
        /// To show erro description - result of query must be
        /// R_ERROR or R_ERROR_DATA
        /// If not DialogResult.OK will be returned
        /// </summary>
        /// <returns>Dialog result of message box</returns>
        public DialogResult ShowMessage()
        {
            // Passing null makes the overload below fall back to SenderForm.
            return ShowMessage(null);
        }
        /// <summary>
        /// Show Message Box with error description, (or something else)
        /// To show erro description - result of query must be
        /// R_ERROR or R_ERROR_DATA
        /// If not DialogResult.OK will be returned
        /// </summary>
        /// <param name="owner">Owner Windows of message box</param>
        /// <returns>Dialog result of message box</returns>
        public DialogResult ShowMessage(IWin32Window owner)
        {
            // A cancelled query shows nothing and reports DialogResult.Cancel to the caller.
            if(this.Result == TzCommandError.CANCEL)
                return DialogResult.Cancel;

            // Without an explicit owner, the form stored as the query's sender is used.
            if(owner == null)
                owner = this.SenderForm;
            if(owner != null)
            {
                // Reading Handle is a probe. If it throws, the owner is dropped and the box is
                // shown without one, instead of the call failing.
                try
                {
                    IntPtr n;
                    n = owner.Handle;
                }
                catch
                {
                    owner = null;
                }
            }
            
            // The text, caption and icon all come from TzErrorProvider for the current Result.
            return MessageBox.Show(owner, TzErrorProvider.ErrorMessage(Result), TzErrorProvider.ErrorCaption(Result),
                MessageBoxButtons.OK, TzErrorProvider.Icon(Result));
        }

        /// <summary>
        /// Copy all information from query
        /// Query isn't created, tables and attachments of query wiil be coppied
        /// </summary>
        /// <param name="query">source query</param>
        public void Copy(TzQuery query)
        {
            // Scalar fields are taken over, the GUID included, so the copy identifies itself as
            // the same query. headerBytes and the attachment count are not copied; SetHeader
            // rebuilds them on the next Send.
            this.Cmd = query.Cmd;
            this.CmdGUID = query.CmdGUID;
            this.CompressionLevel = query.CompressionLevel;
            this.Result = query.Result;
            this.Sender = query.Sender;
            this.QueryType = query.QueryType;
            this.Empty = query.Empty;
            this.SenderForm = query.SenderForm;
            this.Time = query.Time;
            this.dataSize = query.dataSize;
            this.UseMemory = query.UseMemory;
            
            // Data
            this.DS.Tables.Clear();
            // Existing tables are cleared first. Then every source table is duplicated with its
            // schema and rows, so later edits to either query's tables do not reach the other.
            foreach(DataTable table in query.DS.Tables)
            {
                this.DS.Tables.Add(table.Copy()); 
            }

            // Attachments
            foreach(TzQueryAttachment attach in query.Attachments)
            {
                // Copies are appended after any attachments this query already has; nothing is
                // removed first.
                this.Attachments.Add(attach.Copy());
            }
        }

        /// <summary>
        /// Get detailed information about error, if assotiated with this query error
        /// exist.
        /// </summary>
        /// <param name="caption">error caption</param>
        /// <param name="message">error message</param>
        /// <param name="description">error description. You can get information about this error</param>
        /// <returns></returns>
        public TzCommandError GetErrorMessage(out string caption, out string message, out string description)
        {
            // Generic texts from TzErrorProvider are the defaults. The description stays empty
            // unless a matching detail table is found below.
            message = TzErrorProvider.ErrorMessage(Result);
            caption = TzErrorProvider.ErrorCaption(Result);
            description = string.Empty;

            // only protocol and message
            TzErrorLevelAttribute attr = (TzErrorLevelAttribute)TzAttributProvider.GetAttribute(Result, typeof(TzErrorLevelAttribute));
            // The error-level attribute on the Result value picks which named table of the DataSet
            // holds the details. A result without the attribute, or with a missing table, keeps
            // the defaults.
            if (attr != null)
            {
                switch (attr.Level)
                {
                    case TzErrorLevel.ErrorProtocol:
                        // Each error item in the ErrorProtocol table becomes one line, "message
                        // info", and the lines are joined with newlines. Caption and message
                        // become the localized names of the command and the result.
                        DataTable protocol = this.DS.Tables["ErrorProtocol"];
                        if (protocol == null)
                            break;
                        protocol = protocol.Copy();
                        TzErrorProtocol err = new TzErrorProtocol(TzTable.DataView);
                        err.RefreshFromTable( protocol );
                        caption = TzLocalization.GetEnumText(this.Cmd);
                        message = TzLocalization.GetEnumText(this.Result);
                        StringBuilder sb = new StringBuilder();
                        foreach (TzErrorItem errItem in err)
                        {
                            sb.Append(errItem.ErrorMessage + " " + errItem.ItemInfo + Environment.NewLine);
                        }
                        description = sb.ToString();
                        break;
                    case TzErrorLevel.ErrorRights:
                        // ErrorRights holds the denied access. TzConfigManager fills a
                        // TzAccessInfo from it, and that object gives the kind, the group area,
                        // the area and a method mask.
                        DataTable rightsError = this.DS.Tables["ErrorRights"];
                        if (rightsError == null)
                            break;
                        rightsError = rightsError.Copy();
                        TzAccessInfo access = new TzAccessInfo();
                        TzConfigManager.Deserialize(access, rightsError);

                        TzFilter filter = new TzFilter(typeof(TzAccessMethod));
                        filter = filter.All ^ TzAccessMethod.NONE;
                        StringBuilder sbA = new StringBuilder();
                        // Each method present in the denied mask is appended by its localized
                        // name, separated by '/'. Two enabled methods X and Y therefore give
                        // "X/Y".
                        foreach (TzAccessMethod method in filter)
                        {
                            bool enabled = Convert.ToBoolean(method & access.method);
                            if (enabled)
                            {
                                if (sbA.Length != 0)
                                    sbA.Append('/');
                                sbA.Append(TzLocalization.GetEnumText(method));
                            }
                        }
                        caption = TzLocalization.GetEnumText(this.Cmd);
                        // Both texts are localized templates. The description is filled with the
                        // localized kind, group area and area of the denied access, plus the
                        // method list built above.
                        message = TzLocalization.CreateText(520048, "Operation '{0}' is not allowed.", TzLocalization.GetEnumText(this.Cmd));
                        description = TzLocalization.CreateText(520049, "You have no rights on '{0} -> {1} -> {2}'.{x}Please ask your system administrator for '{3}' rights."
                            , TzLocalization.GetEnumText(access.sarKind), TzLocalization.GetEnumText(access.groupArea), TzLocalization.GetEnumText(access.area), sbA.ToString()
                            );
                        break;
                    case TzErrorLevel.ErrorMessage:
                        // For ErrorMessage, the message and description are read from the
                        // "message" and "description" columns of the table's first row.
                        DataTable messageT = this.DS.Tables["ErrorMessage"];
                        if (messageT != null)
                        {
                            messageT = messageT.Copy();
                            caption = TzLocalization.GetEnumText(this.Cmd);
                            message = messageT.Rows[0]["message"].ToString();
                            description = messageT.Rows[0]["description"].ToString();
                        }
                        break;

                }
            }

            // Result is returned unchanged; the useful output is in the three strings.
            return Result;
        }

        private void ReadData(Socket socket, Stream stream, int size)
        {
            // Copies size bytes from the socket into the stream in chunks of at most BufferSize,
            // and stops early if Receive returns 0 because the peer closed. Example: size 150000
            // in memory mode gives a 65536-byte buffer and requests of 65536, 65536 and 18928
            // bytes.
            int received = 0;
            int lastSize = 0;

            // A negative size from a header is treated as zero, so nothing is read.
            if (size < 0)
                size = 0;

            int bufferLen = size < BufferSize ? size : BufferSize;
            byte[] buffer = new byte[bufferLen];
            while (lastSize < size)
            {
                int leftSize = size - lastSize;
                // The last request shrinks to the remaining byte count. Without this, the bytes of
                // the next block, such as an attachment header, would be consumed here.
                bufferLen = leftSize < bufferLen ? leftSize : bufferLen;
                received = socket.Receive(buffer, bufferLen, SocketFlags.None);
                if (received == 0)
                    break;
                lastSize += received;
                stream.Write(buffer, 0, received);
            }
            // Rewinds the stream so the caller can parse or unzip from the start. The stream alone
            // does not show whether fewer than size bytes arrived.
            stream.Position = 0;
        }

        private int ReceiveExact(Socket socket, byte[] buffer, int size)
        {
            // Loops because one Receive call may return fewer bytes than asked for. The total is
            // below size only when the connection closed, and Read treats that as failure.
            int total = 0;
            while (total < size)
            {
                int received = socket.Receive(buffer, total, size - total, SocketFlags.None);
                if (received == 0)
                    break;
                total += received;
            }
            return total;
        }

        private void GetDataSet(System.IO.Stream stream)
        {
            // Rewinds because Unzip leaves the target stream positioned at its end.
            stream.Position = 0;
            // Old tables are dropped first, so the received XML replaces the content instead of
            // merging into it. ReadSchema builds the tables from the inline schema that Send
            // wrote.
            dataSet.Tables.Clear();
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the received XML cannot pull in
                // external resources.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    dataSet.ReadXml(reader, XmlReadMode.ReadSchema);
                }
            }
            catch (XmlException)
            {		
                // Malformed XML does not throw out of Read; it only sets Result to FAULT, and Read
                // still returns true. Other exceptions propagate.
                Result = TzCommandError.FAULT;
            }
        }

        private void Unzip(ZipInputStream zipStream, System.IO.Stream stream)
        {
            // Only the first zip entry is read, and Send always writes exactly one entry, "DATA".
            // Bytes are copied until Read returns 0, which leaves the target stream at its end.
            int len = 0;
            stream.Position = 0;
            // Выяснили, что все данные в одном архиве, хотя потенциально их может быть больше
            ZipEntry entry = zipStream.GetNextEntry();
            long max = entry.Size;
            byte[] arr = new byte[BufferSize];
            while ((len = zipStream.Read(arr, 0, arr.Length)) > 0)
            {
                stream.Write(arr, 0, len);
            }
        }
#endregion

#region Работа с заголовком запроса

        /// <summary>
        /// Сформировать заголовок
        /// </summary>
        private void SetHeader()
        {
            // Header layout, big-endian: bytes 0-3 data size, 4-19 GUID, 20-21 command, 22-23
            // result, 24 query type, 25 compression level, 26 storage flag (0 memory, 1 disk), 27
            // attachment count, 30-31 checksum. Bytes 28-29 are not written here but still count
            // toward the sum.
            countAttachments = Attachments.Count;

            // dataSize must already hold its final, possibly compressed, length. That is why Send
            // calls SetHeader only after serializing.
            byte[] arrSize = ConvertIntToHex(dataSize);
            byte[] arrGUID = CmdGUID.ToByteArray();
            byte[] arrCommand = ConvertShortToHex((short)Cmd);
            byte[] arrResult = ConvertShortToHex((short)Result);

            Array.Copy(arrSize, 0, this.headerBytes, 0, 4);
            Array.Copy(arrGUID, 0, this.headerBytes, 4, 16);
            Array.Copy(arrCommand, 0, this.headerBytes, 20, 2);
            Array.Copy(arrResult, 0, this.headerBytes, 22, 2);
            headerBytes[24] = (byte)QueryType;
            headerBytes[25] = CompressionLevel;
            headerBytes[26] = (byte)(UseMemory ? 0 : 1);
            headerBytes[27] = countAttachments;

            // The checksum is the sum of bytes 0-29 as a short. At most 30 × 255 = 7650, so it
            // fits. Example: bytes summing to 300 store 0x01, 0x2C in bytes 30-31.
            short headerSum = 0;
            for (int i = 0; i < QUERY_HEADER_SIZE - 2; i++)
            {
                byte b = headerBytes[i];
                headerSum += b;
            }

            byte[] arrSum = ConvertShortToHex(headerSum);
            Array.Copy(arrSum, 0, this.headerBytes, 30, 2);
        }

        /// <summary>
        /// Получить заголовок
        /// </summary>
        private bool GetHeader(byte[] bytes)
        {
            // Parses the layout written by SetHeader. It overwrites this query's fields with the
            // sender's values before checking the checksum, so a rejected header still leaves
            // those fields changed.
            Array.Copy(bytes, 0, this.headerBytes, 0, QUERY_HEADER_SIZE);

            byte[] arrHeaderSize = new byte[4];
            byte[] arrGUID = new byte[16];
            byte[] arrCommand = new byte[2];
            byte[] arrResult = new byte[2];
            byte[] arrSum = new byte[2];

            Array.Copy(headerBytes, 0, zeroHeaderBytes, 0, QUERY_HEADER_SIZE);
            Array.Copy(headerBytes, 0, arrHeaderSize, 0, 4);
            Array.Copy(headerBytes, 4, arrGUID, 0, 16);
            Array.Copy(headerBytes, 20, arrCommand, 0, 2);
            Array.Copy(headerBytes, 22, arrResult, 0, 2);
            dataSize = ConvertHexToInt(arrHeaderSize);
            CmdGUID = new Guid(arrGUID);
            Cmd = (TzCommand)ConvertHexToShort(arrCommand);
            Result = (TzCommandError)ConvertHexToShort(arrResult);
            QueryType = (TzQueryType)headerBytes[24];
            CompressionLevel = headerBytes[25];
            // Any nonzero byte 26 means disk mode. The receiver then buffers through temp files
            // with the 1 MiB buffer, as the sender did.
            UseMemory = headerBytes[26] == 0 ? true : false;
            countAttachments = headerBytes[27];

            Array.Copy(headerBytes, 30, arrSum, 0, 2);
            short sum = ConvertHexToShort(arrSum);

            // Recomputes the sum over bytes 0-29 and compares it with the value in bytes 30-31. A
            // mismatch makes Read return false.
            short headerSum = 0;
            for (int i = 0; i < QUERY_HEADER_SIZE - 2; i++)
            {
                byte b = headerBytes[i];
                headerSum += b;
            }

            return headerSum == sum;
        }
#endregion

#region Работа с сокетами
        /// <summary>
        /// Отправить запрос
        /// </summary>
        /// <param name="socket">Сокет</param>
        public void Send(Socket socket)
        {
            // Locking on the socket keeps the header, payload and attachment blocks of one query
            // together when several threads send on the same socket.
            lock (socket)
            {
                // File stream
                string tempFileName = string.Empty;
                string zipFileName = string.Empty;

                // Data
                byte[] dataBuffer = null;

                Time = DateTime.Now;

                // Memory stream
                MemoryStream memoryDataStream = null;
                ZipOutputStream zipDataStream = null;
                MemoryStream zipMemoryStream = null;

                try
                {
                    // An empty query sends a header with size 0 and no payload; attachments still
                    // follow.
                    if (Empty)
                    {
                        dataSize = 0;
                    }
                    else
                    {
                        if (UseMemory)
                        {
                            memoryDataStream = new MemoryStream();

                            // write to memory stream
                            DS.WriteXml(memoryDataStream, XmlWriteMode.WriteSchema);
                            // get buffer and add to header 
                            dataBuffer = memoryDataStream.GetBuffer();
                            // GetBuffer returns the whole internal array, which is usually longer
                            // than the written XML. So dataSize comes from Length, and only that
                            // many bytes are zipped or sent.
                            dataSize = (int)memoryDataStream.Length;

                            // if query has compression
                            if (CompressionLevel != 0)
                            {
                                // open zip memory stream
                                zipMemoryStream = new MemoryStream();
                                // A single entry named "DATA" is written, which is the one entry
                                // that Unzip reads on the other side.
                                zipDataStream = new ZipOutputStream(zipMemoryStream);
                                // set compression level
                                zipDataStream.SetLevel(CompressionLevel);
                                // create data archive
                                ZipEntry entry = new ZipEntry("DATA");
                                entry.DateTime = DateTime.Now;
                                entry.Size = dataSize;
                                // precompute and add to header
                                zipDataStream.PutNextEntry(entry);

                                zipDataStream.Write(dataBuffer, 0, dataSize);
                                zipDataStream.Finish();

                                // get zip buffer
                                dataBuffer = zipMemoryStream.GetBuffer();
                                // After Finish the second memory stream holds the complete
                                // archive, and dataSize becomes its length. Example: 200000 bytes
                                // of XML compressed to 30000 bytes sends 30000, and the header
                                // says 30000.
                                dataSize = (int)zipMemoryStream.Length;
                            }
                        }
                        else
                        {
                            // Disk path: the XML goes to a temp file. With compression 0 that file
                            // is sent as it is; otherwise it is compressed into a second temp
                            // file.
                            tempFileName = TzTypesSettings.GetTempFileName();
                            using (FileStream tempFileStream = new FileStream(tempFileName, FileMode.OpenOrCreate))
                            {
                                // write to file stream
                                this.DS.WriteXml(tempFileStream, XmlWriteMode.WriteSchema);
                                FileInfo fi = null;

                                // If no compression send file
                                if (CompressionLevel == 0)
                                {
                                    zipFileName = tempFileName;

                                }
                                else // Send zip, that it's compressed file
                                {
                                    zipFileName = TzTypesSettings.GetTempFileName();
                                    using (FileStream zipFileStream = new FileStream(zipFileName, FileMode.OpenOrCreate))
                                    using (ZipOutputStream zipStream = new ZipOutputStream(zipFileStream))
                                    {
                                        fi = new FileInfo(tempFileName);
                                        zipStream.SetLevel(CompressionLevel);
                                        ZipEntry entry = new ZipEntry("DATA");
                                        entry.DateTime = fi.CreationTime;
                                        entry.Size = fi.Length;

                                        zipStream.PutNextEntry(entry);

                                        byte[] arr = new byte[BufferSize];
                                        int len = 0;
                                        // Rewinds because WriteXml left the position at the end of
                                        // the XML.
                                        tempFileStream.Position = 0;
                                        while ((len = tempFileStream.Read(arr, 0, BufferSize)) != 0)
                                        {
                                            zipStream.Write(arr, 0, len);
                                        }
                                        zipStream.Finish();
                                    }
                                }

                                // dataSize is the length of the file that will actually be sent,
                                // zipped or not.
                                fi = new FileInfo(zipFileName);
                                dataSize = (int)fi.Length;
                            }
                        }
                    }

                    // send header
                    SetHeader();
                    // The header always goes first. The receiver reads exactly 32 bytes before
                    // anything else.
                    socket.Send(HeaderBytes, QUERY_HEADER_SIZE, SocketFlags.None);
                    if (!Empty)
                    {
                        // send data
                        if (UseMemory)
                        {
                            // Sends only the first dataSize bytes of the buffer, not its full
                            // array length.
                            socket.Send(dataBuffer, (Int32)dataSize, SocketFlags.None);
                        }
                        else
                        {
                            socket.SendFile(zipFileName);
                        }
                    }

                    // Each attachment sends a 260-byte header with its name and attach.size, then
                    // the file bytes. The receiver reads exactly attach.size bytes, so that value
                    // has to match the file length for the stream to stay aligned.
                    foreach (TzQueryAttachment attach in Attachments)
                    {
                        // send file description
                        byte[] fileHeader = SetFileHeader(attach);
                        socket.Send(fileHeader, QUERY_FILE_HEADER_SIZE, SocketFlags.None);

                        // send file data
                        socket.SendFile(attach.filePath);
                    }
                }
                finally
                {
                    // Close memory streams
                    if (memoryDataStream != null)
                    {
                        // Streams are closed and temp files deleted whether sending succeeded or
                        // threw.
                        memoryDataStream.Close();
                        memoryDataStream = null;
                    }
                    if (zipDataStream != null)
                    {
                        zipDataStream.Close();
                        zipDataStream = null;
                    }
                    if (zipMemoryStream != null)
                    {
                        zipMemoryStream.Close();
                        zipMemoryStream = null;
                    }
                    dataBuffer = null;

                    // Delete temp file
                    TzUtils.DeleteFile(zipFileName, false);
                    TzUtils.DeleteFile(tempFileName, false);
                }
            }
        }

        /// <summary>
        /// Read data
        /// </summary>
        /// <param name="socket">Socket</param>
        /// <returns>True - if reading was successfull</returns>
        public bool Read(Socket socket)
        {
            // The return value is false if fewer than 32 header bytes arrive or the checksum
            // fails; otherwise it is true.
            bool result = false;

            byte[] fixedHeader = new byte[QUERY_HEADER_SIZE];

            int received = ReceiveExact(socket, fixedHeader, QUERY_HEADER_SIZE);

            if (received == QUERY_HEADER_SIZE)
            {
                if (!GetHeader(fixedHeader))
                {
                    return false;
                }

                // read data
                if (dataSize > 0)
                {
                    if (UseMemory)
                    {
                        // The sender's storage mode picks the path. The starting capacity is
                        // capped at BufferSize, so a 300000-byte payload in memory mode starts at
                        // 65536 bytes.
                        using (MemoryStream resultStream = new MemoryStream(Math.Min(this.dataSize, BufferSize)))
                        {
                            ReadData(socket, resultStream, DataSize);
                            // The compression level from the header tells whether the payload is
                            // zipped.
                            if (CompressionLevel == 0)
                            {
                                GetDataSet(resultStream);
                            }
                            else
                            {
                                using (ZipInputStream zipStream = new ZipInputStream(resultStream))
                                using (MemoryStream unpackStream = new MemoryStream())
                                {
                                    // The archive is unpacked into a second stream, and GetDataSet
                                    // rewinds that stream before parsing.
                                    Unzip(zipStream, unpackStream);
                                    GetDataSet(unpackStream);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Disk path, mirroring Send: raw bytes go to one temp file and are
                        // unzipped into a second one when compressed. The outer finally deletes
                        // both files after the inner finally closes their streams.
                        string tempFileName = string.Empty;
                        string unzipFileName = string.Empty;
                        try
                        {
                            tempFileName = TzTypesSettings.GetTempFileName();
                            FileStream readFileStream = null;
                            FileStream unpackFileStream = null;
                            ZipInputStream zipStream = null;
                            try
                            {
                                readFileStream = new FileStream(tempFileName, FileMode.OpenOrCreate);
                                ReadData(socket, readFileStream, DataSize);
                                if (CompressionLevel == 0)
                                {
                                    GetDataSet(readFileStream);
                                }
                                else
                                {
                                    unzipFileName = TzTypesSettings.GetTempFileName();
                                    unpackFileStream = new FileStream(unzipFileName, FileMode.OpenOrCreate);
                                    zipStream = new ZipInputStream(readFileStream);
                                    Unzip(zipStream, unpackFileStream);
                                    GetDataSet(unpackFileStream);
                                }
                            } 
                            finally
                            {
                                if (readFileStream != null)
                                {
                                    readFileStream.Close();
                                    readFileStream = null;
                                }
                                if (unpackFileStream != null)
                                {
                                    unpackFileStream.Close();
                                    unpackFileStream = null;
                                }
                                if (zipStream != null)
                                {
                                    zipStream.Close();
                                    zipStream = null;
                                }
                            }
                        }
                        finally
                        {
                            TzUtils.DeleteFile(tempFileName, false);
                            TzUtils.DeleteFile(unzipFileName, false);
                        }
                    }
                    Empty = false;
                }
                else
                {
                    Empty = true;
                }

                // read attachments
                for(int i = 0; i < countAttachments; i++)
                {
                    // Block layout: 255 name bytes, a 4-byte big-endian size at offsets 255-258,
                    // and byte 259 unused.
                    byte[] fileHeaderBytes = new byte[QUERY_FILE_HEADER_SIZE];
                    // Read file header -255 bytes for name and 4 bytes for size = 259
                    received = ReceiveExact(socket, fileHeaderBytes, QUERY_FILE_HEADER_SIZE);

                    // If an attachment header arrives short, that attachment is skipped, the loop
                    // continues, and the method still returns true.
                    if(received == QUERY_FILE_HEADER_SIZE)
                    {
                        TzQueryAttachment attach = GetFileHeader(fileHeaderBytes);
                        // The path comes from Path.GetTempFileName, which creates an empty file,
                        // so FileMode.Open succeeds.
                        using (FileStream fs = new FileStream(attach.filePath, FileMode.Open))
                        {
                            ReadData(socket, fs, attach.size);
                            // Marked removable so that Done deletes the temp file when the query
                            // is disposed.
                            attach.removable = true;
                            Attachments.Add(attach);
                        }
                    }
                }

                // True as soon as a valid header was read, even if the payload or attachments
                // arrived short.
                result = true;
            }

            // Time is also updated after a short header. It is not updated after a checksum
            // failure, which returns earlier.
            Time = DateTime.Now;
            return result;
        }

        private byte[] SetFileHeader(TzQueryAttachment attachment)
        {
            // The name fills the first 255 bytes, zero-padded; the size sits at offsets 255-258;
            // byte 259 stays zero.
            byte[] bytes = new byte[TzQuery.QUERY_FILE_HEADER_SIZE];
            byte[] arrName = ConvertStringToBytes(attachment.name);
            byte[] arrSize = ConvertIntToHex(attachment.size);

            Array.Copy(arrName, 0, bytes, 0, 255);
            Array.Copy(arrSize, 0, bytes, 255, 4);
            return bytes;
        }

        private TzQueryAttachment GetFileHeader(byte[] bytes)
        {
            byte[] arrName = new byte[255];
            byte[] arrSize = new byte[4];

            Array.Copy(bytes, 0, arrName, 0, 255);
            Array.Copy(bytes, 255, arrSize, 0, 4);

            string name = ConvertBytesToString(arrName);
            int size = ConvertHexToInt(arrSize);

            // The received name is kept only as the attachment's name. The content goes to a new
            // temp file chosen here.
            return new TzQueryAttachment(name, Path.GetTempFileName(), size);
        }

        /// <summary>
        /// Преобразование строки в массив байтов
        /// </summary>
        /// <param name="name">Преобразуемая строка</param>
        /// <returns>Массив из 255 байтов</returns>
        private byte[] ConvertStringToBytes(string name)
        {
            char[] arrChars = name.ToCharArray();
            byte[] bytes = new byte[255];
            // The header has room for 255 characters; a longer name is cut there.
            for (int i = 0; i < arrChars.Length && i < bytes.Length; i++)
            {
                // Each char keeps only its low 8 bits, so 'A' becomes 0x41 and characters above
                // 0xFF are not preserved. ConvertBytesToString stops at the first zero byte, which
                // also ends a name padded with zeros.
                bytes[i] = (byte)arrChars[i];
            }

            return bytes;
        }

        /// <summary>
        /// Преобразование массива байтов в строку
        /// </summary>
        /// <param name="bytes">Массив байтов</param>
        /// <returns>Строка до первого нулевого байта</returns>
        private string ConvertBytesToString(byte[] bytes)
        {
            StringBuilder builder = new StringBuilder();
            foreach (byte b in bytes)
            {
                if (b == 0x00)
                    break;
                builder.Append((char)b);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Преобразование числа в 16-ричное число
        /// </summary>
        /// <param name="value">Преобразуемое число</param>
        /// <returns>16-ричное число массива байтов</returns>
        private byte[] ConvertIntToHex(int value)
        {
            byte[] bytes = new byte[4];
            // Big-endian order: 70000 = 0x00011170 gives bytes 00 01 11 70. The uint mask promotes
            // the expression to long, so negative values still give their own bytes.
            bytes[0] = (byte)((value & 0xFF000000) >> 24);
            bytes[1] = (byte)((value & 0x00FF0000) >> 16);
            bytes[2] = (byte)((value & 0x0000FF00) >> 08);
            bytes[3] = (byte)((value & 0x000000FF));

            return bytes;
        }

        /// <summary>
        /// Преобразование числа в 16-ричное число
        /// </summary>
        /// <param name="value">Преобразуемое число</param>
        /// <returns>16-ричное число массива байтов</returns>
        private byte[] ConvertShortToHex(short value)
        {
            byte[] bytes = new byte[2];
            // Big-endian order: 300 = 0x012C gives bytes 01 2C.
            bytes[0] = (byte)((value & 0xFF00) >> 08);
            bytes[1] = (byte)((value & 0x00FF));

            return bytes;
        }

        /// <summary>
        /// Преобразовать четыре байта в int
        /// </summary>
        /// <param name="bytes">Массив байт</param>
        /// <returns>Значение</returns>
        private int ConvertHexToInt(byte[] bytes)
        {
            // Reverses ConvertIntToHex: bytes 00 01 11 70 give 70000. A first byte of 0x80 or more
            // yields a negative int.
            return (bytes[3] + (((int)bytes[2]) << 8) + (((int)bytes[1]) << 16) + (((int)bytes[0]) << 24));
        }

        /// <summary>
        /// Преобразовать два байта в short
        /// </summary>
        /// <param name="bytes">Массив байт</param>
        /// <returns>Значение</returns>
        private short ConvertHexToShort(byte[] bytes)
        {
            // Reverses ConvertShortToHex: bytes 01 2C give 300. A first byte of 0x80 or more
            // yields a negative short.
            return (short)(bytes[1] + (((int)bytes[0]) << 08));
        }
#endregion

        /// <summary>
        /// Строковое представление запроса
        /// </summary>
        /// <returns>Команда запроса</returns>
        public override string ToString()
        {
            // Only the command appears; result, GUID and data are left out.
            return "Query: cmd = " + Cmd;
        }

        #region ICloneable Members

        /// <summary>
        /// Создать копию параметров запроса (без данных и вложений)
        /// </summary>
        /// <returns>копия объекта</returns>
        public object Clone()
        {
            // The new query runs Init, so it gets its own empty DataSet and no attachments. Only
            // header-level values are copied, including the GUID, which replaces the one Init
            // generated.
            TzQuery query = new TzQuery();
            query.Cmd = this.Cmd;
            query.CmdGUID = this.CmdGUID;
            query.CompressionLevel = this.CompressionLevel;
            query.Result = this.Result;
            query.Sender = this.Sender;
            query.QueryType = this.QueryType;
            query.Empty = this.Empty;
            query.SenderForm = this.SenderForm;
            query.Time = this.Time;
            query.dataSize = this.dataSize;
            query.UseMemory = this.UseMemory;


            return query;
        }
        #endregion

        #region IDisposable Members

        private void Dispose(bool disposing)
        {
            // Done runs only on an explicit Dispose. The finalizer path just marks the query
            // disposed, so it neither deletes files nor disposes the DataSet.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    this.Done();
                }
            }
            this.disposed = true;      
        }

        /// <summary>
        /// Dispose object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
