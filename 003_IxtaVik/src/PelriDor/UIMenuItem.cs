/*
 * A component for one entry of a UIContextMenu: text with an ampersand hotkey, shortcut, image,
 * check and radio state, visibility, and an enabled state stored as the Disabled bit of State. A
 * child UIContextMenu for submenus is created the first time Items or Parent is used. Setters that
 * change the item's look call the parent menu to re-measure, resize or relocate. The parent
 * forwards mouse and click calls, which set selection, open or hide the submenu, close the menu
 * chain, show tooltips and raise OnItemClick and the handler given to the constructor.
 * Localization works as in TzLinkLabel, with LocalizeString assigning Text.
 */
namespace PelriDor
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using IxtaVik;

	/// <summary>
	/// Summary description for UIMenuItem.
	/// </summary>
	public class UIMenuItem : Component
	{
		private string m_text = string.Empty;
		/// <summary>
		/// Default size is 40 wide by 19 high until the parent measures the item.
		/// </summary>
		private int m_height = 19;
		private int m_width = 40;
		private bool m_showShortcut = true;
		private Point m_location;
		private Bitmap m_image;
		/// <summary>
		/// Stays -1 until GetHotKey finds an ampersand followed by a character.
		/// </summary>
		private int m_amperPos = -1;
		private string m_hotKey = string.Empty;
		private bool m_checked;
		private bool m_radioCheck;
		private bool m_visible = true;
		private UIContextMenu m_parent;
		private UIContextMenu m_innerMenu;
		private DrawItemState m_state;
		private Font m_font;
		private Shortcut m_shortcut;
		private bool m_canChecked;
		private EventHandler m_handler;
		private int m_groupIndex;
		private object m_tag;
		private TzLocalizationString m_Text;

		public event EventHandler OnItemClick;

		public UIMenuItem()
		{
			InitControl();
		}
		public UIMenuItem(string text)
		{
			// Text is set before InitControl, so the localization object is seeded with this text;
			// the parameterless constructor seeds it with an empty string.
			Text = text;
			InitControl();
		}

		public UIMenuItem(string text, EventHandler handler)
		{
			this.Text = text;
			this.m_handler = handler;
			InitControl();
		}

		/// <summary>
		/// Write-only; it forwards to the localization object.
		/// </summary>
		public int TextID
		{
			set { m_Text.LocalizationID = value; }
		}

		public string Text
		{
			get { return m_text; }
			set
			{
				m_text = value;
				// The hotkey is recomputed on every assignment, and the parent resizes because the
				// text width may change.
				GetHotKey();
				if (m_parent != null)
					m_parent.ResizeMenu();
			}
		}

		public string HotKey
		{
			get { return m_hotKey; }
		}

		public int AmpersantPosition
		{
			get { return m_amperPos; }
		}

		public int Height
		{
			get { return m_height;}
			set { m_height = value;}
		}

		public int Width
		{
			get { return m_width;}
			set { m_width = value;}
		}

		public Shortcut Shortcut
		{
			get { return m_shortcut; }
			set
			{
				m_shortcut = value;
				if (m_parent != null) 
					m_parent.MeasureItem(this);
			}
		}
		
		public virtual DrawItemState State
		{
			get { return m_state; }
			set
			{
				if (m_state == value) return;
				m_state = value; 
			}
		}

		public Font Font
		{
			// Falls back to the parent's font, so reading Font with no font of its own needs a
			// parent.
			get { return m_font != null ? m_font : m_parent.Font; }
			set
			{
				m_font = value;
				if (m_parent != null)
					m_parent.MeasureItem(this);
			}
		}

		public Point Location
		{
			get { return m_location; }
			set { m_location = value; }
		}

		public bool Checked
		{
			get { return m_checked; }
			set
			{
				// Radio logic: setting true unchecks every other radio item with the same
				// GroupIndex in the parent; setting true again returns early; setting false only
				// clears this item.
				if (m_radioCheck)
				{
					if (m_checked && value)
						return;
					if (value)
					{
						if (m_parent == null)
						{
							m_checked = value;
							return;
						}
					
						for (int i = 0; i < m_parent.Items.Count; i++)
						{
							UIMenuItem item = m_parent.Items[i];
							// For radio items A, B and C in group 1 with A checked, setting B true
							// sets A false first, then B is stored.
							if (item.RadioCheck && item.GroupIndex == GroupIndex && !item.Equals(this))
								item.Checked = false;
						}
					
					}
				}
				m_checked = value;
			}
		}

		public bool Enabled
		{
			// Enabled is true exactly when the Disabled bit is clear.
			get { return (State & DrawItemState.Disabled) == 0; }
			set
			{
				if (value)
					State = State & ~DrawItemState.Disabled;
				else
					State = State | DrawItemState.Disabled;
			}
		}

		public bool RadioCheck
		{
			get { return m_radioCheck; }
			set { m_radioCheck = value; }
		}

		public Bitmap Image
		{
			get { return m_image; }
			set { m_image = value; }
		}

		public Rectangle Bounds
		{
			// The height is one pixel more than Size; location (0,19) with size 40x19 gives
			// (0,19,40,20).
			get { return new Rectangle(m_location.X, m_location.Y, m_width, m_height + 1); }
		}

		public Size Size
		{
			get { return new Size(m_width, m_height); }
			set
			{
				m_width = value.Width;
				m_height = value.Height;
			}
		}

		public UIContextMenu Parent
		{
			get { return m_parent; }
			set
			{
				// When no inner menu exists yet, value.Name is read, so the parent must be
				// non-null; for parent "File" and text "Save As" the name becomes
				// "FileSaveAsContextMenu".
				m_parent = value;
				if (m_innerMenu == null)
				{
					m_innerMenu = new UIContextMenu(m_parent.Name + this.Text.Replace(" ", string.Empty) + "ContextMenu");
					m_innerMenu.ParentMenu = m_parent;
				}	
				else
					m_innerMenu.ParentMenu = m_parent;
			}
		}

		public bool ShowShortcut
		{
			get { return m_showShortcut; }
			set
			{
				m_showShortcut = value;
				if (m_parent != null)
					m_parent.MeasureItem(this);
			}
		}

		public UIContextMenuItemsCollection Items
		{
			get
			{
				// Built on demand. Without a parent it is named "ContextMenu" and gets no
				// ParentMenu here; the Parent setter links it later.
				if (m_innerMenu == null)
				{
					if (m_parent == null)
						m_innerMenu = new UIContextMenu("ContextMenu");
					else					
						m_innerMenu = new UIContextMenu(m_parent.Name + this.Text.Replace(" ", string.Empty) + "ContextMenu");
				}
				return m_innerMenu.Items;
			}
		}

		public bool HasInnerMenu
		{
			get
			{
				// Unlike Items, this does not create the inner menu.
				if (m_innerMenu != null && m_innerMenu.Items.Count > 0)
					return true;
				return false;
			}
		}

		public bool CanChecked
		{
			get { return m_canChecked; }
			set
			{
				m_canChecked = value;
				// Turning CanChecked off also unchecks the item.
				if (!value)
					Checked = false;
			}
		}

		public int GroupIndex
		{
			get { return m_groupIndex; }
			set { m_groupIndex = value; }
		}

		public object Tag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				m_visible = value;
				if (m_parent != null) 
					m_parent.Relocate();
			}
		}

		private void InitControl()
		{
			m_Text = new TzLocalizationString(this.Text);
			m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
			m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
		}

		private void DoneControl()
		{
			if (m_Text != null)
			{
				m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
				m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
				m_Text.Dispose();
				m_Text = null;
			}
		}

		public void DrawItem()
		{
			if (m_parent != null)
				m_parent.Invalidate(Rectangle.Inflate(Bounds, 2, 2));
		}

		public void ShowInnerMenu()
		{
			// Reading Items creates the inner menu if needed. The submenu opens at the item's
			// top-right corner in screen coordinates and is recorded as the parent's open child.
			if (Items.Count > 0 && m_parent.Visible)
			{
				m_innerMenu.Show(m_parent.PointToScreen(new Point(Bounds.Right, Bounds.Top)));
				m_parent.OpenChildMenu = m_innerMenu;
			}
		}

		public void HideInnerMenu()
		{
			if (m_innerMenu != null)
				m_innerMenu.Hide();
		}

		private void InvokeOnItemClick(object sender, EventArgs e)
		{
			if (this.OnItemClick != null)
				OnItemClick(sender, e);
		}

		private void InvokeHandler(object sender, EventArgs e)
		{
			if (m_handler != null)
				m_handler(sender, e);
		}

		private void GetHotKey()
		{
			m_hotKey = string.Empty;
			// A limit of 2 splits only at the first ampersand: "&File" gives hotkey "F" at 0,
			// "Save &As" gives "A" at 5, and no ampersand or a trailing one leaves the hotkey
			// empty.
			string[] s = m_text.Split("&".ToCharArray(), 2);
			if (s.Length < 2 || s[1].Length == 0)
				return;
			m_hotKey = s[1][0].ToString();
			m_amperPos = s[0].Length;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DoneControl();
			}
			base.Dispose (disposing);
		}

		public virtual void Draw(Graphics g)
		{
			TzUIDrawManager.DrawManager.DrawContextMenuBarItem(this, g);
		}

		public virtual void OnClick(EventArgs e)
		{
			if (Enabled)
			{
				TzUIDrawManager.DrawManager.MeasureCheckImageBounds(this, m_parent.CreateGraphics());
				m_parent.PointToClient(Cursor.Position);
			
				if (CanChecked)
				{
					// A checked radio item is not toggled off by a click; other checkable items
					// flip.
					if (!RadioCheck || !this.Checked)
						Checked = !Checked;
				}

				// A leaf item closes the whole menu chain when the parent closes on click;
				// otherwise the item is repainted if the menu stays open, and the submenu is
				// shown.
				if (Items.Count == 0 && m_parent.ClickClose)
					m_parent.CascadeClose();
				else
				{
					if (!m_parent.ClickClose)
						m_parent.Invalidate(Bounds);
					ShowInnerMenu();
				}

				// The menu is refreshed before OnItemClick and then the constructor handler run,
				// both with this item as sender.
				m_parent.Refresh();
				InvokeOnItemClick(this, e);
				InvokeHandler(this, e);
			}

		}
		
		public virtual void OnMouseDown(MouseEventArgs e)
		{
			ShowInnerMenu();
		}

		public virtual void OnMouseEnter(EventArgs e)
		{
			m_state |= DrawItemState.Selected;
			// The submenu opens on enter only when the cursor really lies inside the item's
			// bounds.
			if (Bounds.Contains(m_parent.PointToClient(Cursor.Position)))
				ShowInnerMenu();

			DrawItem();
            if (m_parent != null)
            {
                m_parent.SetTooltip(m_Text.ToolTipText);
            }
        }
		
		public virtual void OnMouseHover(EventArgs e)
		{
		}
		
		public virtual void OnMouseLeave(EventArgs e)
		{
			m_state = State & ~DrawItemState.Selected;
			// Reading Items may create an empty inner menu; the submenu is hidden only when it has
			// entries.
			if (Items.Count > 0)
				m_innerMenu.Hide();
			DrawItem();
            if (m_parent != null)
                m_parent.DelTooltip();
        }
		
		public virtual void OnMouseMove(MouseEventArgs e)
		{
		}
		
		public virtual void OnMouseUp(MouseEventArgs e)
		{
		}
        private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }
        private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            // Location is in the parent's client coordinates, so the parent converts it to screen;
            // this needs a parent.
            args.Bounds = new Rectangle(m_parent.PointToScreen(this.Location), this.Size);
        }
    }
}
