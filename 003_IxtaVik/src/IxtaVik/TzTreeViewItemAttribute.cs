/*
 * Attribute that records a tree view item type and a continue-on-error flag; both are fixed at
 * construction and exposed read-only.
 */
using System;

namespace IxtaVik
{
    public class TzTreeViewItemAttribute : Attribute
    {
        private TzTreeViewType m_type;
        private bool m_continueOnError;

        public TzTreeViewItemAttribute(TzTreeViewType type, bool continueOnErr)
        {
            m_type = type;
            m_continueOnError = continueOnErr;
        }

        public TzTreeViewType TreeViewType
        {
            get
            {
                return m_type;
            }
        }

        public bool ContinueOnError
        {
            get
            {
                return m_continueOnError;
            }
        }
    }
}
