/*
 * Captures a message, caption and icon together with the creation time. They come either from
 * caller text or from a TzCommandError looked up through TzErrorProvider. ToString formats the
 * item for a log, optionally prefixed with the timestamp, and ShowMessage displays it in a modal
 * message box owned by the given form.
 */
namespace IxtaVik
{
    using System;
    using System.Windows.Forms;

    public class TzErrorLogItem
    {
        #region Private
        private DateTime m_date;
        private string m_errorMessage;
        private string m_errorCaption;
        private TzCommandError? m_err;
        private MessageBoxIcon m_icon;

        #endregion
        #region Ctr
        private bool m_withDate = true;

        /// <summary>
        /// Erstellt eine Instanz der TzErrorLogItem-Klasse
        /// </summary>
        /// <param name="errorMessage">Fehlermeldung</param>
        /// <param name="errorCaption">Fehlermeldung Überschrift</param>
        /// <remarks></remarks>
        public TzErrorLogItem(string errorMessage, string errorCaption)
        {
            Init(null, errorMessage, errorCaption);
        }


        /// <summary>
        /// Only this constructor can turn off the timestamp prefix; the others keep the field's
        /// default of true.
        /// </summary>
        public TzErrorLogItem(string errorMessage, string errorCaption, bool withDate)
        {
            Init(null, errorMessage, errorCaption);
            m_withDate = withDate;
        }

        public TzErrorLogItem(string errorMessage)
        {
            Init(null, errorMessage, null);
        }

        public TzErrorLogItem(TzCommandError err)
        {
            Init(err, string.Empty, string.Empty);
        }
        #endregion
        #region private Methond
        /// <summary>
        /// With an error code, the provider supplies the text and icon and the passed strings are
        /// ignored. Without one, the icon is always Information.
        /// </summary>
        private void Init(TzCommandError? err, string errorMessage, string errorCaption)
        {
            m_date = DateTime.Now;
            m_err = err;
            if (err != null)
            {
                m_errorMessage = TzErrorProvider.ErrorMessage((TzCommandError)m_err);
                m_errorCaption = TzErrorProvider.ErrorMessage((TzCommandError)m_err);
                m_icon = TzErrorProvider.Icon((TzCommandError)m_err);
            }
            else
            {
                m_errorMessage = errorMessage;
                m_errorCaption = errorCaption;
                m_icon = MessageBoxIcon.Information;
            }
            // A null caption, as passed by the single-argument constructor, falls back to the
            // localized name of the Information level. An empty caption is kept as it is.
            if (m_errorCaption == null)
            {
                m_errorCaption = TzLocalization.GetEnumText(TzErrorLevel.Information);
            }
        }
        #endregion
        #region Overridden
        /// <summary>
        /// Gibt eine Zeichenfolge zurück, die diese Instanz darstellt
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string ToString()
        {
            // Produces the timestamp, a colon and a space, then the caption, a newline and the
            // message. With withDate false the text starts directly with the caption.
            return (m_withDate ? m_date.ToString() + ": " : string.Empty) + m_errorCaption + Environment.NewLine + m_errorMessage;
        }

        #endregion
        #region
        /// <summary>
        /// zeigt die in dieser Instanz gegebene Nachricht an
        /// </summary>
        /// <param name="ownerForm">Owner Form der Messagebox</param>
        /// <remarks></remarks>
        public void ShowMessage(Form ownerForm)
        {
            MessageBox.Show(ownerForm, m_errorMessage, m_errorCaption, MessageBoxButtons.OK, m_icon);
        }

        #endregion
    }
}
