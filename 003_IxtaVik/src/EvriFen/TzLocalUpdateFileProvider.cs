/*
 * Serves update files from the local file system, resolving every name against CurrentDirectory
 * through Combine, which wraps Path.Combine. GetFileList creates that directory if needed and
 * wraps each file in a TzFileInfo, attaching a version only when TzVersionUtils.GetVersion can
 * read one. Read, write and delete calls take bare file names, so CurrentDirectory should be set
 * before them; an unset or empty value falls back to the drive root. Connect has nothing to open
 * and always reports success.
 */
using System.Collections.Generic;
using IxtaVik;
using System.IO;

namespace EvriFen
{
    public class TzLocalUpdateFileProvider : ITzUpdateFileProvider
    {
        private string GetFilePath(string fileName)
        {
            return this.Combine(this.CurrentDirectory, fileName);
        }

        #region ITzUpdateFileProvider Members


        string m_currentDirectoryPath = string.Empty;
        /// <summary>
        /// The initial empty value maps to "\", the root of the current drive; any other value,
        /// including a relative path, is returned as set and relative paths resolve against the
        /// process working directory.
        /// </summary>
        public string CurrentDirectory
        {
            get
            {
                return
                    this.m_currentDirectoryPath != string.Empty
                    ? this.m_currentDirectoryPath : @"\";
            }
            set
            {
                this.m_currentDirectoryPath = value;
            }
        }

        TzFileInfo[] ITzUpdateFileProvider.GetFileList()
        {
            List<TzFileInfo> files = new List<TzFileInfo>();
            // Creating the folder first means a fresh location yields an empty array instead of
            // DirectoryNotFoundException.
            if (!Directory.Exists(this.CurrentDirectory))
                Directory.CreateDirectory(this.CurrentDirectory);
            string[] strFileNames = Directory.GetFiles(this.CurrentDirectory);
            TzVersion version;
            foreach (string strFileName in strFileNames)
            {
                // Files whose version cannot be read are still listed, only without a version.
                if (TzVersionUtils.GetVersion(strFileName, out version))
                    files.Add(new TzFileInfo(new FileInfo(strFileName), version.Value));
                else
                    files.Add(new TzFileInfo(new FileInfo(strFileName)));
            }
            return files.ToArray();
        }

        string[] ITzUpdateFileProvider.GetDirectoryList()
        {
            List<string> files = new List<string>();
            DirectoryInfo info;
            foreach (string dir in Directory.GetDirectories(this.CurrentDirectory))
            {
                info = new DirectoryInfo(dir);
                // Directories carrying the System attribute are skipped; the rest are returned as
                // the full paths GetDirectories gives, not as bare names.
                if ((info.Attributes & FileAttributes.System) == 0)
                    files.Add(dir);
            }
            return files.ToArray();
        }

        Stream ITzUpdateFileProvider.GetReadStream(string fileName)
        {
            return new FileStream(this.GetFilePath(fileName), FileMode.Open, FileAccess.Read);
        }

        Stream ITzUpdateFileProvider.GetWriteStream(string fileName)
        {
            //in case file exists with read-only attribute
            FileInfo info = new FileInfo(this.GetFilePath(fileName));
            // FileMode.Create truncates an existing file but cannot open a read-only one, so the
            // attribute is reset to Normal first, which also clears any other attributes.
            if (info.Exists && info.IsReadOnly)
                info.Attributes = FileAttributes.Normal;  
            return new FileStream(this.GetFilePath(fileName), FileMode.Create, FileAccess.Write);
        }

        void ITzUpdateFileProvider.CreateDirectory()
        {
            Directory.CreateDirectory(this.CurrentDirectory);
        }

        #endregion

        #region ITzFileProvider Members

        public string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        public void DeleteDirectory()
        {
            // Non-recursive delete: it throws IOException if the directory still holds files or
            // subdirectories.
            Directory.Delete(this.CurrentDirectory);
        }

        public void DeleteFile(string fileName)
        {
            TzUtils.DeleteFile(this.GetFilePath(fileName));
        }

        public TzLocalUpdateFileProvider()
        {
            
        }

        /// <summary>
        /// A local folder needs no connection, so this is always true with an empty message.
        /// </summary>
        public bool Connect(out string message)
        {
            message = string.Empty;
            return true;
        }

        #endregion  
    }
}
