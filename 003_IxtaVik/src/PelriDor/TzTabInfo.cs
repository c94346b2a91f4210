/*
 * User control that fills itself with one TzTabControl and manages its tab pages through wrapper
 * methods. Pages are created with NewPage and appear only once passed to AddPage; lookup is by
 * position or by the page's Tag object. A context menu set on this control is mirrored onto the
 * inner tab control.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace PelriDor
{
    public class TzTabInfo : System.Windows.Forms.UserControl
    {
        private TzTabControl m_TabControl;

        public TzTabInfo()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the tab control starts at the 880 by 568 size set
            // there, before Dock.Fill takes over.
            InitControl();
        }

        public TabControl.TabPageCollection Pages
        {
            get { return m_TabControl.TabPages; }
        }
        public TzTabPage SelectedPage
        {
            // Null when no tab is selected or the selected tab is not a TzTabPage.
            get { return m_TabControl.SelectedTab as TzTabPage; }
        }
        public new ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set
            {
                base.ContextMenuStrip = value;
                // The docked tab control covers the whole surface, so it needs the same menu for
                // right-clicks to show it.
                m_TabControl.ContextMenuStrip = value;
            }
        }
        #region Control
        private void InitControl()
        {
            this.SuspendLayout();

            m_TabControl = new TzTabControl();

            m_TabControl.Name = "TabControl";
            m_TabControl.Dock = DockStyle.Fill;
            m_TabControl.Location = Point.Empty;
            m_TabControl.Size = this.Size;
            this.Controls.Add(m_TabControl);
            m_TabControl.BringToFront();

            this.ResumeLayout(false);
        }

        private void DoneControl()
        {
        }

        #endregion

        #region Pages Management
        public TzTabInfoPage NewPage()
        {
            // The page is not attached to the tab control; call AddPage to show it.
            TzTabInfoPage newTabPage = new TzTabInfoPage();
            return newTabPage;
        }

        public void AddPage(TzTabInfoPage page)
        {
            m_TabControl.TabPages.Add(page);
        }

        public void RemovePage(TzTabInfoPage page)
        {
            m_TabControl.TabPages.Remove(page);
        }

        public void RemovePageAt(int index)
        {
            m_TabControl.TabPages.RemoveAt(index);
        }

        public void ClearPages()
        {
            m_TabControl.TabPages.Clear();
        }

        public int CountPages { get { return m_TabControl.TabPages.Count; } }

        /// <summary>
        /// Возвращает страницу по ее значению тега
        /// </summary>
        /// <param name="value">значение тега страницы для поиска</param>
        /// <returns>страница с заданным значением тега</returns>
        public TzTabInfoPage GetPage(object value)
        {
            // Casts every page, so a page of another type added through Pages throws
            // InvalidCastException; the Tag test is reference equality, so a boxed number or an
            // equal but distinct string object does not match.
            foreach (TzTabInfoPage page in m_TabControl.TabPages)
            {
                if (page.Tag == value) return page;
            }
            return null;
        }

        /// <summary>
        /// Возвращает страницу по ее индексу
        /// </summary>
        /// <param name="index">индекс targetPage</param>
        /// <returns>страница с заданным индексом</returns>
        public TzTabInfoPage GetPage(int index)
        {
            // With 3 pages last is 2, so index 3 or -1 returns null; with no pages last is -1 and
            // every index returns null.
            int last = m_TabControl.TabPages.Count - 1;
            if ((index >= 0) && (index <= last))
                return m_TabControl.TabPages[index] as TzTabInfoPage;
            return null;
        }

        /// <summary>
        /// Создает и возвращает перечислитель страниц
        /// </summary>
        /// <returns>перечислитель страниц</returns>
        public IEnumerator GetPageEnumerator()
        {
            return m_TabControl.TabPages.GetEnumerator();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoneControl();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "TzTabInfo";
            this.Size = new System.Drawing.Size(880, 568);

        }
    }
}
