/*
 * Copies one file from a source reached through abstract hooks to a local path, and reports
 * progress through the OnFileDownload event. Download calls Connect, then the private Copy, and
 * calls Disconnect only if Connect succeeded. Copy asks the subclass for the size and a read
 * stream, then writes 1024-byte chunks to the destination. The local subclass reads straight from
 * the file system. The web subclass builds a new WebRequest for each of connect, size and read;
 * the HTTP flavour uses GET, HEAD and GET. Failures come back as false rather than as exceptions.
 */
using System;
using System.IO;

namespace IxtaVik
{
	public abstract class TzFileDownloader: Attribute
	{
        private const int copyTryCount = 20;
        private const int copyTryInterval = 1000;

        /// <summary>
        /// Size in bytes of the buffer Copy reads into and writes from on each loop pass.
        /// </summary>
        public const int BufferSize = 1024;

        /// <summary>
        /// Multicast delegate behind OnFileDownload. It is null while no handler is attached, so
        /// every raise checks it first.
        /// </summary>
        private TzFileProcessEventHandler fileDownloadHandlers = null;

		protected abstract Stream GetReadStream(string filePath);
		public abstract bool Connect(string filePath, out string message);
		public abstract bool Disconnect(out string message);
        protected abstract long GetFileSize(string filePath);
        public event TzFileProcessEventHandler OnFileDownload
        {
            add { this.fileDownloadHandlers += value; }
            remove { this.fileDownloadHandlers -= value; }
        }
        public TzFileDownloader()
		{
		}

		/// <summary>
		/// Returns true only if Connect and Copy both succeed; any exception, including one from a
		/// subclass hook, yields false. Disconnect runs in finally only when connected, and its
		/// result and message are ignored.
		/// </summary>
		public bool Download(string sourcePath, string destinationPath)
		{
			bool connected = false;
			try
			{
				connected = this.Connect(sourcePath);
				if (!connected)
					return false;
				return this.Copy(sourcePath, destinationPath);
			}
			catch
			{
				return false;
			}
			finally
			{
				if (connected)
					this.Disconnect();
			}
		}

