using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;

namespace Drarafen.Utils.Update10
{
    /// <summary>
    /// A plain settings holder passed to both update windows.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class VersionConfig
    {
        #region Properties

        // is newer version action allowed
        public bool AllowAction { get; set; }

        // application identification
        public string AppName { get; set; }

        // does NOT make sense    for ClientSite  (false)
        // makes sense            for LocalSite(s)(true)
        // make sense             for PublishSite (false)
        public bool UseLocal { get; set; }

        // can this CC publish a new version
        public bool IsPublisher { get; set; }

        // NOT really used. only derived Url routines.
        public string RemoteBaseUrl { get; set; }
        /// <summary>
        /// In local mode this is shown as the server name in the info window.
        /// </summary>
        public string LocalBaseUrl { get; set; }

        // Update Feed
        public string RemoteFeedUrl { get; set; }
        /// <summary>
        /// A publisher writes the downloaded feed here, creating the directory if it is missing.
        /// </summary>
        public string LocalFeedUrl { get; set; }
        
        // which Assembly to use for Version Check
        public string ReferenceAssembly { get; set; }

        #region Proxy Properties

        public bool IsProxy { get; set; }

        public string ProxyHost { get; set; }

        /// <summary>
        /// A port of 0 or less makes the proxy use the host string alone.
        /// </summary>
        public int ProxyPort { get; set; }

        /// <summary>
        /// When false, the proxy sends the current user's default credentials.
        /// </summary>
        public bool IsProxyCredentials { get; set; }

        public string ProxyUser { get; set; }

        public string ProxyPword { get; set; }

        #endregion

        #endregion
    }
}
