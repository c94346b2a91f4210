/*
 * Downloads a remote-desktop client executable over HTTP and starts it through the shell. When the
 * caller passes no file path or URL, it falls back to a default path under the common application
 * data folder and a default download URL. The work runs as a chain of task continuations: request,
 * save to file, then launch. A final continuation shows a message box if any step faulted or was
 * cancelled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
namespace Drarafen.Utils.Update10
{
    /// <summary>
    /// Exposed to COM, so callers outside .NET can invoke LaunchRemoteDesktop.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SupportController10 : ISupportController10
    {
        const string cDrarafenPath = "Drarafen\\Common";
        const string cNetviewerClient = "NetviewerClient.exe";
        /// <summary>
        /// The executable name is appended directly to this base URL, so it must keep its trailing
        /// slash.
        /// </summary>
        const string cDrarafenFile = "https://files.example/UpdatePreinstall/";

        #region Constructor

        public SupportController10()
	    {
	    }

        #endregion

        #region ISupportController10

        public void LaunchRemoteDesktop(string filePath, string downloadUrl)
        {
            HttpClient client = new HttpClient();
            // Despite the variable name, this is the machine-wide common application data folder,
            // not the per-user local one.
            string localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            string _filePath = filePath;
            string _downloadUrl = downloadUrl;

            if (string.IsNullOrEmpty(_filePath))
            {
                _filePath = System.IO.Path.Combine(localAppData, cDrarafenPath, cNetviewerClient);
            }
            if (string.IsNullOrEmpty(_downloadUrl))
            {
                _downloadUrl = string.Format("{0}{1}", cDrarafenFile, cNetviewerClient);
            }

            if (string.IsNullOrEmpty(_filePath) || string.IsNullOrEmpty(_downloadUrl))
            {
                return;
            }

            // Only the default target folder is created here; a caller-supplied path in another
            // folder must already exist.
            Directory.CreateDirectory(Path.Combine(localAppData, cDrarafenPath));

            try
            {
                // The method returns as soon as the request starts, so failures inside the
                // continuations reach only the final continuation, not the catch below.
                client.GetAsync(_downloadUrl).ContinueWith(_requestTask =>
                {
                    // Result rethrows a failed request as an AggregateException, which faults this
                    // continuation.
                    var response = _requestTask.Result;
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsFileAsync(_filePath, true).ContinueWith(readTask =>
                    {
                        // Wait rethrows a failed file write, so the client is not started in that
                        // case.
                        readTask.Wait();
                        Process installer = new Process
                        {
                            StartInfo = { FileName = _filePath, UseShellExecute = true }
                        };
                        installer.Start();
                    });
                }).Unwrap().ContinueWith(t =>
                {
                    // Because of Unwrap, this check sees faults from the request, the status
                    // check, the file write and the process start.
                    if (t.Exception != null || t.IsCanceled)
                    {
                        MessageBox.Show("Client für Remote-Desktop konnte nicht gestartet werden.");
                    }
                });
            }
            catch
            {
                // Catches only failures raised synchronously while the request chain is being set
                // up.
                MessageBox.Show("Client für Remote-Desktop konnte nicht gestartet werden.");
            }
        }

        #endregion
    }
}
