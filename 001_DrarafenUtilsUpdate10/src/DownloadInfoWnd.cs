/*
 * Shows a full-width notice that a newer version exists and returns the user's choice. The
 * constructor picks local or remote naming and the release-note source from VersionConfig,
 * switches captions to German when the UI culture is German, and either loads the notes into the
 * embedded browser or collapses it and shows fallback text. On first load the window slides up by
 * 100 while growing from 200 to 400 high. Skip and Install set DialogResult to false or true and
 * then close.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace Drarafen.Utils.Update10
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class DownloadInfoWnd : Window
    {
        const double cHEIGHT_FINAL = 400.0;
        const double cHEIGHT_START = 200.0;

        public DownloadInfoWnd(VersionConfig versionConfig, AssemblyAccessor currentVersion, AssemblyVersionItem latestVersion)
        {
            {
                // http://www.codeproject.com/Articles/141195/WPF-Slide-Animation-from-Bottom-of-the-screen
                Top = (SystemParameters.WorkArea.Height - cHEIGHT_FINAL) * 0.5;
                Left = 0.0;
                InitializeComponent();

                Width = SystemParameters.WorkArea.Width;
                Height = cHEIGHT_START;

                // Local naming applies only when local use is requested and this instance is not a
                // publisher.
                bool isLocal = (versionConfig.UseLocal && !versionConfig.IsPublisher);
                string serverName = isLocal ? versionConfig.LocalBaseUrl : "Drarafen Webserver";

                string culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                string templateH = "Newer version available ({0})";
                string templateV = "{0} {1} is ready (current {2})";
                string noInfo = "Update info not available";
                // Only German gets translated texts, and every other language keeps the English
                // defaults.
                if (culture == "de")
                {
                    templateH = "Neuere Version verfügbar ({0})";
                    templateV = "{0} {1} ist bereit (aktuell {2})";
                    noInfo = "Keine Update-Information verfügbar";
                    btnSkip_Caption.Text = "Überspringen";
                    btnInstall_Caption.Text = "Installieren";
                }

                lblTitle.Text = string.Format(templateH, serverName);
                lblDescr.Text = string.Format(templateV, versionConfig.AppName, latestVersion.Version, currentVersion.AssemblyVersion);

                string releaseNoteLink = null;
                // The local info URL needs both isLocal and AllowAction; otherwise the remote one
                // is used.
                if (isLocal && versionConfig.AllowAction)
                {
                    releaseNoteLink = latestVersion.InfoLocalUrl;
                }
                else
                {
                    releaseNoteLink = latestVersion.InfoRemoteUrl;
                }
                if (releaseNoteLink != null && releaseNoteLink.Length > 0)
                {
                    htmlBorder.Visibility = Visibility.Visible;

                    // Navigation waits for the browser control's Loaded event and uses the
                    // captured releaseNoteLink.
                    htmlContent.Loaded += delegate
                    {
                        htmlContent.Navigate(releaseNoteLink);
                    };
                }
                else
                {
                    htmlBorder.Visibility = Visibility.Collapsed;

                    lblTitle.Text = noInfo;
                    lblDescr.Text = versionConfig.AppName;
                }
            }
            btnInstall.IsEnabled = versionConfig.AllowAction;
            // imgShield shows only when the current user is not a Windows administrator.
            imgShield.Visibility = (VersionController10.IsCurrentUserWindowsAdmin()) ? Visibility.Collapsed : Visibility.Visible;
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes so the slide animation runs only on the first Loaded.
            Loaded -= OnLoaded;
            AnimateHeight();
        }

        private void AnimateHeight()
        {
            const int duration = 400;
            // Top and Height animate together over 400 ms, so with Top 300 the window moves from
            // 400 to 300 as Height grows from 200 to 400.
            double topFrom = this.Top + 100;
            double topTo = this.Top;
            var animationTop = new DoubleAnimation(topFrom, topTo, new Duration(TimeSpan.FromMilliseconds(duration)));

            double heightFrom = cHEIGHT_START;
            double heightTo = cHEIGHT_FINAL;
            var animationHeight = new DoubleAnimation(heightFrom, heightTo, new Duration(TimeSpan.FromMilliseconds(duration)));

            this.BeginAnimation(Window.TopProperty, animationTop);
            this.BeginAnimation(Window.HeightProperty, animationHeight);
        }

        private void btnSkip_Click(object sender, RoutedEventArgs e)
        {
            // False reports Skip to the caller, while Install sets true.
            DialogResult = false;
            Hide();
            Close();
        }

        private void btnInstall_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Hide();
            Close();
        }
    }
}
