/*
 * Records error items as lines in a log file, and can also show them to the user. The
 * TzCommandError and string overloads wrap their input in a TzErrorLogItem and pass it on to the
 * item methods. ShowError displays the item unless silent mode is on, then logs it in every case.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

namespace IxtaVik
{
	public class TzErrorLogManager
	{
		private bool m_silentMode = false;
		private string m_logFileName = string.Empty;
		private string m_source = string.Empty;

		public TzErrorLogManager(string fileName, string source, Form ownerForm, bool silent)
		{
			m_logFileName = fileName;
			m_source = source;

			m_silentMode = silent;
		}

      public void LogError(TzErrorLogItem item)
      {
         try
         {
            // Each item is appended as one line using Encoding.Default, and the file is created if
            // it is missing.
            File.AppendAllText(m_logFileName, item.ToString() + Environment.NewLine, Encoding.Default);
         }
         catch(Exception ex)
         {
            try
            {
               // If the file write fails, the item and the failure text both go to the Windows
               // event log under the source name.
               EventLog.WriteEntry(m_source, item.ToString(), EventLogEntryType.Error);
               EventLog.WriteEntry(m_source, "Can't save log file" + Environment.NewLine + ex.ToString(), EventLogEntryType.Error);
            }
            catch(Exception ex1)
            {
               // This is the last resort when the event log also fails: the user sees only that
               // failure's message, and the item is not recorded anywhere.
               MessageBox.Show(ex1.Message);
            }
         }
      }

      public void LogError(TzCommandError err)
      {
         LogError(new TzErrorLogItem(err));
      }

      public void ShowError(TzErrorLogItem item)
      {
         // Silent mode suppresses only the dialog.
         if(!m_silentMode)
            item.ShowMessage(null);
         LogError(item);
      }

      public void ShowError(TzCommandError err)
      {
         ShowError(new TzErrorLogItem(err));
      }

		public void ShowError(string errorMessage)
		{
         ShowError(new TzErrorLogItem(errorMessage));
		}

		public void ShowError(string errorMessage, string errorCaption)
		{
         ShowError(new TzErrorLogItem(errorMessage, errorCaption));
		}

   }
}
