using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Configuration.Install;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace IxtaVik
{
    /// <summary>
    /// Static helpers shared by the desktop client; every member is stateless except the P/Invoke
    /// declarations, which bind directly to Win32 exports.
    /// </summary>
    public static class TzUtils
    {
        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string lpFileName);
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hModule);
        [DllImport("user32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileSectionNames(byte[] buffer, int bufferLength, string fileName);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileSection(string sectName, byte[] buffer, int bufferLength, string vatFileName);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string appName, string keyName, string def, byte[] buffer, int bufferLength, string fileName);
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);
        /// <summary>
        /// This managed overload has an empty body and does not call the native
        /// SetProcessWorkingSetSize declared above; it leaves the ref argument unchanged.
        /// </summary>
        public static void SetProcessWorkingSetSize(ref int workingSetSize)
        { }
        /// <summary>
        /// Checks if Port is in use
        /// </summary>
        /// <param name="nPortNum"></param>
        /// <returns></returns>
        public static bool CheckPortUsed(int nPortNum)
        {
            // Binding succeeds only when the port is free on the first address that "localhost"
            // resolves to, so a failed bind means the port is taken.
            IPHostEntry hostEntry = Dns.GetHostEntry("localhost");
            IPAddress address = hostEntry.AddressList[0];
            IPEndPoint endPoint = new IPEndPoint(address, nPortNum);
            try
            {
                using (Socket tempSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                {
                    // The socket is disposed as soon as the using block ends, so the port is
                    // released again before the caller acts on the result.
                    tempSocket.Bind(endPoint);
                    return false;
                }
            }
            catch (SocketException)
            {
            }
            return true;
        }
        /// <summary>
        /// Is Mutex existing
        /// </summary>
        /// <param name="mutexName"></param>
        /// <returns></returns>
        public static bool ExistMutex(string mutexName)
        {
            bool createNew;
            // The mutex is created and released at once; createNew is false only when another
            // handle with this name already existed, which is what the check reports.
            using (System.Threading.Mutex mutex = new System.Threading.Mutex(true, mutexName, out createNew))
            {
                if (createNew)
                    mutex.ReleaseMutex();
            }
            return !createNew;
        }
        /// <summary>
        /// Generate RSA key string
        /// </summary>
        /// <returns></returns>
        public static string GenerateRSAString()
        {
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
            // Passing true exports the private parameters as well, so the returned XML can both
            // encrypt and decrypt and must be stored as a secret.
            return RSA.ToXmlString(true);
        }
        /// <summary>
        /// Encrypt string with RSA key
        /// </summary>
        /// <param name="str">Source string</param>
        /// <param name="RSAString">RSA key string</param>
        /// <returns></returns>
        public static byte[] RSAEncryptString(string str, string RSAString)
        {
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.FromXmlString(RSAString);
                UnicodeEncoding ByteConverter = new UnicodeEncoding();
                byte[] dataToEncrypt = ByteConverter.GetBytes(str);
                // False selects PKCS#1 v1.5 padding; the UTF-16 input must fit the key size minus
                // 11 bytes of padding, e.g. 117 bytes (58 characters) for a 1024-bit key,
                // otherwise Encrypt throws and null is returned.
                return RSA.Encrypt(dataToEncrypt, false);
            }
            catch (CryptographicException)
            {
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Decrypt encrypted bytes by RSA key encryption
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="RSAString"></param>
        /// <returns></returns>
        public static string RSADecryptString(byte[] bytes, string RSAString)
        {
            try
            {
                // Only 128-byte ciphertexts are accepted, which matches a 1024-bit key; ciphertext
                // from a larger key is rejected here and yields an empty string instead of an
                // exception.
                if (bytes == null || bytes.Length != 128 || RSAString == string.Empty)
                    return string.Empty;
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.FromXmlString(RSAString);
                UnicodeEncoding ByteConverter = new UnicodeEncoding();
                byte[] decryptedData = RSA.Decrypt(bytes, false);
                // Decoding must use UTF-16 to mirror the UnicodeEncoding used in RSAEncryptString.
                return ByteConverter.GetString(decryptedData);
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
            catch (ArgumentNullException)
            {
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Get last focused control
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static Control GetFocusedControl(Control control)
        {
            // Descends only into the first child whose subtree holds focus and returns the deepest
            // such control that has no children; returns null when no child contains focus.
            foreach (Control ctr in control.Controls)
                if (ctr.ContainsFocus)
                    return ctr.Controls.Count == 0 ? ctr : GetFocusedControl(ctr);
            return null;
        }
        /// <summary>
        /// Gets all Adapter IPs
        /// </summary>
        /// <returns></returns>
        public static string[] GetAdaptersIP()
        {
            string hostName = Dns.GetHostName();
            // The host name, "localhost" and the loopback address always come first, followed by
            // every resolved address, so the array is never empty.
            string ips = hostName + ";localhost;127.0.0.1";
            IPHostEntry ipHost = Dns.GetHostEntry(hostName);
            foreach (IPAddress ip in ipHost.AddressList)
                ips += ";" + ip;
            return ips.Split(';');
        }
        /// <summary>
        /// Compairing tables (Test functionality)
        /// </summary>
        /// <param name="dtOriginalTable"></param>
        /// <param name="dtTableToTest"></param>
        public static void CompareTables(DataTable dtOriginalTable, DataTable dtTableToTest)
        {
            int n = 0;
            // Tables with different row counts return at once; rows are otherwise paired by
            // position, not by key.
            if (dtTableToTest.Rows.Count != dtOriginalTable.Rows.Count)
                return;
            foreach (DataRow row in dtOriginalTable.Rows)
            {
                foreach (DataColumn column in dtOriginalTable.Columns)
                    if ((dtTableToTest.Rows[n][column.ColumnName].ToString().Trim() != row[column.ColumnName].ToString().Trim()))
                        { }
                n++;
            }
        }
        /// <summary>
        /// Release Memory used by garbage collector
        /// </summary>
        public static void ClearMemory()
        {
            // Collect, wait for finalizers, then collect again so objects freed by finalizers are
            // reclaimed in the second pass before the working set is trimmed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            // Passing -1 for both sizes asks Windows to page out as much of the process working
            // set as it can.
            SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
        }
        /// <summary>
        /// Install Service through CLI
        /// </summary>
        /// <param name="anAssemblyName"></param>
        /// <param name="aLogToConsole"></param>
        /// <param name="aLogFile"></param>
        /// <param name="aShowCallStack"></param>
        /// <param name="aServiceArgs"></param>
        public static void InstallService(
            String anAssemblyName,
            Boolean aLogToConsole,
            String aLogFile,
            Boolean aShowCallStack,
            String aServiceArgs)
        {

            //The null check logic will be used to explicitly specify
            //an argument if the arguments are not explicitly defined otherwise
            String xLogFileToUse = (aLogFile == null ? "Install.log" : aLogFile);
            // An empty first argument is still passed to InstallHelper when no service arguments
            // are given.
            String xServiceArgs = (aServiceArgs == null ? "" : aServiceArgs);

            //The parameters to pass into InstallHelper(...)
            string[] xLogName =
                { xServiceArgs,
                "/LogToConsole=" + aLogToConsole,
                @"/LogFile=" + xLogFileToUse,
                "/ShowCallStack=" + aShowCallStack,
                //The assembly to install as a service
                anAssemblyName };

            // InstallHelper runs the installers in the named assembly in-process, as installutil
            // would, and throws on failure.
            ManagedInstallerClass.InstallHelper(xLogName);
        }
        /// <summary>
        /// Uninstall Installed Service through CLI
        /// </summary>
        /// <param name="anAssemblyName"></param>
        /// <param name="aLogToConsole"></param>
        /// <param name="aLogFile"></param>
        /// <param name="aShowCallStack"></param>
        public static void UninstallService(
            String anAssemblyName,
            Boolean aLogToConsole,
            String aLogFile,
            Boolean aShowCallStack)
        {

            //The null check logic will be used to explicitly specify
            //an argument if the arguments are not explicitly defined otherwise
            String xLogFileToUse = (aLogFile == null ? "Uninstall.log" : aLogFile);

            //The parameters to pass into InstallHelper(...)
            string[] xLogName =
                { "/u",
                "/LogToConsole=" + aLogToConsole,
                @"/LogFile=" + xLogFileToUse,
                "/ShowCallStack=" + aShowCallStack,
                //The assembly to uninstall as a service
                anAssemblyName };

            // The "/u" switch makes InstallHelper run the uninstall path of the same installers.
            ManagedInstallerClass.InstallHelper(xLogName);
        }
        /// <summary>
        /// Compressing dataset object in .Net proprietary .zip format
        /// Produces .zip file
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="filePath"></param>
        public static void ZipDataSet(DataSet ds, string filePath)
        {
            ZipDataSet(ds, (int)TzTypesSettings.CompressionLevel, filePath);
        }
        /// <summary>
        /// Compressing dataset object in .Net proprietary .zip format
        /// Produces .zip file
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="compressionLevel"></param>
        /// <param name="filePath"></param>
        public static void ZipDataSet(DataSet ds, int compressionLevel, string filePath)
        {
            string prefixStr = Path.GetFileNameWithoutExtension(filePath);
            // The temporary XML name is taken from the target file name, so the single zip entry
            // is named after the output file with an .xml extension.
            string tempFilePath = TzTypesSettings.GetTempFileFullPath(prefixStr + ".xml");

            try
            {
                // WriteSchema embeds the schema so UnZipDataSet can rebuild column types with
                // XmlReadMode.Auto.
                ds.WriteXml(tempFilePath, XmlWriteMode.WriteSchema);
                TzUtils.ZipFile(compressionLevel, tempFilePath, filePath);
            }
            finally
            {
                // The temporary XML is removed even when writing or zipping fails.
                TzUtils.DeleteFile(tempFilePath);
            }
        }
        /// <summary>
        /// Unzips .zip file created by ZipDataSet() method
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="filePath"></param>
        public static void UnZipDataSet(DataSet ds, string filePath)
        {
            string tempFilePath = Path.GetTempFileName();
            try
            {
                TzUtils.UnZipFile(filePath, tempFilePath);
                // ReadXml merges into the passed DataSet rather than replacing its contents.
                ds.ReadXml(tempFilePath, XmlReadMode.Auto);
            }
            finally
            {
                TzUtils.DeleteFile(tempFilePath);
            }
        }
        /// <summary>
        /// Compressing one file
        /// </summary>
        /// <param name="filePath"></param>
        public static void ZipFile(string filePath)
        {
            ZipFile((int)TzTypesSettings.CompressionLevel, filePath, null);
        }
        /// <summary>
        /// Compressing one file
        /// In .Net proprietary Zip format
        /// Produced file extension is ".zip"
        /// Using ICSharpCode library
        /// <code>
        /// TzUtils.ZipFile(@"c:\TempFile.exe");
        /// </code>
        /// </summary>
        /// <param name="compressionLevel"></param>
        /// <param name="filePath"></param>
        public static void ZipFile(int compressionLevel, string filePath)
        {
            ZipFile(compressionLevel, filePath, null);
        }
        /// <summary>
        /// Compressing one file
        /// In .Net proprietary Zip format
        /// Using ICSharpCode library
        /// <code>
        /// TzUtils.ZipFile(@"c:\TempFile.exe");
        /// </code>
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="outFilePath"></param>
        public static void ZipFile(string inFilePath, string outFilePath)
        {
            ZipFile((int)TzTypesSettings.CompressionLevel, inFilePath, outFilePath);

        }
        /// <summary>
        /// Compresses one file
        /// In .Net proprietary Zip format
        /// Produced file extension is ".zip"
        /// Using ICSharpCode library
        /// <code>
        /// TzUtils.ZipFile(@"c:\TempFile.exe", @"c:\TempFile.zip");
        /// </code>
        /// </summary>
        /// <param name="compressionLevel"></param>
        /// <param name="inFilePath"></param>
        /// <param name="outFilePath"></param>
        public static void ZipFile(int compressionLevel, string inFilePath, string outFilePath)
        {
            FileStream fs = null;
            FileStream outFileStream = null;
            ZipOutputStream zipoutstream = null;
            if (outFilePath == null)
            {
                // With no target the archive is placed beside the source with a .zip extension,
                // e.g. c:\a\report.xml becomes c:\a\report.zip.
                outFilePath = Path.ChangeExtension(inFilePath, ".zip");
            }
            // Writing goes to a temporary file first so an existing target is replaced only after
            // the archive was completed.
            string tempFilePath = Path.GetTempFileName();

            try
            {
                FileInfo inFileInfo = new FileInfo(inFilePath);
                outFileStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write);
                zipoutstream = new ZipOutputStream(outFileStream);
                zipoutstream.SetLevel(compressionLevel);
                ZipEntry entry = new ZipEntry(inFileInfo.Name);
                entry.DateTime = inFileInfo.CreationTime;
                // Size and CRC are set on the entry so the zip header holds them; the CRC is
                // computed while streaming and assigned before Finish.
                entry.Size = inFileInfo.Length;

                zipoutstream.PutNextEntry(entry);
                Crc32 crc = new Crc32();
                crc.Reset();

                fs = new FileStream(inFilePath, FileMode.Open, FileAccess.Read);
                int blockSize = 1024 * 1024; // 1MB
                byte[] buffer = new byte[blockSize];
                int sizeRead = 0;

                while ((sizeRead = fs.Read(buffer, 0, blockSize)) != 0)
                {
                    crc.Update(new ArraySegment<byte>(buffer, 0, sizeRead));
                    zipoutstream.Write(buffer, 0, sizeRead);
                }

                entry.Crc = crc.Value;
                zipoutstream.Finish();
            }
            finally
            {
                // The zip stream is closed before the underlying file stream so its trailing data
                // is flushed first.
                if (zipoutstream != null)
                {
                    zipoutstream.Close();
                    zipoutstream = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                if (outFileStream != null)
                {
                    outFileStream.Close();
                    outFileStream = null;
                }
            }
            // The old target is deleted because File.Move fails when the destination already
            // exists.
            TzUtils.DeleteFile(outFilePath);
            File.Move(tempFilePath, outFilePath);
        }
        /// <summary>
        /// Uncompresses file created by ZipFile() method
        /// In .Net proprietary Zip format
        /// Produced file extension is ".zip"
        /// Using ICSharpCode library
        /// <code>
        /// TzUtils.UnZipFile(@"c:\TempFile.zip");
        /// </code>
        /// </summary>
        /// <param name="filePath"></param>
        public static string UnZipFile(string filePath)
        {
            return TzUtils.UnZipFile(filePath, null);
        }
        /// <summary>
        /// Uncompresses file created by ZipFile() method
        /// In .Net proprietary Zip format
        /// Produced file extension is ".zip"
        /// Using ICSharpCode library
        /// <code>
        /// TzUtils.UnZipFile(@"c:\TempFile.zip", @"c:\TempFile.exe");
        /// </code>
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="outFilePath"></param>
        public static string UnZipFile(string inFilePath, string outFilePath)
        {
            FileStream inFileStream = null;
            FileStream outFileStream = null;
            ZipInputStream zipinstream = null;
            string tempFilePath = Path.GetTempFileName();

            try
            {
                FileInfo fileInfo = new FileInfo(inFilePath);
                inFileStream = new FileStream(inFilePath, FileMode.Open, FileAccess.Read);


                zipinstream = new ZipInputStream(inFileStream);
                // Only the first entry is extracted; archives from ZipFile hold exactly one.
                ZipEntry entry = zipinstream.GetNextEntry();

                if (outFilePath == null)
                {
                    // Without an explicit target the entry is written next to the archive under
                    // its stored name, after the path check below.
                    outFilePath = GetEntryOutputPath(Path.GetDirectoryName(inFilePath), entry.Name);
                }

                outFileStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write);

                int size = (int)entry.Size;

                byte[] buffer = new byte[1024 * 1024]; // 1MB

                int sizeRead = 0;

                while ((sizeRead = zipinstream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    outFileStream.Write(buffer, 0, sizeRead);
                }
            }
            finally
            {
                if (zipinstream != null)
                {
                    zipinstream.Close();
                    zipinstream = null;
                }
                if (inFileStream != null)
                {
                    inFileStream.Close();
                    inFileStream = null;
                }
                if (outFileStream != null)
                {
                    outFileStream.Close();
                    outFileStream = null;
                }
            }
            // Replaces any existing target with the fully written temporary file, so a failed
            // extraction leaves the previous file intact.
            TzUtils.DeleteFile(outFilePath);
            File.Move(tempFilePath, outFilePath);
            return outFilePath;
        }

        /// <summary>
        /// Rejects entry names such as "..\x" or rooted paths that would resolve outside baseDir;
        /// the comparison ignores case as Windows paths do.
        /// </summary>
        private static string GetEntryOutputPath(string baseDir, string entryName)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            // A trailing separator is required so that "C:\data" is not accepted as a prefix of
            // "C:\database".
            string prefix = fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()) ? fullBase : fullBase + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(fullBase, entryName));
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Zip entry name points outside of the target directory: " + entryName);
            return Path.Combine(baseDir, entryName);
        }

        #region ZIP READ/WRITE Methods

        /// <summary>
        /// ZIPs string
        /// </summary>
        /// <param name="stringToZip"></param>
        /// <returns></returns>
        public static byte[] Zip(string stringToZip)
        {
            return Zip(stringToZip, false);
        }
        /// <summary>
        /// ZIPs string
        /// </summary>
        /// <param name="stringToZip"></param>
        /// <param name="hideAssert"></param>
        /// <returns></returns>
        public static byte[] Zip(string stringToZip, bool hideAssert)
        {
            // Any failure is swallowed and reported as null; the hideAssert flag is not used.
            try
            {
                return Zip((int)TzTypesSettings.CompressionLevel, stringToZip);
            }
            catch
            {
            }

            return null;
        }
        /// <summary>
        /// ZIPs string
        /// </summary>
        /// <param name="compressionLevel"></param>
        /// <param name="stringToZip"></param>
        /// <returns></returns>
        public static byte[] Zip(int compressionLevel, string stringToZip)
        {
            return Zip(compressionLevel, System.Text.Encoding.UTF8.GetBytes(stringToZip), "DATA");
        }
        /// <summary>
        /// ZIPs bytes data (array) in .NET proprietarz ZIP format
        /// Using ICSharpCode library
        /// </summary>
        /// <param name="compressionLevel"></param>
        /// <param name="bytesData"></param>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public static byte[] Zip(int compressionLevel, byte[] bytesData, string entryName)
        {
            // Level 0 returns the input unchanged rather than a zip, so UnZip must be called with
            // the same level to read it back.
            if (compressionLevel != 0)
            {
                MemoryStream ms = null;

                try
                {
                    ms = new MemoryStream();

                    ZipEntry entry = new ZipEntry(entryName);
                    entry.DateTime = DateTime.Now;

                    entry.Size = bytesData.Length;

                    Crc32 crc = new Crc32();
                    crc.Reset();
                    crc.Update(bytesData);
                    entry.Crc = crc.Value;

                    ZipOutputStream oStream = new ZipOutputStream(ms);

                    oStream.SetLevel(compressionLevel);   // 0 - store only to 9 - means best compression

                    oStream.PutNextEntry(entry);
                    oStream.Write(bytesData, 0, bytesData.Length);

                    oStream.Finish();
                    oStream.Close();
                    oStream = null;
                }
                finally
                {
                    if (ms != null)
                    {
                        ms.Close();
                        // ToArray still works after Close on a MemoryStream, so the compressed
                        // bytes are taken here once the zip stream has written its trailer.
                        bytesData = ms.ToArray();
                    }
                    ms = null;
                }
            }

            return bytesData;
        }
        /// <summary>
        /// UNZIPs string
        /// </summary>
        /// <param name="bytesData"></param>
        /// <returns></returns>
        public static string UnZip(byte[] bytesData)
        {
            return UnZip(bytesData, false);
        }
        /// <summary>
        /// UNZIPs string
        /// </summary>
        /// <param name="bytesData"></param>
        /// <param name="hideAssert"></param>
        /// <returns></returns>
        public static string UnZip(byte[] bytesData, bool hideAssert)
        {
            try
            {
                // Errors, including malformed data, are reported as an empty string, which cannot
                // be told apart from an empty zipped string.
                return UnZip((int)TzTypesSettings.CompressionLevel, bytesData);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// UNZIPs string
        /// </summary>
        /// <param name="compressionLevel"></param>
        /// <param name="bytesData"></param>
        /// <returns></returns>
        public static string UnZip(int compressionLevel, byte[] bytesData)
        {
            string entry;
            bytesData = TzUtils.UnZip(compressionLevel, bytesData, out entry);
            if (bytesData == null)
                return string.Empty;
            return System.Text.Encoding.UTF8.GetString(bytesData);
        }
        /// <summary>
        /// Unzips bytes using ICSharpCore library
        /// </summary>
        /// <param name="compressionLevel"></param>
        /// <param name="bytesData"></param>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public static byte[] UnZip(int compressionLevel, byte[] bytesData, out string entryName)
        {
            entryName = string.Empty;
            if (bytesData == null)
                return bytesData;

            // Level 0 means the data was stored raw by Zip, so the bytes are returned as they are.
            if (compressionLevel != 0)
            {
                ZipInputStream iStream = null;
                MemoryStream ms = null;
                try
                {
                    iStream = new ZipInputStream(new MemoryStream(bytesData));
                    ZipEntry entry = iStream.GetNextEntry();
                    entryName = entry.Name;
                    int unzipBytes;
                    // The entry size only presizes the memory stream; reading continues until the
                    // stream is exhausted, so a wrong size header does not truncate output.
                    int bufSize = (int)entry.Size;
                    byte[] buffer = new byte[TzTypesSettings.ZIP_BUFFER_SIZE];

                    int sizeRead = 0;

                    ms = new MemoryStream(bufSize);

                    while (true)
                    {
                        unzipBytes = iStream.Read(buffer, 0, buffer.Length);

                        if (unzipBytes <= 0)
                            break;

                        ms.Write(buffer, 0, unzipBytes);
                    }

                    ms.Position = 0;
                    bytesData = ms.ToArray();
                }
                finally
                {
                    if (iStream != null)
                    {
                        iStream.Close();
                        iStream = null;
                    }
                    if (ms != null)
                    {
                        ms.Close();
                        ms = null;
                    }
                }
            }
            return bytesData;
        }
        #endregion

        /// <summary>
        /// Shows Message Box throug localisation string
        /// </summary>
        /// <param name="locCaptionEnum"></param>
        /// <param name="message"></param>
        /// <param name="icon"></param>
        public static void ShowMessage(Form form, Enum locCaptionEnum, string message, MessageBoxIcon icon)
        {
            string caption = TzLocalization.GetEnumText(locCaptionEnum);

            // MessageBox must be shown on the form's UI thread, so calls from other threads are
            // marshalled with Invoke, which blocks until the user closes the box.
            if (form.InvokeRequired)
            {
                form.Invoke(new MessageStringEventHandler(ShowMessageCore), new object[] { form, caption, message, icon });
                return;
            }
            ShowMessageCore(form, caption, message, icon);
        }
        /// <summary>
        /// Shows Message Box throug localisation string
        /// </summary>
        /// <param name="locCaptionEnum"></param>
        /// <param name="locMessageEnum"></param>
        /// <param name="icon"></param>
        public static void ShowMessage(Form form, Enum locCaptionEnum, Enum locMessageEnum, MessageBoxIcon icon)
        {
            string caption = TzLocalization.GetEnumText(locCaptionEnum);
            string message = TzLocalization.GetEnumText(locMessageEnum);

            if (form.InvokeRequired)
            {
                form.Invoke(new MessageStringEventHandler(ShowMessageCore), new object[] { form, caption, message, icon });
                return;
            }
            ShowMessageCore(form, caption, message, icon);
        }

        private static void ShowMessageCore(Form form, string caption, string message, MessageBoxIcon icon)
        {
            IntPtr handle = IntPtr.Zero;

            try
            {
                // Reading Handle on a disposed form throws; the box is then shown without an
                // owner.
                handle = form.Handle;
            }
            catch (ObjectDisposedException)
            {
            }

            if (handle == IntPtr.Zero)
                MessageBox.Show(message, caption, MessageBoxButtons.OK, icon);
            else
                MessageBox.Show(form, message, caption, MessageBoxButtons.OK, icon);
        }
        /// <summary>
        /// Get Assembly version (Example: [assembly: AssemblyVersion("1.0.*")]) 
        /// </summary>
        /// <returns></returns>
        public static Version GetAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
        /// <summary>
        /// Get File version (Example: [assembly: AssemblyFileVersion("1.0.*")]) 
        /// </summary>
        /// <returns></returns>
        public static string GetFileVersion()
        {
            object[] attributeArray =
                Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);
            if (attributeArray.Length > 0)
            {
                AssemblyFileVersionAttribute fileVersion =
                    attributeArray[0] as AssemblyFileVersionAttribute;
                return fileVersion.Version;
            }
            // Fallback when the assembly has no AssemblyFileVersion attribute.
            return "0.0.0.0";
        }
        /// <summary>
        /// Compares .Net assembly/seial version numbers and checks compatibility
        /// </summary>
        /// <param name="version1"></param>
        /// <param name="version2"></param>
        /// <returns></returns>
        public static int VersionCompatible(string version1, string version2)
        {
            return (TzUtils.VersionCompare(
                TzUtils.GetActualVersion(version1),
                TzUtils.GetActualVersion(version2)));
        }
        /// <summary>
        /// Compares .Net assembly/seial version numbers
        /// Full version numbers ovveride VersionCompatible() method
        /// </summary>
        /// <param name="version1"></param>
        /// <param name="version2"></param>
        /// <returns></returns>
        public static int VersionCompare(string version1, string version2)
        {
            // Both strings must have 2 to 4 numeric parts or the Version constructor throws.
            Version v1 = new Version(version1);
            Version v2 = new Version(version2);
            return v1.CompareTo(v2);
        }
        /// <summary>
        /// Gets version string shortened by last t{ .*} argument
        /// Returns concatenated string that depends only Major.Minor.Build version numbers excluding revision number
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string GetActualVersion(string version)
        {
            Version v = new Version(version);
            // Only major, minor and build are kept, e.g. "2.5.7.1234" becomes "2.5.7"; an input
            // with two parts is kept as it is, e.g. "2.5".
            if (v.Build < 0)
                return string.Concat(string.Empty, v.Major, '.', v.Minor);
            return string.Concat(string.Empty, v.Major, '.', v.Minor, '.', v.Build);
        }

        #region file functions
        public static bool DeleteFile(string fileName)
        {
            return DeleteFileCore(fileName);
        }
        //просто удаление файла
        //возврашает true либо ошибку
        //а вместе с либо ошибкой ThrowException возврашает false
        //либо выходит из функции
        public static bool DeleteFile(string fileName, bool throwException)
        {
            if (throwException)
            {
                return DeleteFileCore(fileName);
            }
            else
            {
                try
                {
                    return DeleteFileCore(fileName);
                }
                catch
                {
                    return false;
                }
            }
        }
        //проверяет наличие файла и в случае его наличия удаляет его
        //возврашает true либо ошибку
        public static bool DeleteFileCore(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            FileInfo fileInfo = new FileInfo(fileName);
            if (fileInfo.Exists)
            {
                // A read-only file cannot be deleted, so its attributes are reset first.
                if (fileInfo.IsReadOnly)
                {
                    fileInfo.Attributes = FileAttributes.Normal;
                }

                fileInfo.Delete();
                return true;
            }
            else
            {
                // A missing file or empty name gives false; a delete failure throws.
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Sets DefaultValue to all empty collumns in DataTable
        /// </summary>
        /// <param name="dt"></param>
        public static void SetDefaultValues(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
                foreach (DataColumn dc in dt.Columns)
                    if (dr.IsNull(dc))
                        dr[dc] = dc.DefaultValue;
        }
        /// <summary>
        /// Create cient XML name
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string CreateClientXMLName(string code, string name)
        {
            // The ANSI bytes are read as ASCII, so characters outside ASCII turn into '?' and are
            // then dropped by the filter below.
            string allowed = System.Text.Encoding.ASCII.
                GetString(System.Text.Encoding.Default.GetBytes("TX" + name + code));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            List<char> invalidFileChars = new List<char>(Path.GetInvalidFileNameChars());
            List<char> invalidPathChars = new List<char>(Path.GetInvalidPathChars());//\/":;*?|<>

            int n = 0;
            while (n < allowed.Length)
            {
                char ch = allowed[n++];
                if (char.IsWhiteSpace(ch))
                    continue;
                // Only letters, digits, underscore and hyphen survive, so the result is always
                // usable as a file name, e.g. code "7 A", name "Ab/c" gives "TXAbc7A".
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '-')
                    if (!invalidFileChars.Contains(ch)
                        && !invalidPathChars.Contains(ch))
                        sb.Append(ch);
            }
            return sb.ToString();
        }
        #region Secure
        /// <summary>
        /// Add security rules to the given file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="account"></param>
        /// <param name="rights"></param>
        /// <param name="controlType"></param>
        public static void AddFileSecurity(string fileName, string account,
            FileSystemRights rights, AccessControlType controlType)
        {
            AddFileSecurity(fileName, new FileSystemAccessRule(account, rights, controlType));

        }
        /// <summary>
        /// Add security rules to the given file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="identity"></param>
        /// <param name="rights"></param>
        /// <param name="controlType"></param>
        public static void AddFileSecurity(string fileName, IdentityReference identity,
            FileSystemRights rights, AccessControlType controlType)
        {
            AddFileSecurity(fileName, new FileSystemAccessRule(identity, rights, controlType));
        }
        /// <summary>
        /// Add security rules to the given file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="rule"></param>
        public static void AddFileSecurity(string fileName, FileSystemAccessRule rule)
        {
            FileSecurity fSecurity = File.GetAccessControl(fileName);
            fSecurity.AddAccessRule(rule);
            File.SetAccessControl(fileName, fSecurity);
        }
        /// <summary>
        /// Removes security rules of the given file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="account"></param>
        /// <param name="rights"></param>
        /// <param name="controlType"></param>
        public static void RemoveFileSecurity(string fileName, string account,
            FileSystemRights rights, AccessControlType controlType)
        {
            RemoveFileSecurity(fileName, new FileSystemAccessRule(account, rights, controlType));
        }
        /// <summary>
        /// Removes security rules of the given file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="identity"></param>
        /// <param name="rights"></param>
        /// <param name="controlType"></param>
        public static void RemoveFileSecurity(string fileName, IdentityReference identity,
            FileSystemRights rights, AccessControlType controlType)
        {
            RemoveFileSecurity(fileName, new FileSystemAccessRule(identity, rights, controlType));
        }
        /// <summary>
        /// Removes security rules of the given file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="rule"></param>
        public static void RemoveFileSecurity(string fileName, FileSystemAccessRule rule)
        {
            FileSecurity fSecurity = File.GetAccessControl(fileName);
            // RemoveAccessRule removes only rights matching this rule and leaves the rest of the
            // entry for the identity.
            fSecurity.RemoveAccessRule(rule);
            File.SetAccessControl(fileName, fSecurity);
        }
        /// <summary>
        /// Gets <i>Everyone</i> Windows account (domain, user name)
        /// </summary>
        /// <returns></returns>
        public static NTAccount GetEveryoneAccount()
        {
            // WorldSid is looked up by SID so the account name comes back in the system language.
            SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            return sid.Translate(typeof(NTAccount)) as NTAccount;
        }
        #endregion
        internal static string CreateDirectory(string location, string directory)
        {
            directory = Path.Combine(location, directory);
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            return directory;
        }
        public static void MoveFile(string oldPath, string newPath)
        {
            string dir = Path.GetDirectoryName(newPath);

            // An existing target is deleted because File.Move fails when the destination exists; a
            // missing directory is created instead.
            if (Directory.Exists(dir)) File.Delete(newPath);
            else Directory.CreateDirectory(dir);

            File.Move(oldPath, newPath);
        }
        public static bool GetDirAndFile(string path, ref string dir, ref string file)
        {
            try
            {
                // For a directory only dir is set and file is left as passed; if neither the path
                // nor its parent exists both refs stay unchanged and true is still returned.
                if (Directory.Exists(path))
                {
                    dir = path;
                    return true;
                }

                string pDir = Path.GetDirectoryName(path);
                if (Directory.Exists(pDir))
                {
                    dir = pDir;
                    file = Path.GetFileName(path);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Given an invoice number in format "TPQ" + any number of digits, the function
        /// returns the next free invoice number.
        /// Example: TPQ324545 -> TPQ324546
        /// </summary>
        public static string GenerateFreeInvoiceNum(string freeInvoiceNum)
        {
            if (String.IsNullOrEmpty(freeInvoiceNum)) return String.Empty;

            int length = freeInvoiceNum.Length;
            int i = length - 1;
            // Scans back from the end to the last non-digit, leaving i at -1 when the whole string
            // is digits.
            for (; i >= 0 && Char.IsDigit(freeInvoiceNum[i]); i--) ;

            // No trailing digits means a numeric part is started, e.g. "TPQ" becomes "TPQ0".
            if (i == length - 1)
                return freeInvoiceNum + "0";
            else if (i != length - 1)
            {
                long num = 0;
                bool success = Int64.TryParse(freeInvoiceNum.Substring(i + 1, length - i - 1), out num);

                // Leading zeros are lost in the increment, e.g. "TPQ0099" becomes "TPQ100"; a
                // digit run too long for Int64 gives an empty string.
                if (success) return freeInvoiceNum.Substring(0, i + 1) + (num + 1);
            }

            //wrong
            return String.Empty;
        }
    }
}
