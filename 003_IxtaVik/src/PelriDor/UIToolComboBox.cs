/*
 * Implements a toolbar combo box. The button part draws itself through TzUIDrawManager and lays
 * out a caption area, a combo area and an 11-pixel drop-down button. A press on that button opens
 * a borderless UIComboForm pop-up just below it. The pop-up paints the parent's Items in rows of
 * ItemsHeight, adds a scrollbar once the count reaches VisibleItemsCount, and tracks the hovered
 * item. On click it hides, sets SelectedIndex and raises OnClick. The pop-up is created lazily on
 * first open and filters application messages, so that a mouse press outside it and outside the
 * button closes it; its visibility drives the parent's Pushed and Selected state.
 */
namespace PelriDor
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ComponentModel;


	/// <summary>
	/// This signature is shared by OnClick and OnSelectedIndexChanged and carries the affected
	/// item.
	/// </summary>
	public delegate void UIToolComboBoxClickEventHandler (Object sender, UIToolComboBoxEventsArgs e);

	public class UIToolComboBox : UIToolButton
	{
		#region Class UIComboForm
		private class UIComboForm : System.Windows.Forms.Form, IMessageFilter
		{
			public const int WS_CHILDWINDOW = 0x40000000;
			public const int WS_VISIBLE = 0x10000000;
			public const int WS_CLIPSIBLINGS = 0x04000000;
			public const int WS_CLIPCHILDREN = 0x02000000;
			public const int WS_EX_TOOLWINDOW = 0x00000080;
			public const int WS_EX_TOPMOST = 0x00000008;
			public const int CS_DBLCLKS = 0x8;
			public const int WS_EX_CONTROLPARENT = 0x00010000;

			private UIToolComboBox	m_parent;
			private bool			m_update;
			private VScrollBar		m_vscroll;
			private UIComboBoxItem	m_currentItem;
				
			public UIComboForm(UIToolComboBox parentCombo)
			{
				// The window name is the parent's text with spaces removed plus a suffix, so "Font
				// Size" gives "FontSizeComboForm".
				this.Name = parentCombo.Text.Replace(" ", string.Empty) + "ComboForm";
				m_parent = parentCombo;
				this.Width = m_parent.ComboBoxWidth;

				m_vscroll = new VScrollBar();
				m_vscroll.Visible = false;
				// Scrolling only triggers a repaint; OnPaintBackground reads the scrollbar value
				// to choose and place the rows.
				m_vscroll.ValueChanged += new EventHandler(m_vscroll_ValueChanged);
				this.Controls.Add(m_vscroll);

				// The filter is registered for the form's lifetime, so PreFilterMessage sees every
				// mouse press in the application; Dispose removes it.
				Application.AddMessageFilter(this);
			}

			/// <summary>
			/// While this is true, OnPaintBackground paints nothing. Show sets it during the region
			/// and size changes.
			/// </summary>
			public bool Update
			{
				get
				{
					return m_update;
				}
				set
				{
					m_update = value;
				}
			}

			protected override void Dispose(bool disposing)
			{
				try 
				{
					// Removal sits in try/finally, so the base form is disposed even if removing
					// the filter throws.
					Application.RemoveMessageFilter(this);
				}
				finally
				{
					base.Dispose (disposing);
				}
			}
		 
			protected override System.Windows.Forms.CreateParams CreateParams
			{
				get 
				{
					CreateParams cp = base.CreateParams;
					cp.ClassStyle = CS_DBLCLKS;
					// Styles are assigned outright, so the pop-up has no caption or border and is
					// a topmost tool window without a parent handle.
					cp.Style = WS_CLIPSIBLINGS | WS_CLIPCHILDREN | WS_CHILDWINDOW | WS_VISIBLE;
					cp.ExStyle = WS_EX_CONTROLPARENT | WS_EX_TOOLWINDOW | WS_EX_TOPMOST;
					cp.Parent = IntPtr.Zero;
					return cp;
				}
			}
	 
			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				switch (m.Msg)
				{
					// When application activation changes, the pop-up hides instead of passing the
					// message on.
					case 0x1c:/*WM_ACTIVATEAPP*/
						this.Hide();
						break;			  
					default : 
						base.WndProc(ref m);
						break;
				}				  
			}
	
			protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
			{
				if (m_update)
				{
					return;
				}
				Graphics g = pevent.Graphics;
				// The border is drawn both before and after the rows, so the border is the last
				// thing drawn over the edge.
				TzUIDrawManager.DrawManager.DrawBarComboBoxBorder(this, g);
				if (m_vscroll.Visible)
				{
					// With the scrollbar shown, exactly VisibleItemsCount rows starting at the
					// scroll value are repositioned and painted. For example, Value 3, ItemsHeight
					// 15 and BorderWidth 2 put item 3 at y 2 and item 4 at y 17. The scrollbar
					// maximum is Count minus VisibleItemsCount, which keeps the last index in
					// range.
					for (int i = m_vscroll.Value; i < m_vscroll.Value + m_parent.VisibleItemsCount; i++)
					{
						m_parent.Items.GetComboBoxItem(i).Location = new Point(m_parent.BorderWidth, (i - m_vscroll.Value) * m_parent.ItemsHeight + m_parent.BorderWidth);
						TzUIDrawManager.DrawManager.DrawBarComboBoxItem(m_parent.Items.GetComboBoxItem(i), g);
					}
				}
				else
				{
					// Without a scrollbar every item is painted, at the same positions
					// RelocateItems computes.
					for (int i = 0; i < m_parent.Items.Count; i++)
					{
						m_parent.Items.GetComboBoxItem(i).Location = new Point(m_parent.BorderWidth, (i) * m_parent.ItemsHeight + m_parent.BorderWidth);
						TzUIDrawManager.DrawManager.DrawBarComboBoxItem(m_parent.Items.GetComboBoxItem(i), g);
					}
				}
				TzUIDrawManager.DrawManager.DrawBarComboBoxBorder(this, g);
			}

			protected override void OnClick(EventArgs e)
			{
				// Hiding first runs OnVisibleChanged, which clears the parent's Selected state and
				// Pushed before the selection events fire.
				this.Hide();

				if (m_currentItem != null)
				{
					// The selection is set before the click handler runs, so
					// OnSelectedIndexChanged, which fires only on a real change, comes before
					// OnClick.
					m_parent.SelectedIndex = m_parent.Items.IndexOf(m_currentItem);
					if (m_parent.m_clickHandler != null)
					{
						m_parent.m_clickHandler(m_parent, new UIToolComboBoxEventsArgs(m_currentItem));
					}
				}
				base.OnClick(e);
			}

			protected override void OnVisibleChanged(EventArgs e)
			{
				if (this.Visible)
				{
					// The parent's Selected flag follows the pop-up's visibility.
					m_parent.State |= DrawItemState.Selected;
				}
				else
				{
					m_parent.State &= ~DrawItemState.Selected;
					m_parent.Pushed = false;
				}
				base.OnVisibleChanged(e);
			}
			
	
			protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
			{
				// This works in three steps. It drops the hovered item once the cursor leaves its
				// bounds, forwards moves that stay inside it, and, when nothing is hovered,
				// searches for an item starting at the first visible index when scrolled.
				if (m_currentItem != null) 
				{
					Rectangle rect = m_currentItem.Bounds;
					if(!rect.Contains(e.X,e.Y)) 
					{
						m_currentItem.OnMouseLeave(System.EventArgs.Empty);
						m_currentItem = null;
					}
				}
				if (m_currentItem != null) 
				{
					if(m_currentItem.Bounds.Contains(e.X,e.Y)) 
					{
						m_currentItem.OnMouseMove(e);
					}
				}
				if (m_currentItem == null) 
				{
					if (m_vscroll.Visible)
					{
						if ((m_currentItem = FindItem(e.X, e.Y, m_vscroll.Value)) != null)
						{
							m_currentItem.OnMouseEnter(EventArgs.Empty);
						}
					}
					else if ((m_currentItem = FindItem(e.X, e.Y, 0)) != null)
					{
						m_currentItem.OnMouseEnter(EventArgs.Empty);
					}
				}
				base.OnMouseMove(e);
			}

			public void Show(Point location)
			{
				// Painting stays off until the region, size and location below have been set.
				m_update = true;
				// The selected item starts out highlighted; with no selection, any previous
				// highlight is cleared.
				if (m_parent.SelectedIndex != -1)
				{
					m_currentItem = m_parent.Items.GetComboBoxItem(m_parent.SelectedIndex);
					m_currentItem.OnMouseEnter(EventArgs.Empty);
				}
				else
				{
					if (m_currentItem != null)
					{
						m_currentItem.OnMouseLeave(EventArgs.Empty);
					}
					m_currentItem = null;
				}
				GraphicsPath path = new GraphicsPath();
				// Fewer items than VisibleItemsCount gives a region tall enough for all rows and
				// no scrollbar. Otherwise the region holds VisibleItemsCount rows and the
				// scrollbar sits inside the right border. For example, 25 items with 10 visible,
				// ItemsHeight 15 and BorderWidth 2 give a region 154 pixels high and a scroll
				// maximum of 15.
				if (m_parent.Items.Count < m_parent.VisibleItemsCount)
				{
					path.AddRectangle(new Rectangle(0, 0, m_parent.ComboBoxWidth, m_parent.Items.Count * m_parent.ItemsHeight + 2 * m_parent.BorderWidth));
					m_vscroll.Visible = false;
				}
				else
				{
					path.AddRectangle(new Rectangle(0, 0, m_parent.ComboBoxWidth, m_parent.VisibleItemsCount * m_parent.ItemsHeight + 2 * m_parent.BorderWidth));
					m_vscroll.Location = new Point(m_parent.ComboBoxWidth - m_vscroll.Width - m_parent.BorderWidth, m_parent.BorderWidth);
					m_vscroll.Size = new Size(m_vscroll.Width, m_parent.VisibleItemsCount * m_parent.ItemsHeight);
					m_vscroll.Minimum = 0;
					m_vscroll.Maximum = m_parent.Items.Count - m_parent.VisibleItemsCount;
					m_vscroll.SmallChange = 1;
					m_vscroll.LargeChange = 1;
					// A selection above index 0 keeps the last scroll position, only clamped to
					// the new maximum; it does not scroll to the selected row. No selection, or
					// the first item, resets the view to the top.
					if (m_parent.SelectedIndex > 0)
					{
						if (m_vscroll.Value > m_parent.Items.Count - m_parent.VisibleItemsCount)
						{
							m_vscroll.Value = m_parent.Items.Count - m_parent.VisibleItemsCount;
						}
					}
					else
					{
						m_vscroll.Value = 0;
					}
					m_vscroll.Visible = true;
				}
				Region = new Region(path);
				// The window height comes from GetRectangle, while the visible part is limited by
				// the region built above.
				Height = GetRectangle().Height;
				this.Width = m_parent.ComboBoxWidth;
				this.Show();
				this.Location = location;
				m_update = false;
				this.Invalidate();
			}

			public Rectangle GetRectangle()
			{
				Rectangle r;
				// A count equal to VisibleItemsCount falls into the first branch here, while Show
				// gives it a scrollbar; both paths yield the same row count. Four pixels are added
				// to each dimension, so 5 items at ItemsHeight 15 give a height of 79.
				if (m_parent.Items.Count <= m_parent.VisibleItemsCount)
				{
					r = new Rectangle(0, 0, m_parent.ComboBoxWidth + 4, m_parent.Items.Count * m_parent.ItemsHeight + 4);
				}
				else
				{
					r = new Rectangle(0, 0, m_parent.ComboBoxWidth + 4, m_parent.VisibleItemsCount * m_parent.ItemsHeight + 4);
				}
				return r;
			}

			private UIComboBoxItem FindItem(int x, int y, int firstIndex)
			{
				UIComboBoxItem item = null;

				// Returns the first item whose Bounds contains the point, checking only indices
				// from firstIndex upward; returns null when none does.
				for (int i = firstIndex; i < m_parent.Items.Count && item == null; i++)
				{
					if(m_parent.Items.GetComboBoxItem(i).Bounds.Contains(x,y)) 
						item = m_parent.Items.GetComboBoxItem(i);
				}
				return item;
			}

			public bool PreFilterMessage(ref Message m)
			{
				// Every path returns false, so each message still reaches its target and the
				// filter only watches.
				if (!this.Visible)
				{
					return false;
				}
				switch (m.Msg)
				{
					case IxtaVik.NativeWindowMethods.WM_NCLBUTTONDOWN:
					case IxtaVik.NativeWindowMethods.WM_NCRBUTTONDOWN:
					case IxtaVik.NativeWindowMethods.WM_LBUTTONDOWN:
					case IxtaVik.NativeWindowMethods.WM_RBUTTONDOWN:
						// A press outside the pop-up's region bounds closes it, except a press on
						// the parent's drop-down button, whose rectangle is in the parent's client
						// coordinates. That press is left to OnMouseDown, because hiding here
						// first would make OnMouseDown see a closed pop-up and open it again.
						if (!Region.GetBounds(CreateGraphics()).Contains(PointToClient(Cursor.Position)))
						{
							if (!m_parent.GetButtonRectangle().Contains(m_parent.Parent.PointToClient(Cursor.Position)))
							{
								if (m_currentItem != null)
								{
									m_currentItem.OnMouseLeave(EventArgs.Empty);
									m_currentItem = null;
								}
								this.Hide();
								m_parent.Pushed = false;
							}
						}
						break;
				}
				
				return false;
			}

			private void m_vscroll_ValueChanged(object sender, EventArgs e)
			{
				this.Invalidate();
			}
		}
		#endregion

		/// <summary>
		/// The length of the combo area along the bar, also used as the pop-up's width.
		/// </summary>
		int					m_comboBoxWidth = 100;

		/// <summary>
		/// The number of rows shown before the pop-up switches to a scrollbar.
		/// </summary>
		int					m_visibleItemCount = 10;

		public event UIToolComboBoxClickEventHandler OnClick
		{
			add 
			{
				// Subscriptions are guarded by a lock on this instance; the pop-up form invokes
				// m_clickHandler directly.
				lock (this) 
				{
					m_clickHandler += value; 
				}
			}
			remove 
			{
				lock (this) 
				{
					m_clickHandler -= value; 
				}
			}
		} 
		private UIToolComboBoxClickEventHandler m_clickHandler;

		public event UIToolComboBoxClickEventHandler OnSelectedIndexChanged
		{
			add 
			{
				lock (this) 
				{
					m_selectedIndexChangedHandler += value; 
				}
			}
			remove 
			{
				lock (this) 
				{
					m_selectedIndexChangedHandler -= value; 
				}
			}
		} 
		private UIToolComboBoxClickEventHandler m_selectedIndexChangedHandler;

		string				m_text = string.Empty;
		/// <summary>
		/// -1 means no selection, and SelectedItem returns null for it.
		/// </summary>
		int					m_selectedIndex = -1;
		int					m_borderWidth = 2;
		private int			m_itemsHeight;

		private UIComboBoxItemsCollection m_items;
		private UIToolComboBox.UIComboForm m_comboForm;

		public UIToolComboBox(string text)
		{
			this.Text = text;
			m_itemsHeight = 15;
			m_items = new UIComboBoxItemsCollection(this);
			this.Width = 60;

			InitializeComponent();
		}

		public UIToolComboBox()
		{
			m_itemsHeight = 15;
			m_items = new UIComboBoxItemsCollection(this);
			this.Width = 60;

			InitializeComponent();
		}

		// Required designer variable.
		private System.ComponentModel.Container components = null;
	
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Function returns the rectangle under special button
		/// </summary>
		public Rectangle GetButtonRectangle()
		{
			// Both results are in the parent's client coordinates, since they are built from
			// Location. Horizontally the button is an 11-pixel strip at the right edge, inset one
			// pixel top and bottom: Location (50, 4), Width 160 and Height 22 give (198, 5, 11,
			// 20). Vertically it is an 11-pixel strip at the bottom, within the combo rectangle's
			// width.
			if (IsVertical)
			{
				return new Rectangle(GetComboBoxRectangle().Location.X + 1, this.Location.Y + this.Height - 12, GetComboBoxRectangle().Width - 2, 11);
			}
			return new Rectangle(this.Location.X + this.Width - 12, this.Location.Y + 1, 11, this.Height - 2);
		}


		/// <summary>
		/// Function returns the rectangle under the text
		/// </summary>
		public Rectangle GetTextRectagle()
		{
			// A hidden caption takes no space, so the combo area then starts at Location.
			if (!this.ShowCaption)
			{
				return new Rectangle(0, 0, 0, 0);
			}

			// The text is measured with the same centring and direction it is drawn with, limited
			// to the width of the parent's item area. Six pixels of padding are then added along
			// the bar.
			Graphics g = Parent.CreateGraphics();

			StringFormat f = new StringFormat();
			f.Alignment = StringAlignment.Center;
			f.LineAlignment = StringAlignment.Center;
				
			if (this.IsVertical)
			{
				f.FormatFlags = StringFormatFlags.DirectionVertical;
			}
			else
			{
				f.FormatFlags = StringFormatFlags.NoWrap;		
			}
			Size s = g.MeasureString(Text, Font, Parent.ItemsRectangle.Width, f).ToSize();
			f.Dispose();
			g.Dispose();

			if (this.IsVertical)
			{
				return new Rectangle(Bounds.Left, this.Location.Y, this.Width, s.Height + 6); 
			}
			return new Rectangle(this.Bounds.Left, this.Location.Y, s.Width + 6, this.Height);
		}

		/// <summary>
		/// Function returns the rectangle under combo box widget
		/// </summary>
		public Rectangle GetComboBoxRectangle()
		{
			// Vertically the combo area sits below the caption, inset 4 pixels, and ComboBoxWidth
			// becomes its height. Horizontally it follows the caption and spans the full height.
			if (IsVertical)
			{   
                return new Rectangle(this.Location.X + 4, this.Location.Y + this.GetTextRectagle().Height, this.Width - 6, this.m_comboBoxWidth);
			}
			return new Rectangle(this.Location.X + this.GetTextRectagle().Width, this.Location.Y, this.m_comboBoxWidth, this.Height);
		}

		/// <summary>
		/// Function set the correct locations for the items in the control's collection
		/// </summary>
		public void RelocateItems()
		{
			// Positions match the unscrolled layout: row i is placed at y = i * ItemsHeight +
			// BorderWidth.
			for (int i = 0; i < m_items.Count; i++)
			{
				m_items.GetComboBoxItem(i).Location = new Point(m_borderWidth, i * m_itemsHeight + m_borderWidth);
			}
		}

		/// <summary>
		/// Invalidates the given area of the pop-up
		/// </summary>
		public void InvalidateForm(Rectangle rect)
		{
			// m_comboForm exists only after the first drop-down click in OnMouseDown, so both
			// overloads need the pop-up to have been opened once.
			m_comboForm.Invalidate(rect);
		}

		/// <summary>
		/// Repaints the whole pop-up
		/// </summary>
		public void InvalidateForm()
		{
			m_comboForm.Refresh();
		}
		
		#region Properties
		public int ItemsHeight
		{
			get
			{
				return m_itemsHeight;
			}
			set
			{
				m_itemsHeight = value;
			}
		}

		/// <summary>
		/// Collection of items wich form the pop-up menu
		/// </summary>
		[EditorAttribute(typeof(UIComboBoxItemColectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UIComboBoxItemsCollection Items
		{
			get
			{
				return m_items;
			}
		}

		public int ComboBoxWidth
		{
			get
			{
				return m_comboBoxWidth;
			}
			set
			{
				m_comboBoxWidth = value;
			}
		}

		/// <summary>
		/// The property returns or sets the index of the control
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return m_selectedIndex;
			}
			set
			{
				// Only a real change stores the index, raises OnSelectedIndexChanged with the item
				// at the new index, and redraws.
				if (m_selectedIndex != value)
				{
					m_selectedIndex = value;
					if (this.m_selectedIndexChangedHandler != null) 
					{
						UIToolComboBoxEventsArgs e = new UIToolComboBoxEventsArgs(this.m_items.GetComboBoxItem(value));
						this.m_selectedIndexChangedHandler(this, e);
					}
					this.DrawItem();
				}
			}
		}

		/// <summary>
		/// The property returns or sets the selection according to an object in the items collection
		/// </summary>
		public object SelectedItem
		{
			get
			{
				// Below zero there is no selection, so null is returned instead of indexing the
				// collection.
				if (m_selectedIndex < 0)
				{
					return null;
				}
				return m_items[m_selectedIndex];
			}
			set
			{
				SelectedIndex = m_items.IndexOf(value);
			}
		}
		
		/// <summary>
		/// The property determinates the maximum items to show in the pop-up
		/// </summary>
		public int VisibleItemsCount
		{
			get
			{
				return m_visibleItemCount;
			}
			set
			{
				m_visibleItemCount = value;
			}
		}

		/// <summary>
		/// Width of the border which forms the pop-up
		/// </summary>
		public int BorderWidth
		{
			get
			{
				return m_borderWidth;
			}
		}
		/// <summary>
		/// override the UIToolButton pushed behavior
		/// </summary>
		public new bool Pushed
		{
			get
			{
				// This reports whether the pop-up is open rather than the base button state; the
				// setter only forwards to the base.
				if (m_comboForm == null)
				{
					return false;
				}
				return m_comboForm.Visible;
			}
			set
			{
				base.Pushed = value;
			}
		}	
		#endregion


		#region Implementation
		protected override void Dispose(bool disposing)
		{
			// Disposing the pop-up also removes its application message filter.
			if (this.m_comboForm != null)
			{
				this.m_comboForm.Dispose();
			}
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Draw the control for each state
		/// </summary>
		public override void Draw(Graphics g)
		{
			TzUIDrawManager.DrawManager.DrawBarComboBox(this, g);
		}

		/// <summary>
		/// If the cursor's position overlaps the button's rectangle then the message it will be processed
		/// </summary>
		public override void OnMouseDown(MouseEventArgs e)
		{
			// A press while the pop-up is open only closes it, which gives toggle behaviour.
			if (this.m_comboForm != null && this.m_comboForm.Visible)
			{
				this.m_comboForm.Hide();
				return;
			}
			if (this.Parent == null)
			{
				return;
			}
			base.OnMouseDown(e);

			// Only a press on the drop-down button opens the pop-up; the pop-up is created once
			// and reused.
			if (this.GetButtonRectangle().Contains(e.X, e.Y))
			{
				if (this.m_comboForm == null)
				{
					this.m_comboForm = new UIToolComboBox.UIComboForm(this);
				}
				if (this.m_items.Count <= this.m_visibleItemCount)
				{
					this.m_comboForm.Height = this.m_items.Count * this.m_itemsHeight;
				}
                // By default the pop-up is placed just below the combo area. Bars on the left or
                // right place it under the button instead. On the right side it is right-aligned
                // using the pop-up's width from before the next line resizes it.
                Point loc = new Point(this.GetComboBoxRectangle().Left, this.GetComboBoxRectangle().Y + this.Height+1);
				switch (this.Position)
				{
					case UIBarPosition.Left :
						loc = new Point(this.GetButtonRectangle().Left, this.Bounds.Bottom);
						break;
					case UIBarPosition.Right :
						loc = new Point(this.GetButtonRectangle().Right - this.m_comboForm.Width, this.Bounds.Bottom);
						break;
				}
				this.m_comboForm.Width = this.GetComboBoxRectangle().Width;
				// The location is converted to screen coordinates because the pop-up is a separate
				// window with no parent.
				this.m_comboForm.Show(this.Parent.PointToScreen(loc));
			}
		}

		/// <summary>
		/// Marks the control as selected while the cursor is over the combo box area
		/// </summary>
		public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// The highlight applies only over the combo area, not the caption.
			if (GetComboBoxRectangle().Contains(e.X, e.Y))
			{
				State |= DrawItemState.Selected;
			}
			else
			{
				State &= ~DrawItemState.Selected;
			}
		}
		/// <summary>
		/// Marks the control as selected when the cursor enters the combo box area
		/// </summary>
		public override void OnMouseEnter(System.EventArgs e)
		{
			// Uses the cursor position in the parent's client coordinates, the same space
			// GetComboBoxRectangle returns.
			if (GetComboBoxRectangle().Contains(Parent.PointToClient(Cursor.Position)))
			{
				State |= DrawItemState.Selected;
			}
			else
			{
				State &= ~DrawItemState.Selected;
			}
		}
		public override void MeasureItem()
		{
			if (!IsVertical)
			{
				// The horizontal size is the caption width plus the combo width, at the caption
				// height; a caption measuring 40 pixels (46 with padding) and the default 100 give
				// 146. Vertically the heights add instead.
				Size = new Size(GetTextRectagle().Width + GetComboBoxRectangle().Width, GetTextRectagle().Height);
			}
			else
			{
				Size = new Size(GetTextRectagle().Width, GetComboBoxRectangle().Height + GetTextRectagle().Height);
			}
		}
		#endregion
	}

	/// <summary>
	/// Carries the item involved in a click or a selection change.
	/// </summary>
	public class UIToolComboBoxEventsArgs : System.EventArgs
	{
	
		#region Properties
		public UIComboBoxItem Item
		{
			get
			{
				return m_item;
			}
		}
		#endregion
		UIComboBoxItem m_item;
	
		public UIToolComboBoxEventsArgs(UIComboBoxItem item)
		{
			m_item = item;
		}
	}
}
