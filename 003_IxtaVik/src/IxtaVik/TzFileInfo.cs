using System;
using System.IO;

namespace IxtaVik
{
    /// <summary>
    /// A file offered for update and its version (0.0.0.0 when the file has none).
    /// </summary>
    public class TzFileInfo
    {
        private const string archiveExtension = ".zip";
        private FileInfo m_info;
        private Version m_fileVersion;

        public TzFileInfo(FileInfo info) : this(info, new Version(0, 0, 0, 0)) { }

        public TzFileInfo(FileInfo info, Version fileVersion)
        {
            m_info = info;
            m_fileVersion = fileVersion;
        }

        public string Name
        {
            get { return m_info.Name; }
        }

        public string DirectoryName
        {
            get { return m_info.DirectoryName; }
        }

        /// <summary>
        /// The name without the archive extension of a packed file ("IxtaVik.dll.zip" gives
        /// "IxtaVik.dll"); a zip file with no other extension keeps its name.
        /// </summary>
        public string NonArchivedName
        {
            get
            {
                string name = Path.GetFileNameWithoutExtension(Name);
                if (string.Equals(Path.GetExtension(Name), archiveExtension, StringComparison.OrdinalIgnoreCase) && Path.HasExtension(name))
                    return name;
                return Name;
            }
        }

        public Version FileVersion
        {
            get { return m_fileVersion; }
        }
    }
}
