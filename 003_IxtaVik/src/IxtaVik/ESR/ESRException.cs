using System;

namespace IxtaVik.ESR
{
    /// <summary>
    /// A Standard ESR exception.
    /// </summary>
    public class ESRException : Exception
    {
        /// <summary>
        /// Carries the error code. No message is passed to Exception, so the base message stays the
        /// default one.
        /// </summary>
        private TzCommandError m_error;

        /// <summary>
        /// Constructs the ESR exception.
        /// </summary>
        /// <param name="err">Error to display.</param>
        public ESRException(TzCommandError err)
        {
            m_error = err;
        }

        /// <summary>
        /// Returns an error.
        /// </summary>
        public TzCommandError CommandError
        {
            get { return m_error; }
        }

    }

}
