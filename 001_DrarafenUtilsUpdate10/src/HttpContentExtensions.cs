/*
 * Adds an HttpContent extension that saves the body to a file and returns a task that completes
 * when the copy does. SupportController10 uses it to store the downloaded client.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.InteropServices;
namespace Drarafen.Utils.Update10
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public static class HttpContentExtensions
    {
        /// <summary>
        /// With overwrite false and an existing file, it throws synchronously before any task
        /// exists. FileMode.Create truncates an existing file. The continuation closes the stream
        /// first and then rethrows any copy fault into the returned task. A failure while opening
        /// the stream closes it and rethrows.
        /// </summary>
        public static Task ReadAsFileAsync(this HttpContent content, string filename, bool overwrite)
        {
            string pathname = Path.GetFullPath(filename);
            if (!overwrite && File.Exists(filename))
            {
                throw new InvalidOperationException(string.Format("File {0} already exists.", pathname));
            }

            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(pathname, FileMode.Create, FileAccess.Write, FileShare.None);
                return content.CopyToAsync(fileStream).ContinueWith(
                    delegate (Task copyTask)
                    {
                        fileStream.Close();
                        copyTask.GetAwaiter().GetResult();
                        return;
                    });
            }
            catch
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                throw;
            }
        }
    }
}
