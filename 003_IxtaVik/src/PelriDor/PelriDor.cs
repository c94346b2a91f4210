/*
 * Defines a navigation bar button, a name-searchable list of pane items, and a panel container
 * that shows one panel item at a time. The button keeps its own geometry, selection and focus
 * state, asks its parent bar to repaint only its own rectangle when something changes, paints
 * itself in large or small mode, and rebuilds a context menu from its visible items. Its
 * visibility also depends on the access manager, which it listens to while alive. The container
 * hides the previous item, docks and shows the new one, then recomputes BackEnabled and
 * NextEnabled from the new index. Next and Back ask the current item for the target index through
 * OnCloseFrom* and then call OnShowFrom* on whichever item ends up selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// A navigation button is not a control; it paints into its parent bar through Draw and
	/// Invalidate.
	/// </summary>
	[TzCustomConfigClass]
	[TypeConverter(typeof(UINavigationBarButtonConverter))]
	public class UINavigationBarButton : IDisposable, ITzAccessItem
	{
		private UINavigationBar m_Parent;
		/// <summary>
		/// Default size is 50 by 20; Rect, Size and Location are all built from these four fields.
		/// </summary>
		private int m_Top, m_Left, m_Width = 50, m_Height = 20;
		private UINavigationBarButtonState m_State;
		private Image m_ImageLarge, m_ImageSmall;
		private UINavigationActionBase m_Action;
		private bool m_Selected, m_Focused, m_Hidden, m_Visible = true;
		private string m_Name;
		private TzLocalizationString m_Text;
		private UINavigationBarButtons m_Items;
		private TzContextMenuStrip m_ContextMenu;
		private int m_OrderIndex = -1;
		private TzLicenseGroupType licenseGroupType;
		/// <summary>
		/// When both access fields equal NONE, Accessed is true without consulting the access
		/// manager.
		/// </summary>
		private TzGroupAccessArea groupAccessArea = TzGroupAccessArea.NONE;
		/// <summary>
		/// Once set, Draw paints nothing and Dispose(bool) does no further work.
		/// </summary>
		private bool disposed = false;

		public UINavigationBarButton() { InitControl(); }

		public UINavigationBarButton(string text, Image large, Image small, UINavigationActionBase action)
		{
			InitControl();
			Name = text;
			Text = text;
			this.m_ImageLarge = large;
			this.m_ImageSmall = small;
			this.m_Action = action;
		}

		public UINavigationBarButton(string text, Image large, Image small, UINavigationActionBase action, TzLicenseGroupType licenseGroupType, TzGroupAccessArea groupAccessArea)
		{
			this.licenseGroupType = licenseGroupType;
			this.groupAccessArea = groupAccessArea;
			InitControl();
			Name = text;
			Text = text;
			this.m_ImageLarge = large;
			this.m_ImageSmall = small;
			this.m_Action = action;
		}
		
		/// <summary>
		/// The finalizer passes false, so DoneControl never runs from it; it only marks the button
		/// disposed.
		/// </summary>
		~UINavigationBarButton() { Dispose(false); }

		/// <summary>
		/// Write-only; it forwards the ID to the localization string, which raises LocalizeString
		/// to refresh Text.
		/// </summary>
		public int TextID { set { m_Text.LocalizationID = value; } }
		public string Name { get { return m_Name; } set { m_Name = value; } }
		public UINavigationBar Parent { get { return m_Parent; } set { m_Parent = value; } }

		public bool Focused
		{
			get { return m_Focused; }
			// Repaints only on a real change; Selected follows the same rule.
			set { if (m_Focused != value) { m_Focused = value; Invalidate(); } }
		}

		public bool Selected
		{
			get { return m_Selected; }
			set { if (m_Selected != value) { m_Selected = value; Invalidate(); } }
		}

		public Rectangle Rect
		{
			get { return new Rectangle(m_Left, m_Top, m_Width, m_Height); }
		}

		public Size Size
		{
			get { return new Size(m_Width, m_Height); }
			// Unlike Focused, Size and Location invalidate on every assignment, even when the
			// value is unchanged.
			set { m_Width = value.Width; m_Height = value.Height; Invalidate(); }
		}

		public Point Location
		{
			get { return new Point(m_Left, m_Top); }
			set { m_Left = value.X; m_Top = value.Y; Invalidate(); }
		}

		public int Width { get { return m_Width; } set { m_Width = value; Invalidate();} }
		public int Height { get { return m_Height; } set { m_Height = value; Invalidate(); } }

		[TzConfigItem] 
		public UINavigationBarButtonState State
		{
			get { return m_State; }
			set { m_State = value; Invalidate(); }
		}

		public string Text
		{
			get { return m_Text.Text; }
			set { m_Text.Text = value; Invalidate(); }
		}

		public string Tooltip
		{
			get { return m_Text.ToolTipText; }
			set { m_Text.ToolTipText = value; }
		}

		public UINavigationActionBase Action
		{
			get
			{
				// Created lazily, so Action never returns null, even after DoneControl has cleared
				// it.
				if (m_Action == null) m_Action = new UINavigationActionBase();
				return m_Action;
			}
		}

		public Image ImageLarge
		{
			get { return m_ImageLarge; }
			set { m_ImageLarge = value; Invalidate(); }
		}

		public Image ImageSmall
		{
			get { return m_ImageSmall; }
			set { m_ImageSmall = value; Invalidate(); }
		}
		
		public bool AllowUpdate
		{
			// Invalidate relies on this, so a detached or zero-sized button requests no repaint.
			get { return (m_Parent != null && m_Parent.AllowUpdate && Height > 0 && Width > 0 && m_Parent.AllowUpdate); }
		}

		public bool Visible
		{
			// A button denied by the access manager reads as invisible even while m_Visible is
			// true; the setter compares against m_Visible, not this getter.
			get { return (m_Visible && Accessed); }
			set
			{
				if (m_Visible != value)
				{
					m_Visible = value;
					if (m_Parent != null)
					{
						// A selected button clears the parent's selection before the bar
						// refreshes, both when it is hidden and when it is shown.
						if (Selected) m_Parent.SelectedButton = null;
						m_Parent.RefreshControl();
					}
				}
			}
		}

		[TzConfigItem]
		public bool Hidden
		{
			get { return m_Hidden; }
			// No change check here; every assignment triggers a refresh of the parent bar.
			set { m_Hidden = value; if (m_Parent != null) m_Parent.RefreshControl(); }
		}

		public int OrderIndex { get { return m_OrderIndex; } set { m_OrderIndex = value; } }

		public UINavigationBarButtons Items { get { return m_Items; } }

		public void Invalidate()
		{
			// Only the button's own rectangle is invalidated, not the whole bar.
			if (AllowUpdate) m_Parent.Invalidate(new Rectangle(Location, Size));
		}

		public void Draw(Graphics g)
		{
			if (!disposed)
			{
				// Any state other than Large or Small draws nothing.
				switch (State)
				{
					case UINavigationBarButtonState.Large:
						DrawLargeButton(g);
						break;
					case UINavigationBarButtonState.Small:
						DrawSmallButton(g);
						break;
				}
			}
		}

		public void ShowMenu(Point p)
		{
			// The menu is rebuilt on every call, and invisible items are skipped; each entry's Tag
			// holds its pane item so menuItem_Click can recover it.
			m_ContextMenu.Items.Clear();

			foreach (UIPaneItem item in Items)
			{
				if (item.Visible)
				{
					TzMenuItem menuItem = new TzMenuItem(item.Caption, menuItem_Click);
					menuItem.Tag = item;
					m_ContextMenu.Items.Add(menuItem);
				}
			}

			m_ContextMenu.Show(p);
		}

		private void InitControl()
		{
			Name = "UINavigationBarButton";

			m_Items = new UINavigationBarButtons();
			m_ContextMenu = new TzContextMenuStrip();
			m_ContextMenu.Name = "ContextMenu";
			m_Text = new TzLocalizationString("Button");
			// These two subscriptions are undone in DoneControl; a new delegate with the same
			// target and method compares equal, so removal works.
			m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
			m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
			// The access subscription is made only if the manager instance exists when the button
			// is built.
			if (TzAccessManager.Instance != null)
			{
				TzAccessManager.Instance.AccessUpdated += new NullEventHandler(AccessManager_AccessUpdated);
			}
		}

		/// <summary>
		/// Runs only from Dispose(); it also disposes both images, so images passed to the
		/// constructor belong to the button from then on.
		/// </summary>
		private void DoneControl()
		{
			m_Action = null;
			if (m_ContextMenu != null) { m_ContextMenu.Dispose(); m_ContextMenu = null; }
			if (m_Text != null) 
			{
				m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
				m_Text.UpdateBoundsRequired  -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
				m_Text.Dispose(); 
				m_Text = null; 
			}
			if (TzAccessManager.Instance != null)
			{
				TzAccessManager.Instance.AccessUpdated -= new NullEventHandler(AccessManager_AccessUpdated);
			}
			if (m_ImageSmall != null) { m_ImageSmall.Dispose(); m_ImageSmall = null; }
			if (m_ImageLarge != null) { m_ImageLarge.Dispose(); m_ImageLarge = null; }
			
			m_Parent = null;
		}

		private void DrawSmallButton(Graphics g)
		{
			LinearGradientBrush brush;
		
			if (Selected)
			{
				brush = new LinearGradientBrush(Rect, UISchema.Current.NavigationButtonSelectedColorOne, UISchema.Current.NavigationButtonSelectedColorTwo, LinearGradientMode.Vertical); 
			}
			else if (Focused)
			{
				brush = new LinearGradientBrush(Rect, UISchema.Current.NavigationButtonGotColorOne, UISchema.Current.NavigationButtonGotColorTwo, LinearGradientMode.Vertical);
			}
			else
			{
				brush = new LinearGradientBrush(Rect, UISchema.Current.NavigationButtonLostColorOne, UISchema.Current.NavigationButtonLostColorTwo, LinearGradientMode.Vertical);
			}

			// The small-button fill starts one pixel lower and is one pixel shorter, so the top
			// row of Rect stays unpainted.
			g.FillRectangle(brush, m_Left, m_Top + 1, Width, Height - 1);

			// Centres the image; for example, left 0, width 50 and a 16-pixel image give x = 0 +
			// 25 - 8 = 17.
			int imageX = m_ImageSmall != null ? m_Left + Width / 2 - m_ImageSmall.Width / 2 : m_Left;			
			int imageY = m_ImageSmall != null ? m_Top + Height / 2 - m_ImageSmall.Height / 2 : m_Top;

			if (m_ImageSmall != null) g.DrawImage(m_ImageSmall, imageX, imageY);

			brush.Dispose();
		}

		private void DrawLargeButton(Graphics g)
		{
			int imageX = 0;
			int imageY = 0;
			LinearGradientBrush brush;

			if (Selected)
			{
				brush = new LinearGradientBrush(Rect, UISchema.Current.NavigationButtonSelectedColorOne, UISchema.Current.NavigationButtonSelectedColorTwo, LinearGradientMode.Vertical);
			}
			else if (Focused && !Selected)
			{
				brush = new LinearGradientBrush(Rect, UISchema.Current.NavigationButtonGotColorOne, UISchema.Current.NavigationButtonGotColorTwo, LinearGradientMode.Vertical);
			}
			else
			{
				brush = new LinearGradientBrush(Rect, UISchema.Current.NavigationButtonLostColorOne, UISchema.Current.NavigationButtonLostColorTwo, LinearGradientMode.Vertical);
			}

			SolidBrush textBrush = new SolidBrush(Color.Black);

			// Fill first, then draw a border line across the top edge over it.
			g.FillRectangle(brush, m_Left, m_Top, Width, Height);
			g.DrawLine(UISchema.Current.BorderColor.Pen, m_Left, m_Top, m_Left + Width - 1, m_Top);

			if (m_ImageLarge != null)
			{
				// Large images sit 4 pixels in from the left edge and are centred vertically.
				imageX = m_Left + 4;
				imageY = m_Top + Height / 2 - m_ImageLarge.Height / 2;
				g.DrawImage(m_ImageLarge, imageX, imageY);
			}

			// With left 0 and a 24-pixel-high image, imageX is 4, so the text starts at 0 + 8 + 24
			// = 32 and gets 50 - 32 = 18 pixels of width; without an image it starts 16 pixels in.
			int textRectX = m_ImageLarge != null ? m_Left + imageX * 2 + m_ImageLarge.Height : m_Left + 16;
			int textRectWidth = Width - textRectX;
			int textRectY = m_Top;
			int textRectHeight = Height;
			RectangleF textRectangle = new RectangleF(textRectX, textRectY, textRectWidth, textRectHeight);
			// Text is kept on one line, centred vertically, and cut with an ellipsis when it is
			// too wide.
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;
			format.FormatFlags = StringFormatFlags.NoWrap;
			format.Trimming = StringTrimming.EllipsisCharacter;
			g.DrawString(Text, UISchema.Current.NavigationButtonTextFont, textBrush, textRectangle, format);
			format.Dispose();

			textBrush.Dispose();
			brush.Dispose();
		}

		/// <summary>
		/// Repeated calls are no-ops because of the disposed guard; DoneControl runs only when
		/// disposing is true.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					DoneControl();
				}
			}

			disposed = true;
		}

		private void menuItem_Click(object sender, EventArgs args)
		{
			TzMenuItem menuItem = sender as TzMenuItem;
			UIPaneItem item = menuItem.Tag as UIPaneItem;
			
			// Selection goes to the bar's own parent: the button is set first, then the item
			// carried in the menu entry's Tag.
			m_Parent.Parent.SelectedButton = this;
			m_Parent.Parent.SelectedItem = item;
		}

		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// Assigning Text here also invalidates the button, so a new translation is repainted.
			Text = args.Text;
		}

		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// The bounds are reported in screen coordinates, computed through the parent; without
			// a parent they are left unchanged.
			if (Parent != null)
				args.Bounds = new Rectangle(Parent.PointToScreen(Location), Size);
		}

		private void AccessManager_AccessUpdated()
		{
			// Only buttons with an access restriction react to updates; unrestricted buttons keep
			// their own visibility.
			if (licenseGroupType != TzLicenseGroupType.NONE || groupAccessArea != TzGroupAccessArea.NONE)
				Visible = Accessed;
		}
					
		#region ITzAccessItem members
		#region IDisposable members

		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization is valid because Dispose(true) has already released
			// everything.
			System.GC.SuppressFinalize(this);
		}
		#endregion

		public Enum[] ItemEnums
		{
			get
			{
				// A new array is built on each call, holding the license group first and the
				// access area second.
				Enum[] enumTypes = new Enum[2];
				enumTypes[0] = licenseGroupType;
				enumTypes[1] = groupAccessArea;

				return enumTypes;
			}
		}

		public bool Accessed
		{
			get { return (licenseGroupType == TzLicenseGroupType.NONE && groupAccessArea == TzGroupAccessArea.NONE) || TzAccessManager.Accessed(this); }
		}

		#endregion
	}
	
	/// <summary>
	/// Name lookup is a linear scan that returns the first item whose Name matches exactly
	/// (case-sensitive), or null if none does.
	/// </summary>
	public class UINavigationBarButtons : List<UIPaneItem>
	{
		public UIPaneItem this[string name]
		{
			get { return FindItem(name); }
		}

		private UIPaneItem FindItem(string name)
		{
			foreach (UIPaneItem item in this)
			{
				if (item.Name == name) return item;
			}

			return null;
		}
	}

	//--- TzPanelContainer ---------------------------------------------------------------

	[ToolboxBitmap(typeof(TzPanelContainer))]
	[ToolboxItem(true)]
	[Designer(typeof(TzPanelContainerDesigner))]
	public class TzPanelContainer : UserControl
	{
		private Container components;
		private bool backEnabled, nextEnabled;
		private TzPanelItems items;
		private TzPanelItem selectedItem;

		public TzPanelContainer()
		{
			// Items must exist before InitializeComponent wires up Load, which activates item 0.
			items = new TzPanelItems(this);
			InitializeComponent();
		}

		private void Wizard_Load(object sender, EventArgs e)
		{
			// With an empty list, ActivateItem(0) only disables both Back and Next.
			ActivateItem(0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TzPanelContainer
			// 
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.Name = "TzPanelContainer";
			this.Size = new Size(444, 272);
			this.Load += new System.EventHandler(this.Wizard_Load);
			this.ResumeLayout(false);
		}
		#endregion

		[Category("Wizard"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TzPanelItems Items
		{
			get { return items; }
		}

		[Category("Wizard")]
		internal int ItemIndex
		{
			// Returns -1 while no item is selected.
			get { return items.IndexOf(selectedItem); }
			set
			{
				if (items.Count == 0)
				{
					ActivateItem(-1);
				}
				else 
				{
					// With three items, a value of 3 throws, while -1 disables Back and Next but
					// keeps the current item on screen.
					if (value < -1 || value >= items.Count)
						throw new ArgumentOutOfRangeException("ItemIndex", value, "The page index must be between 0 and " + Convert.ToString(items.Count - 1));
					else
						ActivateItem(value);
				}
			}
		}

		public TzPanelItem SelectedItem
		{
			get { return selectedItem; }
			// Assigning SelectedItem shows the page immediately through ActivateItem.
			set { ActivateItem(value); } 
		}

		protected internal void ActivateItem(int index)
		{
			// An out-of-range index leaves the current item in place and only clears both flags.
			if (index < 0 || index >= items.Count)
			{
				this.NextEnabled = false;
				this.BackEnabled = false;
				return;
			}

			TzPanelItem page = items[index];
			ActivateItem(page);
		}

		public void ActivateItem(TzPanelItem page)
		{
			if (selectedItem != null)
			{
				// The previous item is hidden before the new one is shown, so only one item is
				// visible at a time.
				selectedItem.Visible = false;
			}

			selectedItem = page;

			if (selectedItem != null)
			{
				selectedItem.Parent = this;

				if (!this.Contains(selectedItem))
				{
					// Added to Container only when it is not already among this control's
					// children.
					this.Container.Add(selectedItem);
				}

				selectedItem.Dock = DockStyle.Fill;
				selectedItem.Visible = true;
				selectedItem.BringToFront();
				selectedItem.FocusFirstTabIndex();  
			}

			// Back is enabled for any index above 0.
			if (ItemIndex > 0)
				this.BackEnabled = true;
			else
				this.BackEnabled = false;

			// With three items, index 2 gives 2 < 2, which is false, so Next is disabled; a null
			// selection gives -1, so Next stays enabled while any items exist.
			if (items.IndexOf(selectedItem) < items.Count - 1)
				this.NextEnabled = true;
			else
				this.NextEnabled = false;

			if (selectedItem != null)
				selectedItem.Invalidate();
			else
				this.Invalidate();
		}

		[Category("Wizard"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NextEnabled
		{
			get { return nextEnabled; }
			set { nextEnabled = value; }
		}

		[Category("Wizard"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BackEnabled
		{
			get { return backEnabled; }
			set { backEnabled = value; }
		}

		public void Next()
		{
			if (this.NextEnabled)
			{
				// The current item picks the target index; if it is out of range, the current item
				// stays selected and still receives OnShowFromNext.
				int newIndex = selectedItem.OnCloseFromNext(this);
				ActivateItem(newIndex);
				selectedItem.OnShowFromNext(this);
			}
		}

		public void NextTo(TzPanelItem page)
		{
			// NextTo ignores NextEnabled and skips OnCloseFromNext, going straight to the given
			// page.
			ActivateItem(page);
			selectedItem.OnShowFromNext(this);
		}

		public void Back()
		{
			if (this.BackEnabled)
			{
				// Mirrors Next: the current item chooses the target index, and the item that ends
				// up selected receives OnShowFromBack.
				int newIndex = selectedItem.OnCloseFromBack(this);
				ActivateItem(newIndex);
				selectedItem.OnShowFromBack(this);
			}
		}

		public void BackTo(TzPanelItem page)
		{
			// Like NextTo, BackTo bypasses BackEnabled and the current item's OnCloseFromBack.
			ActivateItem(page);
			selectedItem.OnShowFromBack(this);
		}
	}
}
