using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Net;
using System.Security.Principal;

namespace Drarafen.Utils.Update10
{
	/// <summary>
	/// COM clients create this through the parameterless constructor. InitController or
	/// InitControllerEx must run before RunOnce; otherwise Config is null and RunOnce returns false
	/// through its catch.
	/// </summary>
	[ComVisible(true)]
	public class VersionController10 : IVersionController10
	{
		#region Constants

		// XML node values
		const string cItemNode = "item";
		const string cEnclosureNode = "enclosure";
		const string cNotesLink = "noteLink";
		const string cVersionInfo = "versionInfo";
		const string cUrlAttribute = "url";
		public const string cHdrUserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)";
		public const string cHdrAccept = "text/html, application/xhtml+xml, */*";

		#endregion

		#region Private properties

		/// <summary>Framework configuration settings, loaded from DLL Options</summary>
		private VersionConfig Config { get; set; }
		/// <summary>Info about current assembly, read from DLL</summary>
		private AssemblyAccessor Current { get; set; }
		/// <summary>Info about latest assembly, read from feed</summary>
		private AssemblyVersionItem Latest { get; set; }

		#endregion

		#region Public API

		public VersionController10()
		{
		}

		/// <summary>
		/// Initialize the controller, specifying application name, assembly to auto-detect version,
		///		local/remote options (local options useful for distribution and/or testing).
		/// </summary>
		public void InitController(string appName, string referenceAssembly, bool useLocal, bool isPublisher, string localBaseUri)
		{
			// The defaults mean no proxy is used and there are no proxy credentials.
			InitControllerEx(appName, referenceAssembly, useLocal, isPublisher, localBaseUri, false, string.Empty, 0, false, string.Empty, string.Empty);
		}

		/// <summary>
		/// Initialize the controller, as InitController plus proxy setting
		/// </summary>
		public void InitControllerEx(
			string appName, string referenceAssembly,
			bool useLocal, bool isPublisher, string localBaseUri,
			bool isProxy, string proxyHost, int proxyPort, bool isProxyCredentials, string proxyUser, string proxyPword)
		{
			this.Config = new VersionConfig();
			this.Config.UseLocal = useLocal;
			this.Config.IsPublisher = isPublisher;

			this.Config.IsProxy = isProxy;
			this.Config.ProxyHost = proxyHost;
			this.Config.ProxyPort = proxyPort;
			this.Config.IsProxyCredentials = isProxyCredentials;
			this.Config.ProxyUser = proxyUser;
			this.Config.ProxyPword = proxyPword;

			// This would normally be parameterized - as it is fixed it is hardwired
			this.Config.RemoteBaseUrl = @"http://www.update-host.example";

			// A null or blank local base turns off both local flags, so the feed is then always
			// fetched remotely.
			this.Config.LocalBaseUrl = localBaseUri != null ? localBaseUri.Trim() : string.Empty;
			if (string.IsNullOrEmpty(Config.LocalBaseUrl))
			{
				this.Config.UseLocal = false;
				this.Config.IsPublisher = false;
			}

			// A null appName throws here and is not caught. For example, appName "Tools" gives
			// ".../UpdateFeed/tools_versionfeed.xml" and AppName "Drarafen Tools".
			this.Config.RemoteFeedUrl = string.Format(@"{0}/UpdateFeed/{1}_versionfeed.xml", Config.RemoteBaseUrl, appName.ToLower());
			this.Config.LocalFeedUrl = string.Format(@"{0}\UpdateFeed\{1}_versionfeed.xml", Config.LocalBaseUrl, appName.ToLower());
			this.Config.AppName = @"Drarafen " + appName;

			this.Config.ReferenceAssembly = referenceAssembly;
		}

		/// <summary>
		/// Execute a once-off application Version Check.
		///		TRUE: set when the latest version has been successfully downloaded/installed.
		///		FALSE: no update/newer version.
		/// </summary>
		/// <remarks>
		/// It is the responsibility of the client application to evaluate the returned result
		///		and act accordingly - ie. arrange to terminate and re-launch.
		/// </remarks>
		public bool RunOnce(bool closeOnInstall)
		{
			bool sendInstall = false;
			// Every exception is swallowed and reported as false, including a malformed version
			// string and failures inside the dialogs.
			try
			{
				bool? dialogResult;

				Current = new AssemblyAccessor(Config.ReferenceAssembly);
				Latest = GetLatestVersionInfo();
				if (Latest == null)
					return sendInstall;

				Version currentVersion = new Version(Current.AssemblyVersion);
				// An equal version is not an update. Missing parts count as -1, so "1.2" compares
				// lower than "1.2.0".
				if (new Version(Latest.Version) <= currentVersion)
					return sendInstall;

				// Phase 1 Information dialog
				DownloadInfoWnd wndInfo = new DownloadInfoWnd(Config, Current, Latest);
				dialogResult = wndInfo.ShowDialog();
				if (dialogResult == true)
				{
					// Phase 2 Download dialog
					DownloadProgressWnd wndProgress = new DownloadProgressWnd(Config, Current, Latest);
					dialogResult = wndProgress.ShowDialog();
					if (dialogResult == true)
					{
						// Exit ends the process, so this path never returns true to the caller.
						if (closeOnInstall)
						{
							// This is a hard close - since the installer is about to overwrite the DLL, nothing else we can do
							System.Environment.Exit(0);
						}
						sendInstall = true;
					}
				}
			}
			catch { }

			return sendInstall;
		}

		#endregion

