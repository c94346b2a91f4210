/*
 * Describes one available version, with its version string and the info, release-note and setup
 * locations, and orders items by numeric version.
 */
using System;
using System.Runtime.InteropServices;

namespace Drarafen.Utils.Update10
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class AssemblyVersionItem : IComparable<AssemblyVersionItem>
    {
        #region Properties

        public string Version;
        public string ReleaseNotesLink;
        public string DownloadLink;

        public string InfoRemoteUrl;
        public string InfoLocalUrl;

        public string SetupRemoteUrl;
        public string SetupLocalUrl;

        public string SetupFileName;

        #endregion

        #region IComparable<AssemblyVersionItem>

        public int CompareTo(AssemblyVersionItem other)
        {
            // Both strings are parsed with System.Version, so "1.10" ranks above "1.9"
            // numerically, and a malformed or null string throws.
            Version v1 = new Version(Version);
            Version v2 = new Version(other.Version);
            return v1.CompareTo(v2);
        }

        #endregion
    }
}
