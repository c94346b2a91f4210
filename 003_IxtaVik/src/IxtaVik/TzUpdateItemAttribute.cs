using System;
using System.IO;
using System.Reflection;

namespace IxtaVik
{
    /// <summary>
    /// Base of the update items. One subclass sits as attribute on each member of
    /// TzUpdateItemType; Create picks the member that fits a file and binds a new item to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class TzUpdateItemAttribute : Attribute, IComparable
    {
        protected const string updateManagerFileName = "Obbenix Update Manager";
        protected const string updateConfigFileName = "OBBENIX Update Configuration";
        protected const string typesAsseblyName = "IxtaVik";
        protected const string setupAsseblyName = "setup";
        protected const string serverAsseblyName = "Obbenix Server";
        protected const string sapiAsseblyName = "DradaVel";
        protected const string guiAsseblyName = "PelriDor";
        protected const string clientAsseblyName = "Obbenix Client";

        private TzUpdateItemType m_type;
        private string m_name;
        private string m_description = string.Empty;
        private TzFileInfo m_fileInfo;
        private Version m_fileVersion;

        protected TzUpdateItemAttribute(TzUpdateItemType type, string name)
        {
            m_type = type;
            m_name = name;
        }

        public TzUpdateItemType Type
        {
            get { return m_type; }
        }

        /// <summary>
        /// Items without a name of their own are named after their file.
        /// </summary>
        public string Name
        {
            get { return m_name != null ? m_name : m_fileInfo.NonArchivedName; }
            set { m_name = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public TzFileInfo FileInfo
        {
            get { return m_fileInfo; }
        }

        public string Directory
        {
            get { return m_fileInfo.DirectoryName; }
        }

        public string FileName
        {
            get { return m_fileInfo.Name; }
        }

        /// <summary>
        /// Starts as the file's own version; the update configuration may raise it.
        /// </summary>
        public Version FileVersion
        {
            get { return m_fileVersion; }
            set { m_fileVersion = value; }
        }

        /// <summary>
        /// The first group (in declaration order) whose file masks take the file; None if no group does.
        /// </summary>
        public TzUpdateGroupType UpdateGroup
        {
            get
            {
                foreach (FieldInfo member in typeof(TzUpdateGroupType).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    foreach (TzUpdateFileGroupAttribute group in member.GetCustomAttributes(typeof(TzUpdateFileGroupAttribute), false))
                    {
                        if (group.IsFileBelong(m_fileInfo.NonArchivedName, true))
                            return (TzUpdateGroupType)member.GetValue(null);
                    }
                }
                return TzUpdateGroupType.None;
            }
        }

        public virtual bool IsLicenseVersionItem
        {
            get { return false; }
        }

        public abstract int GroupIndex { get; }

        protected virtual string OnGetDefaultExtension()
        {
            return null;
        }

        protected virtual string OnGetDefaultName()
        {
            return null;
        }

        /// <summary>
        /// A member whose default name (and extension, if it has one) matches the file wins over a
        /// member that matches by extension only; a file nothing matches becomes a plain file item.
        /// </summary>
        public static TzUpdateItemAttribute Create(TzFileInfo fileInfo)
        {
            string fileExt = Path.GetExtension(fileInfo.NonArchivedName);
            string fileNameNoExt = Path.GetFileNameWithoutExtension(fileInfo.NonArchivedName);
            TzUpdateItemAttribute byName = null, byExtension = null, other = null;
            foreach (FieldInfo field in typeof(TzUpdateItemType).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                foreach (TzUpdateItemAttribute item in field.GetCustomAttributes(typeof(TzUpdateItemAttribute), false))
                {
                    string name = item.OnGetDefaultName();
                    string ext = item.OnGetDefaultExtension();
                    bool extMatches = ext != null && string.Equals(ext, fileExt, StringComparison.OrdinalIgnoreCase);
                    if (name != null)
                    {
                        if (byName == null && string.Equals(name, fileNameNoExt, StringComparison.OrdinalIgnoreCase) && (ext == null || extMatches))
                            byName = item;
                    }
                    else if (byExtension == null && extMatches)
                        byExtension = item;
                    else if (item.Type == TzUpdateItemType.file)
                        other = item;
                }
            }
            TzUpdateItemAttribute result = byName != null ? byName : (byExtension != null ? byExtension : other);
            result.m_fileInfo = fileInfo;
            result.m_fileVersion = fileInfo.FileVersion;
            return result;
        }

        /// <summary>
        /// Orders by GroupIndex, then by file name.
        /// </summary>
        public int CompareTo(object obj)
        {
            TzUpdateItemAttribute item = (TzUpdateItemAttribute)obj;
            if (GroupIndex != item.GroupIndex)
                return GroupIndex.CompareTo(item.GroupIndex);
            return string.Compare(FileName, item.FileName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
