/*
 * Supplies two overlay windows used while dragging grid columns. Both derive from a form whose
 * window styles are replaced, so it has no caption or border and no parent handle. TzFormColumn
 * covers the primary screen but clips itself to ColumnRectangle and paints a column bitmap there,
 * moving as SetCoordDrag supplies new positions. TzFormArrows clips itself to two arrow shapes
 * marking a drop position. It accepts a column drop only over the vertical span of its grid, then
 * hands the drop to that grid and disposes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	// Class for Form without focus
	internal class TzGridFormNoFocus : Form
	{
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 271);
			this.Name = "TzGridFormNoFocus";
		}

		public TzGridFormNoFocus()
		{
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// The class, style and extended style values are assigned rather than combined,
				// which replaces everything the base form would set, including its caption and
				// border.
				cp.ClassStyle = 0x8;//    CS_DBLCLKS              0x8
				cp.Style = 0x40000000 | 0x10000000 | 0x04000000 | 0x02000000;// WS_CHILD | WS_VISIBLE | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
				cp.ExStyle = 0x00000008 | 0x00000080;//WS_EX_TOPMOST | WS_EX_TOOLWINDOW;
				cp.Parent = IntPtr.Zero;
				return cp;
			}
		}
	}

	// Class for ColumnForm
	internal class TzFormColumn : TzGridFormNoFocus
	{
		/// <summary>
		/// This bitmap is owned by the form, and Dispose releases it. It is stretched into
		/// ColumnRectangle on each background paint.
		/// </summary>
		public System.Drawing.Bitmap		btm_column;
		public Size ColRectSize
		{
			get
			{
				return ColumnRectangle.Size;
			}
			set
			{
				// Only the stored size changes here. The window region is rebuilt by
				// CreateControls, which runs from SetCoordDrag when the location changes, so a new
				// size shows only after the next move.
				if (ColumnRectangle.Size != value)
				{
					ColumnRectangle.Size = value;
				}
			}
		} 
		/// <summary>
		/// This is the area, in this screen-sized window's coordinates, where the column image
		/// appears; everything outside it is clipped away by the region.
		/// </summary>
		public System.Drawing.Rectangle		ColumnRectangle = Rectangle.Empty;

		private System.Drawing.Drawing2D.GraphicsPath path;

		#region Constructor . Creator
		public TzFormColumn() 
		{
			// The form spans the whole primary screen, so the column rectangle can be placed
			// anywhere by coordinates alone while the region does the clipping.
			Size = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
		}
		#endregion

		public void SetCoordDrag(System.Drawing.Point p)
		{
			// The region rebuild and the repaint are skipped when the position is unchanged, which
			// avoids a repaint for each drag event at the same point.
			if (ColumnRectangle.Location != p)
			{
				ColumnRectangle.Location = p;
				CreateControls();
			}
		}
    
		/// <summary>
		/// Refreshes the control region
		/// </summary>
		private void CreateControls()
		{
			if (path != null)
			{
				path.Dispose();
			}
			path = new System.Drawing.Drawing2D.GraphicsPath();
			
			path.AddRectangle(ColumnRectangle);            
            
			System.Drawing.Region columnsRegion = new Region(path);
			
			this.Region = columnsRegion;
			this.Refresh();
		}

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
		{
			System.Drawing.Graphics g = pevent.Graphics;
			// Columns
			if (btm_column != null)
			{
				// The base background is never painted, so only the bitmap shows inside the
				// region.
				g.DrawImage(btm_column, ColumnRectangle);
			}
		}
		
		#region Destructor
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (btm_column != null)
				{
					btm_column.Dispose();
				}
				if (path != null)
				{
					path.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}

	// Class for ArrowsForm
	internal class TzFormArrows : TzGridFormNoFocus
	{
		private Graphics				ArrowsGraphics;
		private System.Drawing.Drawing2D.GraphicsPath path;
		public System.Drawing.Point	ArrowsLocation
		{
			get
			{
				return ArrowsRectangle.Location;
			}
			set
			{
				if (ArrowsRectangle.Location != value)
				{
					ArrowsRectangle.Location = value;
				}
			}
		}
		public System.Drawing.Rectangle ArrowsRectangle = Rectangle.Empty;

		Size ArrowsDefSize = new Size(10, 44);

		SolidBrush brush = new SolidBrush(Color.LimeGreen);

		TzGrid m_grid;

		#region Constructor . Creator
		public TzFormArrows(TzGrid grid) 
		{
			// The grid supplies the screen bounds checked in OnDragOver and receives the drop.
			m_grid = grid;
			Size = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
			// The overlay is a drop target in its own right; OnDragOver decides which drags it
			// takes.
			AllowDrop = true;
		}

		private void MakeDefRect()
		{
			ArrowsRectangle.Size = ArrowsDefSize;
			CreateControls();
		}
		
		new public void Show()
		{
			// The region is emptied before showing, so nothing is visible until SetCoordArrows
			// gives a location.
			MakeEmptyRect();
			base.Show();
		}

		private void MakeEmptyRect()
		{
			ArrowsRectangle.Size = Size.Empty;
			CreateControls();
		}

		public void SetCoordArrows(System.Drawing.Point p)
		{
			// The empty-size test makes the first call after Show rebuild the shape even when the
			// location equals the previous one.
			if (ArrowsRectangle.Location != p || ArrowsRectangle.Size == Size.Empty)
			{
				ArrowsRectangle.Location = p;
				MakeDefRect();
			}
		}

		/// <summary>
		/// Refreshes the control region
		/// </summary>
		private void CreateControls()
		{
			if (path != null)
			{
				path.Dispose();
			}

			path = new System.Drawing.Drawing2D.GraphicsPath();
			Point connectorLocation = ArrowsLocation;
			int connectorWidth = ArrowsRectangle.Width;
			int connectorHeight = ArrowsRectangle.Height;
			
			// Four polygons form the marker: a bar and a down-pointing triangle at the top, and a
			// bar and an up-pointing triangle at the bottom. At the default 10 by 44 size, width/3
			// is 3, height/6 is 7 and height/3 is 14. The top bar therefore spans x+3 to x+7 and y
			// to y+7, and the triangle below it runs from y+7 down to its tip at (x+5, y+14).
			path.AddPolygon(new Point[]{new Point(connectorLocation.X + connectorWidth/3, connectorLocation.Y + connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth/3, connectorLocation.Y),
										   new Point(connectorLocation.X + connectorWidth - connectorWidth/3, connectorLocation.Y), 
										   new Point(connectorLocation.X + connectorWidth - connectorWidth/3, connectorLocation.Y + connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth/3, connectorLocation.Y + connectorHeight/6)}); 
			path.AddPolygon(new Point[]{new Point(connectorLocation.X + connectorWidth/2, connectorLocation.Y + connectorHeight/3),
										   new Point(connectorLocation.X, connectorLocation.Y + connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth, connectorLocation.Y + connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth/2, connectorLocation.Y + connectorHeight/3)}); 
			path.AddPolygon(new Point[]{new Point(connectorLocation.X + connectorWidth/3, connectorLocation.Y + connectorHeight - connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth/3, connectorLocation.Y + connectorHeight),
										   new Point(connectorLocation.X + connectorWidth - connectorWidth/3, connectorLocation.Y + connectorHeight),
										   new Point(connectorLocation.X + connectorWidth - connectorWidth/3, connectorLocation.Y + connectorHeight - connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth/3, connectorLocation.Y + connectorHeight - connectorHeight/6)}); 
			// The lower triangle is shifted one pixel left and up; at 10 by 44 its tip lands at
			// (x+4, y+29) and its base at y+37.
			path.AddPolygon(new Point[]{new Point(connectorLocation.X + connectorWidth/2 - 1, connectorLocation.Y + connectorHeight - connectorHeight/3 - 1),
										   new Point(connectorLocation.X  - 1, connectorLocation.Y + connectorHeight - connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth, connectorLocation.Y + connectorHeight - connectorHeight/6),
										   new Point(connectorLocation.X + connectorWidth/2 - 1, connectorLocation.Y + connectorHeight - connectorHeight/3 - 1)}); 

			// Only the four shapes stay visible: OnPaintBackground fills the whole rectangle
			// green, and this region clips it.
			Region connectorRegion = new Region(path);
			
			this.Region = connectorRegion;
			Refresh();
	
		}

		protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
		{
			Rectangle rectGrid = Rectangle.Empty;
			// Drag event coordinates are screen coordinates, so the grid's bounds are converted to
			// screen space before comparing.
			rectGrid.Location = m_grid.PointToScreen(Point.Empty);
			rectGrid.Size = m_grid.Size;
			// A drag is accepted only when it carries field data belonging to this same grid and
			// the cursor's Y lies strictly between the grid's top and bottom. The X position is
			// not checked.
			if (drgevent.Data.GetDataPresent(typeof(TzFieldInfo))
				&& (drgevent.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo).Grid == m_grid)
			{
				if (drgevent.Y > rectGrid.Top && drgevent.Y < rectGrid.Bottom)
				{
					drgevent.Effect = DragDropEffects.Move;
				}
				else
				{
					drgevent.Effect = DragDropEffects.None;
				}
			}
			else
			{
				drgevent.Effect = DragDropEffects.None;
			}
		}

		protected override void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent)
		{
			if (drgevent.Data.GetDataPresent(typeof(TzFieldInfo)))
			{
				// The grid performs the move, then this overlay disposes itself, so it cannot be
				// shown again after a drop.
				m_grid.MakeDragDrop(drgevent);
				this.Dispose();
			}
			else
			{
				base.OnDragDrop(drgevent);
			}
		}
		#endregion

		#region Destructor
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (path != null)
				{
					path.Dispose();
				}
				if (ArrowsGraphics != null)
				{
					ArrowsGraphics.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ClassStyle = 0x8;//    CS_DBLCLKS              0x8
				cp.Style = 0x40000000 | 0x10000000 | 0x04000000 | 0x02000000;// WS_CHILD | WS_VISIBLE | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
				// Same styles as the base form, except that topmost is not set.
				cp.ExStyle = 0x00000080;//WS_EX_TOOLWINDOW;
				cp.Parent = IntPtr.Zero;
				return cp;
			}
		}

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
		{
			System.Drawing.Graphics g = pevent.Graphics;
			ArrowsGraphics = g;
			// The full rectangle is filled; the region set in CreateControls limits the visible
			// pixels to the arrows.
			g.FillRectangle(brush, ArrowsRectangle);

		}

	}
}
