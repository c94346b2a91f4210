/*
 * User control that lists navigation items inside a scrolling panel and tracks which one is
 * selected. Items are hosted as child controls of an inner TzNavigationPaneControl, which is laid
 * out again through UpdateControl after each add, remove or clear, and is kept as wide as the
 * panel's client area. SelectedIndex drives the Selected flag of the items and raises
 * SelectedIndexChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;

namespace PelriDor
{
	public class TzNavigationPane : UserControl
	{
		public event EventHandler SelectedIndexChanged;

		private System.ComponentModel.Container components = null;


		private Panel panel_Container;
		private TzNavigationPaneControl pane_Control;
		
		private TzNavigationPaneItems m_items;

		private int m_selectedIndex = -1;
		private bool m_autoClose;
		private bool m_autoOpen = true;

		/// <summary>
		/// Set to true whenever a command key reaches the pane; nothing in this class resets it.
		/// </summary>
		internal bool isKeySender;

		public bool AutoOpen
		{
			get { return m_autoOpen; }
			set { m_autoOpen = value; }
		}

		public bool AutoClose
		{
			get { return m_autoClose; }
			set { m_autoClose = value; }
		}


		public int BorderWidth
		{
			get { return pane_Control.BorderWidth; }
			set { pane_Control.BorderWidth = value; }
		}

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set
			{
				// No range check is made: with three items, setting 5 deselects the old item,
				// finds no new item to select and still raises the event.
				if (m_selectedIndex != value) 
				{
					if (SelectedItem != null)
					{
						SelectedItem.Selected = false;
					}
					m_selectedIndex = value;
					if (SelectedItem != null)
					{
						SelectedItem.Selected = true;
					}
					OnSelectedIndexChanged();
				}
			}
		}

		public TzNavigationPaneItem SelectedItem
		{
			get
			{ 
				if (SelectedIndex >= 0 && SelectedIndex < Items.Count)
				{
					return Items[SelectedIndex]; 
				}
				return null;
			}
			set
			{
				// Goes through SelectedIndex, so the Selected flags and the event follow the same
				// path as an index change.
				int i = Items.IndexOf(value);
				if (m_selectedIndex != i)
				{
					SelectedIndex = i;
				}
			}
		}

		public TzNavigationPaneItems Items
		{
			get { return m_items; }
		}

		public TzNavigationPane()
		{
			InitializeComponent();
			
			InitControl();
		}

		internal void ClearItems()
		{
			pane_Control.Controls.Clear();
			foreach (TzNavigationPaneItem item in m_items)
			{
				if (item != null)
				{
					item.Dispose();
				}
			}
			pane_Control.UpdateControl();
		}

		internal void AddItem(TzNavigationPaneItem item)
		{
			pane_Control.Controls.Add(item);
			pane_Control.UpdateControl();
		}

		internal void RemoveItem(TzNavigationPaneItem item)
		{
			pane_Control.Controls.Remove(item);
			pane_Control.UpdateControl();
		}

		private void InitControl()
		{
			m_items = new TzNavigationPaneItems();
			// Gives the collection a reference back to this pane.
			m_items.TzNavigationPane = this;

			panel_Container = new Panel();
			panel_Container.Name = "panel_Container";
			panel_Container.Location = Point.Empty;
			panel_Container.Size = Size;
			panel_Container.Dock = DockStyle.Fill;
			panel_Container.AutoScroll = true;
			

			pane_Control = new TzNavigationPaneControl(this);
			pane_Control.Name = "pane_Control";
			pane_Control.Location = Point.Empty;
			// Starts with zero height and the panel's client width; OnResize keeps the width in
			// step.
			pane_Control.Size = new Size(panel_Container.ClientSize.Width,0);
			

			panel_Container.Controls.Add(pane_Control);

			Controls.Add(panel_Container);
		}

		private void OnSelectedIndexChanged()
		{
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			isKeySender = true;
			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Keeps the inner control no wider than the visible area of the scrolling panel.
			pane_Control.Width = panel_Container.ClientSize.Width;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Items are taken off the inner control and disposed before the inner control
				// itself is disposed.
				ClearItems();

				if (pane_Control != null)
				{
					pane_Control.Dispose();
					pane_Control = null;
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "TzNavigationPane";
		}
		#endregion
	}
}
