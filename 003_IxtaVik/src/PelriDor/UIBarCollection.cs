/*
 * Keeps a bar container's bars both in this list and among the container's child controls, and
 * docks each bar as it is added. Add registers menu and status bars with the container's
 * BarManager, sets the bar's thickness to the dock line height, and places it after the last bar
 * on its dock line or at the start of the next line. Removing or clearing bars drops those
 * registrations again, through the CollectionBase completion hooks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
    [Serializable]
    public class UIBarCollection : System.Collections.CollectionBase
    {
        private UIBarContainer m_parent = null;

        public UIBarCollection(UIBarContainer parent)
        {
            this.m_parent = parent;
        }

        internal UIBarContainer Parent
        {
            get { return m_parent; }
        }
        
        /// <summary>
        /// Returns the index from List.Add, or -1 when the bar was already in the list; sizing,
        /// control registration and placement run in both cases.
        /// </summary>
        public int Add(UIBarBase bar)
        {
            // The exact type must match, so a subclass of UIMenuBar or UIStatusBar is not
            // registered with BarManager.
            if (bar.GetType().Equals(typeof(UIMenuBar)))
                m_parent.BarManager.SetMenuBar(bar as UIMenuBar);

            if (bar.GetType().Equals(typeof(UIStatusBar)))
                m_parent.BarManager.SetStatusBar(bar as UIStatusBar);

            // The side across the dock line is set, so every bar fills the line's thickness.
            if (bar.IsVertical)
                bar.Width = m_parent.DockLineHeight;
            else
                bar.Height = m_parent.DockLineHeight;
            
            if (!this.m_parent.Controls.Contains(bar))
                this.m_parent.Controls.Add(bar);

            int count = -1;
            if (!this.List.Contains(bar))
                count = this.List.Add(bar);

            if (!bar.IsVertical)
            {
                // For example, DockLine 2 with DockLineHeight 24 puts the bar at Top 48.
                bar.Top = bar.DockLine * m_parent.DockLineHeight;
                int maxWidth = m_parent.GetMaxWidthDockLine(bar);
                // The bar is first placed after the rightmost bar on its line. If MoveBar refuses,
                // it goes to the start of the next line, or of its own line when no other bar is on it.
                if (!m_parent.MoveBar(bar, new Point(maxWidth + 1, bar.Top)))
                {
                    if (maxWidth > 0) bar.DockLine += 1;
                    m_parent.BarChangeLocation(bar, new Point(0, 0), new Point(0, bar.DockLine * m_parent.DockLineHeight));
                }
                //  проверяем – не пустая ли линия остается (если мы осуществляем перенос)
                m_parent.DeleteVoidDockLine();
            }
            else
            {
                // Vertical bars mirror the horizontal case: the dock line gives Left, and the bar
                // is tried just below the lowest bar on that column.
                bar.Left = bar.DockLine * m_parent.DockLineHeight;
                int maxHeight = m_parent.GetMaxHeightDockLine(bar);
                if (!m_parent.MoveBar(bar, new Point(bar.Left, maxHeight + 1)))
                {
                    if (maxHeight > 0) bar.DockLine += 1;
                    m_parent.BarChangeLocation(bar, new Point(0, 0), new Point(bar.DockLine * m_parent.DockLineHeight, 0));
                }
                // проверяем – не пустая ли линия остается (если мы осуществляем перенос)
                m_parent.DeleteVoidDockLineVertical();
                m_parent.BringToFront();
            }
            return count;
        }

        public void AddRange(UIBarBase[] bars)
        {
            for (int i = 0; i < bars.Length; i++)
                Add(bars[i]);
        }
        
        public new bool Contains(UIBarBase bar)
        {
            return List.Contains(bar);
        }

        /// <summary>
        /// Removing through List also fires OnRemoveComplete, which unregisters a menu or status
        /// bar, before the control leaves the container and empty dock lines of the bar's
        /// orientation are dropped.
        /// </summary>
        public void Remove(UIBarBase bar)
        {
            this.List.Remove(bar);
            m_parent.Controls.Remove(bar);
            if (!bar.IsVertical)
                m_parent.DeleteVoidDockLine();
            else
                m_parent.DeleteVoidDockLineVertical();
        }
        
        public new UIBarBase this[int index]
        {
            get { return (UIBarBase)List[index]; }
        }

        private void bar_LocationChanged(object sender, EventArgs e)
        {
        }

        #region Overrides

        /// <summary>
        /// Items inserted straight through List go through Add here for the same registration and
        /// placement; Add finds them already listed and skips a second insert.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            Add(value as UIBarBase);
            base.OnInsertComplete(index, value);
        }

        protected override void OnClearComplete()
        {
            // Clearing drops both registrations whatever the list held.
            m_parent.BarManager.RemoveMenuBar();
            m_parent.BarManager.RemoveStatusBar();
            base.OnClearComplete();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            // Exact type comparison, matching the check in Add.
            if (value.GetType().Equals(typeof(UIMenuBar)))
                m_parent.BarManager.RemoveMenuBar();

            if (value.GetType().Equals(typeof(UIStatusBar)))
                m_parent.BarManager.RemoveStatusBar();

            base.OnRemoveComplete(index, value);
        }

        #endregion
    }
}
