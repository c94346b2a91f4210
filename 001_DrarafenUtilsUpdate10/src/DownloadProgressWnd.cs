/*
 * Shows a full-width strip that slides up from the bottom of the work area and brings the next
 * setup package into the user's temp folder. The setup is either copied from a local path or
 * downloaded asynchronously with progress. When the file is ready, the install button lets the
 * user run it through a generated .cmd script that also relaunches this process. In publisher
 * mode, the download-completed handler also mirrors the feed, the info file and the setup to their
 * local paths, in that order. All fetch and mirror steps read the same Config and Latest objects
 * set by the constructor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Net;
using System.IO;
using System.Security.Principal;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Drarafen.Utils.Update10
{
    /// <summary>
    /// Interaction logic for DownloadProgressWnd.xaml
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class DownloadProgressWnd : Window
    {
        #region Properties

        /// <summary>
        /// Set once by the constructor from its arguments; Config decides proxy use,
        /// local-versus-download mode and publisher targets, and Latest supplies the setup file
        /// name and every source and target URL.
        /// </summary>
        private VersionConfig Config { get; set; }
        private AssemblyAccessor Current { get; set; }
        private AssemblyVersionItem Latest { get; set; }

        /// <summary>
        /// Full temp-folder path of the setup, built from Latest.SetupFileName. It is the download
        /// target, the copy source in publisher mode and the file the install script runs, and its
        /// extension chooses between .exe and .msi handling.
        /// </summary>
        private string m_tempSetupName;

        #endregion

        #region Constructor

        /// <summary>
        /// Height reached by AnimateHeight; it is also the progress bar maximum, so a
        /// ProgressPercentage of 0 to 100 fills the bar exactly.
        /// </summary>
        const double cHEIGHT_FINAL = 100.0;
        const double cHEIGHT_START = 60.0;

        /// <summary>
        /// Starts fetching the setup straight away, before the window is shown: a blocking file
        /// copy in local non-publisher mode, otherwise an asynchronous download whose event
        /// handlers carry the rest of the flow.
        /// </summary>
        public DownloadProgressWnd(VersionConfig versionConfig, AssemblyAccessor currentVersion, AssemblyVersionItem latestVersion)
        {
            Config = versionConfig;
            Current = currentVersion;
            Latest = latestVersion;

            // http://www.codeproject.com/Articles/141195/WPF-Slide-Animation-from-Bottom-of-the-screen
            Top = SystemParameters.WorkArea.Height - 125.0;
            Left = 0.0;
            InitializeComponent();

            // Spans the whole work-area width; the height starts at cHEIGHT_START and grows to
            // cHEIGHT_FINAL when AnimateHeight runs on load.
            Width = SystemParameters.WorkArea.Width;
            Height = cHEIGHT_START;

            // Only a German UI culture gets replaced button captions; every other language keeps
            // the captions from the markup.
            string culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if (culture == "de")
            {
                btnInstallAndReLaunch_Caption.Text = "Installieren + Neustart";
                btnQuitWithoutInstall_Caption.Text = "Abbrechen";
            }

            // The install button stays hidden until a setup file is in the temp folder, so it
            // cannot start a missing installer.
            btnInstallAndReLaunch.Visibility = Visibility.Collapsed;
            progressDownload.Visibility = Visibility.Visible;

            lblHeader.Text = Config.AppName;
            Background = Brushes.DarkGreen;

            // While fetching, the header reads, for example, "Download MyApp 2.1 ...";
            // OnDownloadCompleted and the local-copy branch set it back to the plain app name.
            lblHeader.Text = string.Format("Download {0} {1} ...", versionConfig.AppName, Latest.Version);
            progressDownload.Maximum = cHEIGHT_FINAL;
            progressDownload.Minimum = 0.0;

            // %temp% is expanded here, so every later use works with an absolute path.
            m_tempSetupName = Environment.ExpandEnvironmentVariables(@"%temp%\" + Latest.SetupFileName);

            // Only non-publishers copy from the local source. Publishers always download, because
            // the completion handler is the step that refreshes the local copies from the remote
            // ones.
            if (Config.UseLocal && !Config.IsPublisher)
            {
                try
                {
                    // The copy overwrites any earlier temp file. On success the bar is set full
                    // and the install button is shown; on failure the button stays hidden and only
                    // the quit button is left.
                    File.Copy(Latest.SetupLocalUrl, m_tempSetupName, true);
                    progressDownload.Value = cHEIGHT_FINAL;
                    btnInstallAndReLaunch.Visibility = Visibility.Visible;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("FileCopy from {0}\nto {1}\n{2}", Latest.SetupLocalUrl, m_tempSetupName, ex.Message));
                }

                // Runs after both success and failure of the copy, switching straight to the
                // finished look, because there is no download progress to show in this mode.
                lblHeader.Text = Config.AppName;
                Background = Brushes.DarkGreen;
                progressDownload.Visibility = Visibility.Collapsed;
            }
            else
            {
                // The constructor returns before the file arrives; Client_DownloadProgressChanged
                // and Client_DownloadFileCompleted take over from here.
                WebClient client = new WebClient();
                // http://useragentstring.com/index.php?rdOpSystem=Windows&rdOpVer=7&is_multiple=2
                client.Headers[HttpRequestHeader.UserAgent] = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)";
                client.Headers[HttpRequestHeader.Accept] = "text/html, application/xhtml+xml, */*";

                // A proxy is used only when IsProxy is set and ProxyHost is non-empty. A port of 0
                // or below falls back to the host-only constructor. With IsProxyCredentials the
                // configured user and password are sent; otherwise the default credentials are
                // used.
                if (Config.IsProxy && !string.IsNullOrEmpty(Config.ProxyHost))
                {
                    WebProxy proxy = (Config.ProxyPort > 0) ? new WebProxy(Config.ProxyHost, Config.ProxyPort) : new WebProxy(Config.ProxyHost);
                    proxy.BypassProxyOnLocal = false;
                    proxy.UseDefaultCredentials = !Config.IsProxyCredentials;
                    if (Config.IsProxyCredentials)
                    {
                        proxy.Credentials = new NetworkCredential(Config.ProxyUser, Config.ProxyPword);
                    }
                    client.Proxy = proxy;
                }
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Client_DownloadFileCompleted);
                try
                {
                    // This catch only sees failures raised synchronously, such as a malformed URL
                    // from the Uri constructor; network errors arrive later as e.Error in
                    // Client_DownloadFileCompleted.
                    client.DownloadFileAsync(new Uri(Latest.SetupRemoteUrl), m_tempSetupName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("WebRequest to {0}\n{1}", Latest.SetupRemoteUrl, ex.Message));
                }
            }
            // The shield icon is shown exactly when IsCurrentUserWindowsAdmin returns false, which
            // is the same case in which the install click adds the runas verb.
            imgShield.Visibility = (VersionController10.IsCurrentUserWindowsAdmin()) ? Visibility.Collapsed : Visibility.Visible;
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first makes the slide-in run only on the first Loaded event.
            Loaded -= OnLoaded;
            AnimateHeight();
        }

        /// <summary>
        /// A cancelled download is ignored, and a failed one shows the error and leaves the install
        /// button hidden. On success the UI switch is applied through the dispatcher, and for
        /// publishers only the three mirror steps follow. A missing target directory returns early
        /// and skips the steps after it, while a web error in one step is shown and the next step
        /// still runs.
        /// </summary>
        private void Client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }

            if (e.Error != null)
            {
                MessageBox.Show(string.Format("WebRequest to {0}\n{1}", Latest.SetupRemoteUrl, e.Error.Message));
                return;
            }

            // set UI in connection to downloaded file
            this.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(
                delegate()
                {
                    // Invoke waits until the UI has switched, so the install button is already
                    // visible before the blocking publisher downloads below start.
                    OnDownloadCompleted();
                }
            ));

            // in case we are publisher
            if (Config.IsPublisher)
            {
                #region RemoteFeedUrl  => LocalFeedUrl

                // Each target is a file path; only its parent directory is checked and, if needed,
                // created.
                if (!EnsureDirectoryExists(Config.LocalFeedUrl))
                {
                    MessageBox.Show(string.Format("Zielverzeichnis nicht vorhanden\n{0}", Config.LocalFeedUrl));
                    return;
                }
                {
                    try
                    {
                        WebClient client = new WebClient();
                        // http://useragentstring.com/index.php?rdOpSystem=Windows&rdOpVer=7&is_multiple=2
                        client.Headers[HttpRequestHeader.UserAgent] = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)";
                        client.Headers[HttpRequestHeader.Accept] = "text/html, application/xhtml+xml, */*";

                        if (Config.IsProxy && !string.IsNullOrEmpty(Config.ProxyHost))
                        {
                            WebProxy proxy = (Config.ProxyPort > 0) ? new WebProxy(Config.ProxyHost, Config.ProxyPort) : new WebProxy(Config.ProxyHost);
                            proxy.BypassProxyOnLocal = false;
                            proxy.UseDefaultCredentials = !Config.IsProxyCredentials;
                            if (Config.IsProxyCredentials)
                            {
                                proxy.Credentials = new NetworkCredential(Config.ProxyUser, Config.ProxyPword);
                            }
                            client.Proxy = proxy;
                        }

                        // A blocking download that overwrites the local feed file with the remote
                        // one.
                        client.DownloadFile(new Uri(Config.RemoteFeedUrl), Config.LocalFeedUrl);
                    }
                    catch (WebException webExcept)
                    {
                        // If the server answered with an error status, its response body becomes
                        // the message text; otherwise the text stays empty.
                        string dError = string.Empty;
                        if (webExcept.Response != null)
                        {
                            Stream respStream = webExcept.Response.GetResponseStream();
                            if (respStream != null)
                            {
                                using (StreamReader strError = new StreamReader(respStream))
                                {
                                    dError = strError.ReadToEnd();
                                }
                            }
                        }
                        MessageBox.Show(string.Format("WebRequest from {0}\nto{1}\n{2}", Config.RemoteFeedUrl, Config.LocalFeedUrl, dError));
                    }
                }

                #endregion

                #region InfoRemoteUrl  => InfoLocalUrl

                try
                {
                    if (!EnsureDirectoryExists(Latest.InfoLocalUrl))
                    {
                        MessageBox.Show(string.Format("Zielverzeichnis nicht vorhanden\n{0}", Latest.InfoLocalUrl));
                        return;
                    }
                    {
                        WebClient client = new WebClient();
                        // http://useragentstring.com/index.php?rdOpSystem=Windows&rdOpVer=7&is_multiple=2
                        client.Headers[HttpRequestHeader.UserAgent] = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)";
                        client.Headers[HttpRequestHeader.Accept] = "text/html, application/xhtml+xml, */*";

                        if (Config.IsProxy && !string.IsNullOrEmpty(Config.ProxyHost))
                        {
                            WebProxy proxy = (Config.ProxyPort > 0) ? new WebProxy(Config.ProxyHost, Config.ProxyPort) : new WebProxy(Config.ProxyHost);
                            proxy.BypassProxyOnLocal = false;
                            proxy.UseDefaultCredentials = !Config.IsProxyCredentials;
                            if (Config.IsProxyCredentials)
                            {
                                proxy.Credentials = new NetworkCredential(Config.ProxyUser, Config.ProxyPword);
                            }
                            client.Proxy = proxy;
                        }

                        // Same pattern as the feed step, but for the info file named by Latest.
                        client.DownloadFile(new Uri(Latest.InfoRemoteUrl), Latest.InfoLocalUrl);
                    }
                }
                catch (WebException webExcept)
                {
                    string dError = string.Empty;
                    if (webExcept.Response != null)
                    {
                        Stream respStream = webExcept.Response.GetResponseStream();
                        if (respStream != null)
                        {
                            using (StreamReader strError = new StreamReader(respStream))
                            {
                                dError = strError.ReadToEnd();
                            }
                        }
                    }
                    MessageBox.Show(string.Format("WebRequest from {0}\nto{1}\n{2}", Latest.InfoRemoteUrl, Latest.InfoLocalUrl, dError));
                }

                #endregion

                #region SetupRemoteUrl => SetupLocalUrl

                try
                {
                    if (!EnsureDirectoryExists(Latest.SetupLocalUrl))
                    {
                        MessageBox.Show(string.Format("Zielverzeichnis nicht vorhanden\n{0}", Latest.SetupLocalUrl));
                        return;
                    }
                    // The downloaded temp setup replaces the file at SetupLocalUrl, the path that
                    // the constructor's local-copy branch reads from.
                    File.Copy(m_tempSetupName, Latest.SetupLocalUrl, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("FileCopy from {0}\nto {1}\n{2}", m_tempSetupName, Latest.SetupLocalUrl, ex.StackTrace));
                }

                #endregion
            }
        }

        /// <summary>
        /// Moves the bar to the reported percentage, 0 to 100, at Render priority so the bar
        /// repaints promptly during the download.
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // set UI in connection to progress value
            this.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Render,
                new Action(
                delegate()
                {
                    progressDownload.Value = e.ProgressPercentage;
                }
            ));
        }

        /// <summary>
        /// Gives the same finished look as the local-copy branch, then plays the slide animation
        /// again so the strip shows the install button.
        /// </summary>
        private void OnDownloadCompleted()
        {
            lblHeader.Text = Config.AppName;
            Background = Brushes.DarkGreen;
            progressDownload.Visibility = Visibility.Collapsed;

            btnInstallAndReLaunch.Visibility = Visibility.Visible;
            AnimateHeight();
        }

        /// <summary>
        /// Over 400 ms, animates Top from the current Top plus 70 back to the current Top, and
        /// Height from 60 to 100. For example, with Top 900 the window moves from 970 to 900 while
        /// growing 40 units. With WPF's default HoldEnd fill, the end values stay after the
        /// animation.
        /// </summary>
        private void AnimateHeight()
        {
            const int duration = 400;
            double topFrom = this.Top + 70;
            double topTo = this.Top;
            var animationTop = new DoubleAnimation(topFrom, topTo, new Duration(TimeSpan.FromMilliseconds(duration)));

            double heightFrom = cHEIGHT_START;
            double heightTo = cHEIGHT_FINAL;
            var animationHeight = new DoubleAnimation(heightFrom, heightTo, new Duration(TimeSpan.FromMilliseconds(duration)));

            this.BeginAnimation(Window.TopProperty, animationTop);
            this.BeginAnimation(Window.HeightProperty, animationHeight);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Writes a .cmd file with a GUID name in %temp% that runs the setup, directly for .exe or
        /// through msiexec /i for .msi, then changes to this process's directory and reruns its
        /// command line. The script starts hidden, elevated through runas for non-admins, and the
        /// window then closes with DialogResult true. Any other extension shows an error and ends
        /// the process with exit code -1.
        /// </summary>
        private void btnInstallAndReLaunch_Click(object sender, RoutedEventArgs e)
        {
            // bei UAC die Process-Start immer als Admin machen!

            #region using CMD

            // http://stackoverflow.com/questions/6356478/restart-application-in-a-single-command-line-instruction

            string clPath = Environment.CommandLine;
            // Both are taken from this process so that the script relaunches the app with the same
            // working directory and arguments.
            string clDir = Environment.CurrentDirectory;

            string batPath = "";
            if (Path.GetExtension(m_tempSetupName).ToLower().Equals(".exe"))
            {
                batPath = Environment.ExpandEnvironmentVariables(@"%temp%\" + Guid.NewGuid() + ".cmd");
                StreamWriter writer = new StreamWriter(batPath);
                // The setup line comes first, so the relaunch lines run only after it.
                writer.WriteLine("\"" + m_tempSetupName + "\"");
                writer.WriteLine("cd " + clDir);
                writer.WriteLine(clPath);
                writer.Close();
            }
            else if (Path.GetExtension(m_tempSetupName).ToLower().Equals(".msi"))
            {
                batPath = Environment.ExpandEnvironmentVariables(@"%temp%\" + Guid.NewGuid() + ".cmd");
                StreamWriter writer = new StreamWriter(batPath);
                writer.WriteLine("msiexec /i \"" + m_tempSetupName + "\"");
                writer.WriteLine("cd " + clDir);
                writer.WriteLine(clPath);
                writer.Close();
            }
            else
            {
                MessageBox.Show("Updater not supported, please execute " + m_tempSetupName + " manually", "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                Environment.Exit(-1);
            }

            System.Diagnostics.Process p = new System.Diagnostics.Process();

            p.StartInfo.FileName = batPath;
            if (!VersionController10.IsCurrentUserWindowsAdmin()) // andernfalls schlug elevation request fehl (6.02)
            {
                p.StartInfo.Verb = "runas"; // URAC reguest incl redirection to admin user
            }
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            p.Start();

            #endregion

            // True tells the opener that the installer script was started.
            DialogResult = true;
            Hide();
            Close();
        }

        private void btnQuitWithoutInstall_Click(object sender, RoutedEventArgs e)
        {
            // False tells the opener that nothing was installed; the temp setup file is left in
            // place.
            DialogResult = false;
            Hide();
            Close();
        }

        /// <summary>
        /// Returns true when the parent directory of filePath exists or could be created. Any
        /// exception, such as an invalid path, missing rights or a path with no directory part,
        /// yields false instead of propagating.
        /// </summary>
        private bool EnsureDirectoryExists(string filePath)
        {
            bool ret = false;

            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                ret = Directory.Exists(fileInfo.Directory.FullName);
                if (!ret)
                {
                    Directory.CreateDirectory(fileInfo.Directory.FullName);
                    ret = Directory.Exists(fileInfo.Directory.FullName);
                }
            }
            catch
            {
            }

            return ret;
        }

        #endregion
    }
}
