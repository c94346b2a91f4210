/*
 * Lays out a vertical stack of pane items inside a WinForms control: each visible item gets a
 * header-height strip, except an opened item, which takes the height left over, with borders
 * around and between them. Selection goes through SelectedIndex, which raises a cancellable
 * before-event, moves the Selected flag from the old item to the new one, repaints and raises
 * SelectedIndexChanged. UpdateControl does layout, brush rebuild and invalidation, but does
 * nothing while a BeginUpdate/EndUpdate lock is held. Border and header sizes come from
 * UISchema.Current and are reapplied whenever the static SchemaChanged event fires.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using TTEL = IxtaVik.TzEventLocker;

namespace PelriDor {
	#region UIPane class
	public class UIPane : Control {
		#region UIPane class constructor
		public UIPane() {
			InitializeComponent();
			InitControl();
		}
		#endregion
		#region UIPane class: variables
		private int m_selectedIndex = -1;
		private int m_borderWidth = 5;
		internal int m_headerHeight = 20;
		/// <summary>
		/// Shared by BeginUpdate, EndUpdate and UpdateControl; while it is locked, layout and brush
		/// rebuilds are skipped, so those calls must be paired.
		/// </summary>
		private TTEL m_UpdateLocker = new TTEL();
		#endregion
		#region UIPane class: events
		public class CancelEventArgs : EventArgs {
			public CancelEventArgs() {
			}
			public bool Cancel;
			public int Index = -1;
		}
		public delegate void CancelEventHandler(object sender, CancelEventArgs args);
		public event CancelEventHandler BeforeSelectedIndexChanged;
		public event System.EventHandler SelectedIndexChanged;
		#endregion
		#region UIPane class: public properties
		public int BorderWidth {
			get { return m_borderWidth; }
			set { m_borderWidth = value; }
		}
		public int HeaderHeight {
			get { return m_headerHeight; }
			set { m_headerHeight = value; }
		}
		public int SelectedIndex {
			get { return m_selectedIndex; }
			set {
				// Assigning the current index does nothing and raises no events.
				if (m_selectedIndex != value) {
					CancelEventArgs args = new CancelEventArgs();
					args.Index = value;
					OnBeforeSelectedIndexChanged(args);
					// A BeforeSelectedIndexChanged handler that sets Cancel leaves index, item
					// flags and painting untouched. Otherwise, going from 2 to 5 clears Selected
					// on item 2, stores 5, then sets Selected on item 5. An out-of-range value is
					// still stored, but SelectedItem then returns null, so no item is flagged.
					if (!args.Cancel) {
						if (SelectedItem != null)
							SelectedItem.Selected = false;
						m_selectedIndex = value;
						if (SelectedItem != null)
							SelectedItem.Selected = true;
						Refresh();
						OnSelectedIndexChanged();
					}
				}
			}
		}
		public UIPaneItem SelectedItem {
			get {
				if (SelectedIndex >= 0 && SelectedIndex < Items.Count)
					return Items[SelectedIndex];
				return null;
			}
			// Goes through SelectedIndex, so the cancel event and flag updates apply here too.
			set { SelectedIndex = Items.IndexOf(value); }
		}
		public UIPaneItems Items {
			get { return m_items; }
		}
		private UIPaneItems m_items;
		/// <summary>
		/// Builds a new list on every read, a snapshot that later Visible changes do not update.
		/// </summary>
		public List<UIPaneItem> VisibleItems {
			get {
				List<UIPaneItem> vItems = new List<UIPaneItem>();
				foreach (UIPaneItem item in Items)
					if (item.Visible)
						vItems.Add(item);
				return vItems;
			}
		}
		#endregion
		#region UIPane class: public methods
		public void BeginUpdate() {
			// Unlocked is read before Lock, so layout is suspended only on the call that takes the
			// locker out of its unlocked state.
			if (m_UpdateLocker.Unlocked) {
				SuspendLayout();
			}
			m_UpdateLocker.Lock();
		}
		public void EndUpdate() {
			m_UpdateLocker.Unlock();
			// Layout runs and resumes only once Unlock leaves the locker unlocked.
			if (m_UpdateLocker.Unlocked) {
				UpdateControl();
				ResumeLayout(true);
			}
		}
		public UIPaneItem NewItem() {
			return NewItem(
				IxtaVik.TzLicenseItemType.NONE,
				IxtaVik.TzAccessArea.NONE
			);
		}
		/// <summary>
		/// The item starts at the pane's width and zero height until ResizeContainer sizes it as a
		/// visible member of Items.
		/// </summary>
		public UIPaneItem NewItem(Enum licenseItemType, Enum accessItemType) {
			UIPaneItem item = new UIPaneItem(this, licenseItemType, accessItemType);
			item.Width = Width;
			item.Height = 0;
			return item;
		}
		public void SetTooltip(string text) {
			tooltip.SetToolTip(this, text);
		}
		public void DelTooltip() {
			tooltip.RemoveAll();
		}
		/// <summary>
		/// Ignores visibility and wraps from the last item back to index 0.
		/// </summary>
		public void SelectNextItem() {
			int Cnt = Items.Count;
			if (Cnt > 0) {
				int idx = Items.IndexOf(SelectedItem);
				if (idx < Cnt - 1)
					idx = idx + 1;
				else
					idx = 0;
				SelectedItem = Items[idx];
			}
		}
		/// <summary>
		/// The first visible item is recorded as a wrap-around fallback; the scan then takes the
		/// first visible item after the current index. With visible items at 1 and 3 and item 3
		/// selected, nothing follows 3, so item 1 is selected.
		/// </summary>
		public void SelectNextVisibleItem() {
			int Cnt = Items.Count;
			if (Cnt > 0) {
				int idx = Items.IndexOf(SelectedItem);
				int visIdx = -1;
				for (int i = 0; i < Items.Count; i++)
				{
					if (visIdx == -1) {
						if (Items[i].Visible)
							visIdx = i;
					}
					else {
						if (i > idx) {
							if (Items[i].Visible) {
								visIdx = i;
								break;
							}
						}
					}
				}
				if (visIdx >= 0)
					SelectedItem = Items[visIdx];
			}
		}
		/// <summary>
		/// Mirror of SelectNextVisibleItem, scanning downward: the last visible item is the
		/// fallback, replaced by the first visible item before the current index.
		/// </summary>
		public void SelectPrevVisibleItem() {
			int Cnt = Items.Count;
			if (Cnt > 0) {
				int idx = Items.IndexOf(SelectedItem);
				int visIdx = -1;
				for (int i = Items.Count - 1; i >= 0 ; i--)
				{
					if (visIdx == -1) {
						if (Items[i].Visible)
							visIdx = i;
					}
					else {
						if (i < idx) {
							if (Items[i].Visible) {
								visIdx = i;
								break;
							}
						}
					}
				}
				if (visIdx >= 0)
					SelectedItem = Items[visIdx];
			}
		}
		public void SelectPrevItem() {
			int Cnt = Items.Count;
			if (Cnt > 0) {
				int idx = Items.IndexOf(SelectedItem);
				if (idx > 0)
					idx = idx - 1;
				else
					idx = Cnt - 1;
				SelectedItem = Items[idx];
			}
		}
		#endregion
		#region UIPane class: protected methods
		protected virtual void OnBeforeSelectedIndexChanged(CancelEventArgs args) {
			if (BeforeSelectedIndexChanged != null)
				BeforeSelectedIndexChanged(this, args);
		}
		protected virtual void OnSelectedIndexChanged() {
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, System.EventArgs.Empty);
		}
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Set before the key is dispatched, for every command key, including ones passed on to
			// the base class.
			isKeySender = true;
			switch (keyData) {
				case Keys.Control | Keys.Tab: {
					SelectNextVisibleItem();
					return true;
				}
				case Keys.Control | Keys.Shift | Keys.Tab: {
					SelectPrevVisibleItem();
					return true;
				}
				default: {
					return base.ProcessCmdKey(ref msg, keyData);
				}
			}
		}
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			UpdateControl();
		}
		protected override void OnPaintBackground(PaintEventArgs pevent) {
			// The brush only exists for a non-empty rectangle, so the base background is painted
			// until the first layout has run.
			if ((m_rect.Width > 0) && (m_rect.Height > 0)) {
				Graphics g = pevent.Graphics;
				g.FillRectangle(m_brush, m_rect);
			} else {
				base.OnPaintBackground(pevent);
			}
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// DoneControl removes the static SchemaChanged subscription, which would otherwise
				// keep this pane reachable and reacting after disposal.
				DoneControl();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region UIPane class: internal methods & variables
		internal bool isKeySender;
		private LinearGradientBrush m_brush;
		private Rectangle m_rect;
		internal void ClearItems() {
			Controls.Clear();
			UpdateControl();
		}
		internal void AddItem(UIPaneItem item) {
			Controls.Add(item);
			UpdateControl();
		}
		internal void RemoveItem(UIPaneItem item) {
			Controls.Remove(item);
			UpdateControl();
		}
		internal void UpdateControl() {
			// Items is null after DoneControl, so this guard keeps late resize or schema calls
			// from touching the released collection.
			if (m_UpdateLocker.Unlocked && (Items != null)) {
				ResizeContainer();
				CreateBrush();
				Invalidate();
			}
		}
		#endregion
		#region UIPane class: private methods
		private void InitControl() {
			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.EnableNotifyMessage |
				ControlStyles.OptimizedDoubleBuffer,
				true);
			TabStop = false;
			m_items = new UIPaneItems();
			m_items.XPPane = this;
			m_items.ItemResize += new System.EventHandler(Items_ItemResize);
			tooltip = new ToolTip();
			// Subscribe event handler to global schema change event
			UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
			ApplySchema();
		}
		private void DoneControl() {
			// Free resources allocated by GDI+ objects
			if (m_brush != null) {
				m_brush.Dispose();
				m_brush = null;
			}
			// Release the item collection
			if (m_items != null) {
				m_items.XPPane = null;
				m_items.ItemResize -= new System.EventHandler(Items_ItemResize);
				m_items = null;
			}
			// Remove event handlers from the events
			UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
			BeforeSelectedIndexChanged = null;
			SelectedIndexChanged = null;
		}
		private void ApplySchema() {
			m_borderWidth = UISchema.Current.NavigationPaneBorderWidth;
			m_headerHeight = UISchema.Current.NavigationPaneItemHeaderHeight;
			UpdateControl();
		}
		/// <summary>
		/// Example: Height 300, border 5, header 20, three visible items with the middle one
		/// opened. The opened height is 300 - 2*(20+5) - 2*5 = 240. The items start at y = 5, 30
		/// and 275, and the last one ends at 295, leaving a 5-pixel bottom border.
		/// </summary>
		private void ResizeContainer() {
			int y = m_borderWidth;
			int k = 0;
			int cnt = GetVisibleItemsCount();
			foreach (UIPaneItem item in Items) {
				if (item.Visible) {
					if (item.Opened) {
						// Assumes every other visible item is closed; the result can go to zero or
						// below when the pane is shorter than the headers and borders.
						k = this.Height - ((cnt - 1) * (m_headerHeight + m_borderWidth)) - 2 * m_borderWidth;
					} else {
						k = m_headerHeight;
					}
					item.Location = new Point(m_borderWidth, y);
					item.Size = new Size(this.Width - 2 * m_borderWidth, k);
					item.UpdateControl();
					y += k + m_borderWidth;
				}
			}
			// Resize container bounds
			m_rect = new Rectangle(0, 0, this.Width, this.Height);
		}
		private void CreateBrush() {
			// Unallocate previous allocated brush, to avoid memory leaks
			if (m_brush != null) {
				m_brush.Dispose();
				m_brush = null;
			}
			// LinearGradientBrush cannot be built from an empty rectangle, so no brush is kept
			// until the control has a size.
			if ((m_rect.Width > 0) && (m_rect.Height > 0)) {
				// Both colors are the same, so the gradient fills as a solid background color.
				m_brush = new LinearGradientBrush(
					m_rect,
					UISchema.Current.BackgroundColor,
					UISchema.Current.BackgroundColor,
					LinearGradientMode.Horizontal
				);
			}
		}
		private int GetVisibleItemsCount() {
			int k = 0;
			foreach (UIPaneItem item in Items) {
				if (item.Visible) {
					k++;
				}
			}
			return k;
		}
		#endregion
		#region UIPane class: event handlers
		private void UISchema_SchemaChanged() {
			ApplySchema();
		}
		private void Items_ItemResize(object sender, System.EventArgs e) {
		}
		#endregion
		#region UIPane class: control specific fields, etc.
		private ToolTip tooltip;
		#endregion
		#region UIPane class: control specific methods
		private void InitializeComponent() {
			// 
			// UIPane
			// 
			this.Name = "UIPane";
		}
		#endregion
	}
	#endregion
}