		/// <summary>
		/// Raises 0 first and 100 in finally, so listeners get 100 even when the copy fails; only
		/// the return value tells success from failure.
		/// </summary>
		private bool Copy(string sourcePath, string destinationPath)
		{
			try
			{
				if (fileDownloadHandlers != null)
					fileDownloadHandlers(new TzFileProcessEventArg(sourcePath, 0));

                long fileSize = this.GetFileSize(sourcePath);

				using (Stream source = this.GetReadStream(sourcePath))
				{
                    // An existing read-only destination has its attributes reset to Normal so that
                    // FileMode.Create can truncate it. Without this step the FileStream
                    // constructor throws and Copy returns false.
                    FileInfo fInfo = new FileInfo(destinationPath);
                    if (fInfo.Exists && fInfo.IsReadOnly)
                        fInfo.Attributes = FileAttributes.Normal;

					using (Stream destination = new FileStream(destinationPath, FileMode.Create, FileAccess.Write))
					{
						byte[] buf = new byte[TzFileDownloader.BufferSize];
						int read;
						int totalRead = 0;
						do
						{
							read = source.Read(buf, 0, buf.Length);

                             // Percent is computed before writing and also on the final zero-byte
                             // read. Example with fileSize 2500: reads of 1024, 1024, 452 and 0
                             // report 40, 81, 100 and 100, and finally then adds another 100.
                             int percent = TzFileDownloader.GetProcessPercent(fileSize, read, ref totalRead);
							 if (fileDownloadHandlers != null)
                                 fileDownloadHandlers(new TzFileProcessEventArg(sourcePath, percent));
                            
                            // The loop ends on the first zero-byte read, which Stream.Read returns
                            // only at end of stream.
                            if (read > 0)
                                destination.Write(buf, 0, read);
						} while (read != 0);
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (fileDownloadHandlers != null)
					fileDownloadHandlers(new TzFileProcessEventArg(sourcePath, 100));
			}
			return true;
		}

        /// <summary>
        /// Closes and disposes a non-null stream; null is ignored.
        /// </summary>
        private void DisposeStream(Stream stream)
        {
            if (stream != null)
            {
                stream.Close();
                stream.Dispose();
            }
        }

        /// <summary>
        /// Adds currByte into readedByte through ref, then returns the running total as an integer
        /// percent of fileSize, truncated. The 100L widens the product to long so the
        /// multiplication cannot overflow int. An empty file reports 100.
        /// </summary>
        public static int GetProcessPercent(long fileSize, int currByte, ref int readedByte)
        {
            readedByte = readedByte + currByte;
            if (fileSize == 0)
                return 100;
            else
                return (int)((readedByte * 100L) / fileSize);
        }

        /// <summary>
        /// Wrappers that drop the message produced by the public overloads.
        /// </summary>
        private bool Connect(string filePath)
        {
            string message;
            return this.Connect(filePath, out message);
        }

        private bool Disconnect()
        {
            string message;
            return this.Disconnect(out message);
        }
	}

	/// <summary>
	/// Immutable payload passed to OnFileDownload handlers: the source path as given and a percent.
	/// </summary>
	public class TzFileProcessEventArg : EventArgs
	{
        public readonly string FileName;
        public readonly int Percent;

        public TzFileProcessEventArg(string fileName, int percent)
		{
            this.FileName = fileName;
            this.Percent = percent;
		}
	}

    /// <summary>
    /// Локальный загрузчик
    /// </summary>
	public class TzLocalFileDownloader : TzFileDownloader
	{
		public TzLocalFileDownloader()
		{
		}

		protected override Stream GetReadStream(string filePath)
		{
			return new FileStream(filePath, FileMode.Open, FileAccess.Read);
		}

		/// <summary>
		/// The local file system needs no connection, so both calls succeed with an empty message.
		/// </summary>
		public override bool Connect(string filePath, out string message)
		{
            message = string.Empty;
			return true;
		}

		public override bool Disconnect(out string message)
		{
            message = string.Empty;
            return true;
		}

        /// <summary>
        /// FileInfo.Length throws for a missing file, so Copy fails here before GetReadStream is
        /// reached.
        /// </summary>
        protected override long GetFileSize(string filePath)
        {
            FileInfo finfo = new FileInfo(filePath);
            return finfo.Length;
        }
	}

    /// <summary>
    /// Сетевой загрузчик
    /// </summary>
    public abstract class TzWebFileDownloader : TzFileDownloader
    {
        /// <summary>
        /// Holds whichever request was built last; Connect, GetFileSize and GetReadStream each
        /// overwrite it before use.
        /// </summary>
        private System.Net.WebRequest m_webRequest;

        protected abstract System.Net.WebRequest OnGetWebRequest(string webAddress);
        protected abstract string OnGetConnectMethod();
        protected abstract string OnGetFileSizeMethod();
        protected abstract string OnGetReadStreamMethod();
        protected abstract long OnParseFileSize(System.Net.WebResponse response);

        public TzWebFileDownloader()
        {
        }

        /// <summary>
        /// Sends a request with the read-stream method and returns the response body stream, which
        /// Copy disposes through its using block.
        /// </summary>
        protected override Stream GetReadStream(string filePath)
        {
            this.m_webRequest = this.OnGetWebRequest(filePath);
            m_webRequest.Method = this.OnGetReadStreamMethod();
            System.Net.WebResponse webResponse = this.m_webRequest.GetResponse();
            return webResponse.GetResponseStream();
        }

        /// <summary>
        /// Sends a request with the connect method and disposes the response unread, so this step
        /// only checks that the request succeeds. A WebException becomes false plus its message;
        /// other exceptions propagate up to Download.
        /// </summary>
        public override bool Connect(string filePath, out string message)
        {
            message = string.Empty;
            m_webRequest = this.OnGetWebRequest(filePath);
            m_webRequest.Method = this.OnGetConnectMethod();
            try
            {
                using (System.Net.WebResponse response = m_webRequest.GetResponse())
                {}
                return true;
            }
            catch (System.Net.WebException wex)
            {
                message = wex.Message;
                return false;
            }
        }

        /// <summary>
        /// No connection is held between requests, so there is nothing to release.
        /// </summary>
        public override bool Disconnect(out string message)
        {
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Issues a separate request with the size method and lets the subclass read the length
        /// before the response is disposed.
        /// </summary>
        protected override long GetFileSize(string filePath)
        {
            m_webRequest = this.OnGetWebRequest(filePath);
            m_webRequest.Method = this.OnGetFileSizeMethod();
            using (System.Net.WebResponse response = m_webRequest.GetResponse())
            {
                return this.OnParseFileSize(response);
            }
        }
    }

    public class TzHttpWebFileDownloader : TzWebFileDownloader
    {
        public TzHttpWebFileDownloader()
        {
        }

        protected override System.Net.WebRequest OnGetWebRequest(string webAddress)
        {
            return System.Net.WebRequest.Create(webAddress);
        }

        /// <summary>
        /// The size is the ContentLength of the response to the HEAD request chosen by
        /// OnGetFileSizeMethod.
        /// </summary>
        protected override long OnParseFileSize(System.Net.WebResponse response)
        {
            return response.ContentLength;
        }

        /// <summary>
        /// With these methods, Download sends GET for Connect, HEAD for the size and a second GET
        /// for the body.
        /// </summary>
        protected override string OnGetConnectMethod()
        {
            return "GET";
        }

        protected override string OnGetFileSizeMethod()
        {
            return "HEAD";
        }

        protected override string OnGetReadStreamMethod()
        {
            return "GET";
        }
    }
}
