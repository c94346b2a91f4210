using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Popup menu window of UIMenuItems, opened by menu and drop-down buttons and by items with
	/// submenus. Items are stacked top to bottom inside a 3 pixel frame; the menu sizes itself to
	/// the widest item. A press outside every open menu (and off the bars) closes the chain.
	/// </summary>
	[Designer(typeof(UIContextMenuDesigner))]
	public class UIContextMenu : Form, IMessageFilter
	{
		private const int Border = 3;

		private UIContextMenuItemsCollection m_items;
		private UIContextMenu m_parentMenu;
		private UIContextMenu m_openChildMenu;
		private UIMenuBar m_mainMenu;
		private UIMenuItem m_currentItem;
		private bool m_clickClose = true;
		private ToolTip m_tooltip;
		private Control m_focusOwner;

		public UIContextMenu(string name)
		{
			this.Name = name;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.Font = UISchema.Current.ContextMenuTextFont;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);

			m_items = new UIContextMenuItemsCollection(this);
			m_tooltip = new ToolTip();
			Relocate();

			Application.AddMessageFilter(this);
		}

		public UIContextMenuItemsCollection Items
		{
			get { return m_items; }
		}

		/// <summary>
		/// The menu whose item opened this one as a submenu.
		/// </summary>
		public UIContextMenu ParentMenu
		{
			get { return m_parentMenu; }
			set { m_parentMenu = value; }
		}

		/// <summary>
		/// The menu bar whose button opened this menu.
		/// </summary>
		public UIMenuBar MainMenu
		{
			get { return m_mainMenu; }
			set { m_mainMenu = value; }
		}

		/// <summary>
		/// The submenu open now; a newly opened one closes the one before.
		/// </summary>
		public UIContextMenu OpenChildMenu
		{
			get { return m_openChildMenu; }
			set
			{
				if (m_openChildMenu != null && m_openChildMenu != value)
					m_openChildMenu.CloseChildren();
				m_openChildMenu = value;
			}
		}

		/// <summary>
		/// Whether a click on an item without submenu closes the whole menu chain.
		/// </summary>
		public bool ClickClose
		{
			get { return m_clickClose; }
			set { m_clickClose = value; }
		}

		public void Show(Point location)
		{
			if (m_currentItem != null)
			{
				m_currentItem.OnMouseLeave(EventArgs.Empty);
				m_currentItem = null;
			}
			ResizeMenu();
			this.Location = location;
			// A menu opened from a form remembers where that form's focus was (see OnVisibleChanged).
			for (int i = 0; m_parentMenu == null && i < Application.OpenForms.Count; i++)
			{
				Form form = Application.OpenForms[i];
				if (!(form is UIContextMenu) && form.ContainsFocus)
					m_focusOwner = form.ActiveControl ?? form;
			}
			this.Show();
			// The location is set again once the window exists, as the window manager may have
			// placed it.
			this.Location = location;
		}

		/// <summary>
		/// Hides this menu with its open submenus and every menu above it.
		/// </summary>
		public void CascadeClose()
		{
			UIContextMenu root = this;
			while (root.ParentMenu != null && root.ParentMenu.Visible)
				root = root.ParentMenu;
			root.CloseChildren();
		}

		private void CloseChildren()
		{
			if (m_openChildMenu != null)
			{
				m_openChildMenu.CloseChildren();
				m_openChildMenu = null;
			}
			if (m_currentItem != null)
			{
				m_currentItem.State = m_currentItem.State & ~DrawItemState.Selected;
				m_currentItem = null;
			}
			Hide();
		}

		public void MeasureItem(UIMenuItem item)
		{
			TzUIDrawManager.DrawManager.MeasureContextMenuItem(item);
			Relocate();
		}

		/// <summary>
		/// Measures every item again (after a text change) and lays the menu out.
		/// </summary>
		public void ResizeMenu()
		{
			for (int i = 0; i < m_items.Count; i++)
				TzUIDrawManager.DrawManager.MeasureContextMenuItem(m_items[i]);
			Relocate();
		}

		/// <summary>
		/// Stacks the visible items, gives them all the widest width and sizes the window to them.
		/// </summary>
		public void Relocate()
		{
			int width = 0;
			int y = Border;
			for (int i = 0; i < m_items.Count; i++)
			{
				UIMenuItem item = m_items[i];
				if (!item.Visible) continue;
				item.Location = new Point(Border, y);
				y += item.Height;
				if (item.Width > width) width = item.Width;
			}
			for (int i = 0; i < m_items.Count; i++)
				m_items[i].Width = width;

			this.Size = new Size(width + 2 * Border, y + Border);
			this.Region = new Region(new Rectangle(0, 0, this.Width, this.Height));
			Invalidate();
		}

		public void SetTooltip(string text)
		{
			m_tooltip.SetToolTip(this, text);
		}

		public void DelTooltip()
		{
			m_tooltip.RemoveAll();
		}

		private UIMenuItem FindItem(int x, int y)
		{
			for (int i = 0; i < m_items.Count; i++)
			{
				if (m_items[i].Visible && m_items[i].Bounds.Contains(x, y))
					return m_items[i];
			}
			return null;
		}

		/// <summary>
		/// The window shown keeps the keyboard focus when hidden; it goes back to the control
		/// that had it when the menu opened.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!this.Visible && m_focusOwner != null)
			{
				m_focusOwner.Focus();
				m_focusOwner = null;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(UISchema.Current.BackgroundColor.Brush, ClientRectangle);
			for (int i = 0; i < m_items.Count; i++)
			{
				if (m_items[i].Visible)
					m_items[i].Draw(e.Graphics);
			}
			TzUIDrawManager.DrawManager.DrawContextMenuBar(this, e.Graphics);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			UIMenuItem item = FindItem(e.X, e.Y);
			if (item != m_currentItem)
			{
				if (m_currentItem != null)
					m_currentItem.OnMouseLeave(EventArgs.Empty);
				m_currentItem = item;
				if (m_currentItem != null)
					m_currentItem.OnMouseEnter(EventArgs.Empty);
			}
			if (m_currentItem != null)
				m_currentItem.OnMouseMove(e);
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Moving into the open submenu keeps the item that opened it selected.
			if (m_currentItem != null &&
				!(m_openChildMenu != null && m_openChildMenu.Visible && m_openChildMenu.Bounds.Contains(Cursor.Position)))
			{
				m_currentItem.OnMouseLeave(e);
				m_currentItem = null;
			}
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			UIMenuItem item = FindItem(e.X, e.Y);
			if (item != null)
				item.OnMouseDown(e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			UIMenuItem item = FindItem(e.X, e.Y);
			if (item != null)
			{
				item.OnMouseUp(e);
				if (e.Button == MouseButtons.Left)
					item.OnClick(e);
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// A press anywhere but on an open menu of this chain or on a bar closes the chain; the
		/// message still goes to its target. Escape closes the chain too, and an item's hot key
		/// clicks it in the innermost open menu.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (!this.Visible || m_parentMenu != null)
				return false;

			switch (m.Msg)
			{
				case IxtaVik.NativeWindowMethods.WM_NCLBUTTONDOWN:
				case IxtaVik.NativeWindowMethods.WM_NCRBUTTONDOWN:
				case IxtaVik.NativeWindowMethods.WM_LBUTTONDOWN:
				case IxtaVik.NativeWindowMethods.WM_RBUTTONDOWN:
					Control target = Control.FromHandle(m.HWnd);
					if (target is UIBarBase)
						break;
					for (UIContextMenu menu = this; menu != null; menu = menu.m_openChildMenu)
					{
						if (target == menu)
							return false;
					}
					CascadeClose();
					break;
				case 0x0100: //WM_KEYDOWN
				case 0x0104: //WM_SYSKEYDOWN
					return ProcessKey((Keys)(int)m.WParam);
			}
			return false;
		}

		private bool ProcessKey(Keys key)
		{
			if (key == Keys.Escape)
			{
				CascadeClose();
				return true;
			}
			UIContextMenu menu = this;
			while (menu.m_openChildMenu != null && menu.m_openChildMenu.Visible)
				menu = menu.m_openChildMenu;
			for (int i = 0; i < menu.m_items.Count; i++)
			{
				if (menu.m_items[i].Visible && menu.m_items[i].HotKey.ToUpper() == ((char)key).ToString())
				{
					menu.m_items[i].OnClick(EventArgs.Empty);
					return true;
				}
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				Application.RemoveMessageFilter(this);
			}
			finally
			{
				if (disposing && m_tooltip != null)
				{
					m_tooltip.Dispose();
					m_tooltip = null;
				}
				base.Dispose(disposing);
			}
		}
	}
}
