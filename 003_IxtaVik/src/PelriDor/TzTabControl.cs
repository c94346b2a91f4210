/*
 * Draws its own tabs and page frame with gradient colors from UISchema.Current instead of the
 * default tab look. OnPaintBackground fills the whole area, calls DrawTabPage for each tab, then
 * outlines the page area. Each tab's gradient depends on whether it is selected, under the cursor,
 * or neither. Mouse movement over a tab triggers a repaint so the hover color follows the pointer.
 * Ctrl+Tab or Ctrl+PageDown and Ctrl+Shift+Tab or Ctrl+PageUp go through SelectTab, which cycles
 * the pages with wrap-around.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PelriDor
{
	public class TzTabControl : TabControl
	{
		/// <summary>
		/// Inside this class, this EventArgs and the EventHandler below hide the System types of
		/// the same name; Cancel starts false and selectedIndex starts at -1.
		/// </summary>
		public class EventArgs : System.EventArgs
		{
			public bool Cancel;
			public int selectedIndex = -1;
		}
		public delegate void EventHandler(object sender, TzTabControl.EventArgs args);

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip tooltip;

		public TzTabControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitControl();
		}

		private void InitControl()
		{
			this.tooltip = new ToolTip();

			// With UserPaint and AllPaintingInWmPaint all drawing goes through the overrides here;
			// double buffering keeps the frequent repaints from mouse movement free of flicker.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);

			// The tab height set here also fixes yTop, the top of the page frame, in
			// OnPaintBackground.
			ItemSize = new Size(20,20);
		}

		/// <summary>
		/// Hit test that returns the first page whose tab rectangle contains the client point, or
		/// null when the point is over no tab.
		/// </summary>
		private TabPage FindPage(Point point)
		{
			foreach (TabPage page in TabPages)
			{
				Rectangle rt = GetTabRect(page);
				if (rt.Contains(point))
					return page;
			}
			return null;
		}

		private Rectangle GetTabRect(TabPage page)
		{
			int idx = TabPages.IndexOf(page);
			return GetTabRect(idx);
		}

		private void DrawTabPage(Graphics g, TabPage page, StringFormat strFormat, bool selected)
		{
			Rectangle rt = GetTabRect(TabPages.IndexOf(page));
			Rectangle rtFill;
			Brush brush;

			if (selected)
			{
				// The selected tab is enlarged one pixel up and two down (Top-1, Height+3), so it
				// covers the frame line and looks joined to its page; its outline leaves the
				// bottom open.
				rtFill = new Rectangle(new Point(rt.Left, rt.Top-1), new Size(rt.Width, rt.Height+3));
				brush = new LinearGradientBrush(rtFill, UISchema.Current.NavigationButtonSelectedColorOne,
					UISchema.Current.NavigationButtonSelectedColorTwo, LinearGradientMode.Vertical);
				g.FillRectangle(brush, rtFill);
				g.DrawLines(Pens.DarkGray, new Point[]
					{
						new Point(rtFill.Left, rtFill.Bottom),
						new Point(rtFill.Left, rtFill.Top),
						new Point(rtFill.Right, rtFill.Top),
						new Point(rtFill.Right, rtFill.Bottom) 
					});
				if (Focused)
				{
					// The focus rectangle is inset one pixel inside the selected tab's outline.
					Rectangle rtFocus = new Rectangle(rtFill.Left+1, rtFill.Top+1,
						rtFill.Width-1, rtFill.Height-2);
					ControlPaint.DrawFocusRectangle(g, rtFocus);
				}
			}
			else
			{
				// Unselected tabs are inset one pixel left, right and top, and get a closed
				// five-point outline.
				rtFill = new Rectangle(new Point(rt.Left+1, rt.Top+1),
					new Size(rt.Width-2, rt.Height));
				// Hover is decided from the cursor position at paint time, so the color only
				// changes when OnMouseMove causes a repaint.
				if (rtFill.Contains(PointToClient(Control.MousePosition)))
					brush = new LinearGradientBrush(rtFill, UISchema.Current.NavigationButtonGotColorOne,
						UISchema.Current.NavigationButtonGotColorTwo, LinearGradientMode.Vertical);
				else
					brush = new LinearGradientBrush(rtFill, UISchema.Current.NavigationButtonLostColorOne,
						UISchema.Current.NavigationButtonLostColorTwo, LinearGradientMode.Vertical);
				g.FillRectangle(brush, rtFill);
				g.DrawLines(Pens.DarkGray, new Point[]
						{ 
							new Point(rtFill.Left, rtFill.Bottom),
							new Point(rtFill.Left, rtFill.Top),
							new Point(rtFill.Right, rtFill.Top),
							new Point(rtFill.Right, rtFill.Bottom),
							new Point(rtFill.Left, rtFill.Bottom)
						});
			}
			g.DrawString(page.Text, Font, SystemBrushes.ControlText, rtFill, strFormat);
			if (brush != null) brush.Dispose();
		}

		public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
		}

		public void DelTooltip()
		{
			tooltip.RemoveAll();
		}

		public void SelectTab(bool forward)
		{
			int cnt = TabPages.Count;
			if (cnt > 0)
			{
				// Wraps in both directions: with 3 pages, index 2 forward gives 0 and index 0
				// backward gives 2; if no page is selected, IndexOf gives -1, so forward gives 0
				// and backward gives 2.
				int index = TabPages.IndexOf(SelectedTab);
				if (forward)
				{
					if (index < (cnt-1))
						index++;
					else
						index = 0;
				}
				else
				{
					if (index > 0)
						index--;
					else
						index = cnt-1;
				}
				SelectedTab = TabPages[index];
				// Focus then moves on from the new page in tab order, looking into nested controls
				// and wrapping.
				SelectNextControl(SelectedTab, true, true, true, true);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			SolidBrush fillBrush = new SolidBrush(UISchema.Current.BackgroundColor);
			g.FillRectangle(fillBrush, 0, 0, Width, Height);
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment = StringAlignment.Center;

			int xLeft, yTop;
			bool selected;
			Rectangle rt;

			xLeft = 1;
			// With 20-pixel tabs, the frame's top line sits at y = 23.
			yTop = ItemSize.Height+3;
			foreach (TabPage page in TabPages)
			{
				selected = page == SelectedTab;

				rt = GetTabRect(TabPages.IndexOf(page));
				DrawTabPage(g, page, strFormat, selected);
				// Tab widths are added up so the frame's top line starts after the last tab; tabs
				// 60 and 80 wide give 1 + 140 + 1 = 142.
				xLeft += rt.Width;
			}
			xLeft += 1;

			// Frame runs from the end of the tabs to the right edge, down, across the bottom and
			// up the left side, leaving no line under the tabs.
			g.DrawLines(Pens.DarkGray, new Point[]
				{ 
					new Point(xLeft, yTop),
					new Point(Width-2, yTop),
					new Point(Width-2, Height-1),
					new Point(1, Height-1),
					new Point(1, yTop)
				});
			strFormat.Dispose();
			fillBrush.Dispose();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			Point pt = new Point(e.X, e.Y);
			TabPage page = FindPage(pt);
			// Only movement over a tab repaints, which refreshes the hover gradient.
			if (page != null)
				this.Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			Point pt = new Point(e.X, e.Y);
			if (e.Button == MouseButtons.Right)
			{
				FindPage(pt);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			switch(keyData) 
			{
				// These keys are caught before the base class, always handled here and reported as
				// processed.
				case Keys.Control | Keys.Tab: case Keys.Control | Keys.PageDown:
					SelectTab(true);
					return true;
				case Keys.Control | Keys.Shift | Keys.Tab: case Keys.Control | Keys.PageUp:
					SelectTab(false);
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
