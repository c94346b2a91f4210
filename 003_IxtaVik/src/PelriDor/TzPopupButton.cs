/*
 * A button in front of a context menu: with no items it is disabled, with one item a click runs
 * that item directly, and with two or more a click drops the menu down under the button. The
 * menu's add and remove events keep Enabled in step with the item count. DefaultPadding and
 * OnPaint reserve room and draw a small arrow when there are several items.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor
{
	/// <summary>
	/// Summary description for TzPopupButton.
	/// </summary>
	public class TzPopupButton : TzButton
	{
		public delegate void ItemClickedEventHandler(ToolStripItem item);
		/// <summary>
		/// Raised with the clicked item after the menu has been closed.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		/// <summary>
		/// The button starts disabled. Adding any item enables it, and removing the last item
		/// disables it again.
		/// </summary>
		// Made before the base constructor runs: Mono's Control constructor already reads
		// DefaultPadding, which reads Items.
		private TzContextMenuStrip menu = new TzContextMenuStrip();
		/// <summary>
		/// Exposes the menu's own collection, so adding here fires menu_ItemAdded and enables the
		/// button.
		/// </summary>
		public System.Windows.Forms.ToolStripItemCollection Items 
		{
			get { return this.menu.Items;}
		}

		public TzPopupButton()
		{
			this.menu.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(menu_ItemAdded);
			this.menu.ItemRemoved += new System.Windows.Forms.ToolStripItemEventHandler(menu_ItemRemoved);
			this.menu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(menu_ItemClicked);
			this.Enabled = false;
		}

		private void menu_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			this.menu.Close(ToolStripDropDownCloseReason.ItemClicked);
			if(ItemClicked != null) 
				ItemClicked(e.ClickedItem);
		}

		private void menu_ItemRemoved(object sender, System.Windows.Forms.ToolStripItemEventArgs e)
		{
			// Only removing the last item disables the button.
			if(this.menu.Items.Count == 0)
				this.Enabled = false;
		}

		private void menu_ItemAdded(object sender, System.Windows.Forms.ToolStripItemEventArgs e)
		{
			this.Enabled = true;
		}

		protected override void OnClick(System.EventArgs ea)
		{
			base.OnClick(ea);

			if(this.Items.Count > 1)
			{
				// The point (1, Height-1) is relative to the button, so the menu opens just under
				// its bottom edge.
				this.menu.Show(this, new Point(1, this.Height-1));
				return;
			}
			else if(this.Items.Count == 1)
			{
				this.Items[0].PerformClick();
				// Mono's PerformClick raises only the item's Click, not the strip's ItemClicked.
				if(Type.GetType("Mono.Runtime") != null)
					menu_ItemClicked(this.menu, new ToolStripItemClickedEventArgs(this.Items[0]));
			}
		}

		private System.Windows.Forms.Padding padding = new System.Windows.Forms.Padding();
		protected override System.Windows.Forms.Padding DefaultPadding 
		{
			get
			{
				// Computed on each read: a right padding of 5 with several items leaves room for
				// the arrow drawn in OnPaint.
				if(this.Items.Count > 1)
					padding.Right = 5;
				else
					padding.Right = 0;
				return this.padding;
			}
		}
		private System.Drawing.Brush brush = System.Drawing.Brushes.Black;

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint (pevent);
			if(this.Items.Count > 1 && this.Width > 10)
			{
				// For example, a button 80 by 24 gives (68, 11), (73, 11) and (70, 14), a small
				// downward triangle near the right edge.
				Point[] corners = new Point[] 
					{ 
						new Point(this.Width-12, this.Height/2-1), 
						new Point(this.Width-7, this.Height/2-1), 
						new Point(this.Width-10, this.Height/2+2) };
				pevent.Graphics.FillPolygon(this.brush, corners);
			}
		}
	}
}
