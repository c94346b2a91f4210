/*
 * A text box inside a TzButtonEdit that moves through the parent's items. Up and Down keys and the
 * mouse wheel step the selection; Up and Down are consumed, and all other keys go to the base
 * handling.
 */
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor 
{
    public class TzButtonEditTextBox : TzTextBox
    {
        private TzButtonEdit m_parent;

        public TzButtonEditTextBox(TzButtonEdit parent)
        {
            m_parent = parent;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData) 
            {
                case Keys.Up:
                    m_parent.SelectPrevItem();
                    return true;
                case Keys.Down:
                    m_parent.SelectNextItem();
                    return true;
                default:
                    return base.ProcessCmdKey (ref msg, keyData);
            }
        }

        /// <summary>
        /// A positive Delta selects the previous item, and zero or negative selects the next. Each
        /// wheel event makes exactly one call, whatever its size.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel (e);
            if (e.Delta > 0)
                m_parent.SelectPrevItem();
            else
                m_parent.SelectNextItem();
        }
        
	}
}