		/// <summary>Get status, check for updates, return first/latest update</summary>
		private AssemblyVersionItem GetLatestVersionInfo()
		{
			AssemblyVersionItem latestUpdate = null;

			// Try to get feed from local and/or remote
			System.IO.Stream stream = null;
			bool haveStream = false;
			bool haveLocalOption = false;

			// AllowAction is reset on each run. It becomes true for a local feed, or for a remote
			// feed when no local read was attempted.
			Config.AllowAction = false;
			// A publisher never reads the local feed.
			if (Config.UseLocal && Config.IsPublisher == false)
			{
				// Try to get local file
				try
				{
					stream = System.IO.File.OpenRead(Config.LocalFeedUrl);
					haveStream = Config.AllowAction = true;
				}
				catch
				{
					// If the local directory exists but the feed can't be opened, null is returned
					// without trying the remote feed.
					haveLocalOption = true;

					// If the local base is visible but the feed can't be read this is an error, otherwise ignore
					// the missing local base and check remote
					if (System.IO.Directory.Exists(Config.LocalBaseUrl))
						return latestUpdate;
				}
			}

			// Try get remote file
			if (!haveStream)
				try
				{
					HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Config.RemoteFeedUrl);
					req.UserAgent = cHdrUserAgent;
					req.Accept = cHdrAccept;

					if (Config.IsProxy && string.IsNullOrEmpty(Config.ProxyHost) == false)
					{
						// A port of zero or less uses the single-argument WebProxy constructor.
						WebProxy proxy = (Config.ProxyPort > 0)
							? new WebProxy(Config.ProxyHost, Config.ProxyPort)
							: new WebProxy(Config.ProxyHost);

						proxy.BypassProxyOnLocal = false;
						// Without explicit credentials, the current user's default credentials go
						// to the proxy.
						proxy.UseDefaultCredentials = !Config.IsProxyCredentials;
						if (Config.IsProxyCredentials)
							proxy.Credentials = new NetworkCredential(Config.ProxyUser, Config.ProxyPword);

						req.Proxy = proxy;
					}

					HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
					stream = resp.GetResponseStream();
					haveStream = true;
					Config.AllowAction = (haveLocalOption == false);
				}
				catch (System.Exception ex)
				{
					// The failure is shown to the user, and the method then returns null.
					System.Windows.MessageBox.Show(string.Format("WebRequest to {0}\n{1}", Config.RemoteFeedUrl, ex.Message));
				}

			// If no item element was found, latestUpdate is still null. The URL step below then
			// throws, and the catch returns null.
			if (haveStream)
				try
				{
					// Parse feed into list, sets first (including release notes link)
					AssemblyVersionItem thisItem = null;

					XmlTextReader rdr = new XmlTextReader(stream);
					// Setting the resolver to null stops external DTDs or entities from being
					// fetched while the feed is read.
					rdr.XmlResolver = null;
					while (rdr.Read())
					{
						if (rdr.NodeType == XmlNodeType.Element)
						{
							switch (rdr.Name)
							{
								// A noteLink or enclosure before any item finds thisItem null.
								// That throws, and the feed is treated as having no update.
								case cItemNode:
									thisItem = new AssemblyVersionItem();
									break;

								case cNotesLink:
									thisItem.ReleaseNotesLink = rdr.ReadString();
									thisItem.ReleaseNotesLink = thisItem.ReleaseNotesLink.Trim('\n');
									break;

								case cEnclosureNode:
									thisItem.Version = rdr.GetAttribute(cVersionInfo);
									thisItem.DownloadLink = rdr.GetAttribute(cUrlAttribute);
									break;

								default:
									break;
							}
						}
						else if (rdr.NodeType == XmlNodeType.EndElement)
						{
							switch (rdr.Name)
							{
								case cItemNode:
									// The item ranking highest by CompareTo wins. On a tie, the
									// earlier item is kept.
									if (latestUpdate == null)
										latestUpdate = thisItem;
									else if (thisItem.CompareTo(latestUpdate) > 0)
										latestUpdate = thisItem;
									break;

								default:
									break;
							}
						}
					}

					// Set URL fields
					latestUpdate.InfoRemoteUrl = string.Format(@"{0}/{1}", Config.RemoteBaseUrl, latestUpdate.ReleaseNotesLink);
					// Local paths use backslashes. For example, "\\srv\share" with "setup/app.msi"
					// gives "\\srv\share\setup\app.msi", and SetupFileName becomes "app.msi".
					latestUpdate.InfoLocalUrl = string.Format(@"{0}\{1}", Config.LocalBaseUrl, latestUpdate.ReleaseNotesLink);
					latestUpdate.InfoLocalUrl = latestUpdate.InfoLocalUrl.Replace(@"/", @"\");

					latestUpdate.SetupRemoteUrl = string.Format(@"{0}/{1}", Config.RemoteBaseUrl, latestUpdate.DownloadLink);
					latestUpdate.SetupLocalUrl = string.Format(@"{0}\{1}", Config.LocalBaseUrl, latestUpdate.DownloadLink);
					latestUpdate.SetupLocalUrl = latestUpdate.SetupLocalUrl.Replace(@"/", @"\");

					string[] url = latestUpdate.DownloadLink.Split('/');
					latestUpdate.SetupFileName = url[url.Length - 1];
				}
				catch
				{
					latestUpdate = null;
				}

			return latestUpdate;
		}

		/// <summary>
		/// Sees if the current user is able to run admin tasks
		///		Note: Caller doesn't have to be an admin.
		/// </summary>
		/// <remarks>
		/// Code Project: Finding out if the current user is an administrator.
		/// </remarks>
		public static bool IsCurrentUserWindowsAdmin()
		{
			// Any failure to read the identity is reported as not being an administrator.
			try
			{
				var wi = WindowsIdentity.GetCurrent();
				WindowsPrincipal pricipal = new WindowsPrincipal(wi);
				return pricipal.IsInRole(WindowsBuiltInRole.Administrator);
			}
			catch
			{ 
				return false;
			}
		}
	}
}
