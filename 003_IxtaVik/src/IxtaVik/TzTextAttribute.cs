/*
 * Attributes that carry a text, or a text with a required state; the one-argument description form
 * sets the state to none.
 */
using System;

namespace IxtaVik
{
    public class TzTextAttribute : Attribute
    {
        /// <summary>
        /// Starts empty but is always replaced by the constructor argument, which may be null.
        /// </summary>
        private string m_text = string.Empty;
        public TzTextAttribute(string text)
        {
            m_text = text;
        }

        public string Text
        {
            get
            {
                return m_text;
            }
        }
    }

    public class TzDescriptionAttribute : Attribute
    {
        private TzRequieredState m_state;
        /// <summary>
        /// Starts empty but is always replaced by the constructor argument.
        /// </summary>
        private string m_text = string.Empty;
        public TzDescriptionAttribute(string text, TzRequieredState state)
        {
            m_text = text;
            m_state = state;
        }

        public TzDescriptionAttribute(string text)
        {
            m_text = text;
            m_state = TzRequieredState.none;
        }

        public string Text
        {
            get
            {
                return m_text;
            }
        }

        public TzRequieredState RequieredState
        {
            get
            {
                return m_state;
            }
        }
    }
}
