/*
 * Draws one collapsible item of a TzNavigationPane. The item has a header strip with a gradient
 * and a caption and, when opened, a pane below in which child controls are stacked top to bottom
 * at the pane's width. Sizes and colours come from UISchema and are applied again whenever its
 * SchemaChanged event fires. Any resize or change of open state recomputes the layout, the window
 * region and the brushes. Mouse and focus events change hover and selection through the owning
 * TzNavigationPane, whose AutoOpen and AutoClose settings decide whether selecting opens or closes
 * the item.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// Page object in the navigation bar. This classes handle drawing the
	/// navigation bar.
	/// All containing objects are automatlically resized to fit the current 
	/// width of the navigation pane.
	/// </summary>
	public class TzNavigationPaneItem : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// Owning pane. The Selected setter, OnEnter, OnMouseDown and Control_Click dereference it,
		/// so it must be set before the item is selected or receives input.
		/// </summary>
		private TzNavigationPane m_TzNavigationPane;
		public TzNavigationPane TzNavigationPane
		{
			get { return m_TzNavigationPane; }
			set { m_TzNavigationPane = value; }
		}

		private string m_caption = "";
		/// <summary>
		/// Write-only. It forwards to the localization string, whose LocalizeString handler writes
		/// the resulting text to Caption.
		/// </summary>
		public int CaptionID
		{
			set
			{
				m_Text.LocalizationID = value;
			}
		}
		public string Caption
		{
			get { return m_caption; }
			set 
			{ 
				m_caption = value;
				Invalidate();
			}
		}

		/// <summary>
		/// -1 means no position has been assigned. This class only stores the value.
		/// </summary>
		private int m_index = -1;
		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}

		/// <summary>
		/// These defaults are replaced by UISchema values during construction. m_minimumHeight is
		/// used only when the item has no child controls.
		/// </summary>
		private int m_headerHeight = 20;
		private int m_borderWidth = 5;
		private int m_minimumHeight = 50;
		private bool m_isOpened = true;
		public bool Opened
		{
			get { return m_isOpened; }
			set 
			{
				// Layout is recomputed only on a real change, which resizes the item to its open
				// or collapsed height.
				if (m_isOpened != value)
				{  
					m_isOpened = value;
					// refresh to contain pane 
					UpdateControl();
				}
			}
		}
		public int ControlWidth
		{
			// Example: Width 200 with a border of 5 gives 190, the same width ResizeControl gives
			// each child.
			get { return Width - 2 * m_borderWidth; }
		}
		public int MinimumHeight
		{
			get { return m_minimumHeight; }
			set { m_minimumHeight = value; }
		}

		private bool m_selected;
		public bool Selected
		{
			get { return m_selected; }
			set
			{
				if (m_selected != value)
				{
					m_selected = value;

					// selected item is always expanded
					// if the 'AutoOpen' mode on the TzNavigationPane
					// is enabled
					if (value)
					{
						if (TzNavigationPane.AutoOpen) 
							Opened = true; 
					}
					// deselected item is always collapsed
					// if the 'AutoClose' mode on the TzNavigationPane
					// is enabled
					else
					{
						if (TzNavigationPane.AutoClose) 
							Opened = false; 
					}
					
					// Only the header's look depends on selection, so only that area is repainted.
					Invalidate(m_rectHeader);
				}
			}
		}
		private bool m_captured;
		public bool Captured
		{
			get { return m_captured; }
			set { 
				if (m_captured != value)
				{
					m_captured = value;
					// only the header need to be invalidated
					Invalidate(m_rectHeader);
					if (m_captured)
						this.Cursor = System.Windows.Forms.Cursors.Hand;
					else
						this.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the TzNavigationPaneItem.
		/// </summary>
		public TzNavigationPaneItem() : base()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			// Runs after InitializeComponent so that components exists before the custom setup.
			InitControl();
		}

		#region Control functions

		/// <summary>
		/// Custom initialization.
		/// </summary>
		private void InitControl()
		{
			// All drawing happens in OnPaintBackground; double buffering avoids flicker.
			SetStyle(ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer, true);

			// The caption is drawn on one line, vertically centred, with an ellipsis when it is
			// too wide.
			m_formatCaption = new StringFormat();
			m_formatCaption.Alignment = StringAlignment.Near;
			m_formatCaption.LineAlignment = StringAlignment.Center;
			m_formatCaption.FormatFlags = StringFormatFlags.NoWrap;
			m_formatCaption.Trimming = StringTrimming.EllipsisCharacter;

			// This static event subscription is removed in DoneControl. Otherwise the static event
			// would keep this item reachable after disposal.
			UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
			// ApplySchema reads sizes and then calls UpdateControl, which builds the layout and
			// brushes only if the control already has a positive size.
			ApplySchema();

			// Caption is still an empty string at this point.
			m_Text = new TzLocalizationString(Caption);
			m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
			m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);

			UpdateControl();
		}

		/// <summary>
		/// Called from Dispose. It frees every GDI+ object and unhooks all event handlers set up in
		/// InitControl.
		/// </summary>
		private void DoneControl()
		{
			if (m_formatCaption != null)
			{
				m_formatCaption.Dispose();
				m_formatCaption = null;
			}
			if (m_Text != null)
			{
				m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
				m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
				m_Text.Dispose();
				m_Text = null;
			}

			UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
			if (m_brushHeader != null)
			{
				m_brushHeader.Dispose();
				m_brushHeader = null;
			}
			if (m_brushSelectedHeader != null)
			{
				m_brushSelectedHeader.Dispose();
				m_brushSelectedHeader = null;
			}
			if (m_brushCapturedHeader != null)
			{
				m_brushCapturedHeader.Dispose();
				m_brushCapturedHeader = null;
			}
			if (m_brushPane != null)
			{
				m_brushPane.Dispose();
				m_brushPane = null;
			}

			if (components != null) 
			{
				components.Dispose();
				components = null;
			}
		}

		private void UpdateControl()
		{
			// A gradient brush cannot be built over an empty header rectangle, so nothing is
			// rebuilt while the control has no size.
			if (Width > 0 && Height > 0)
			{
				// ResizeControl must run first, because CreateBrush sizes its gradients to the
				// m_rectHeader that ResizeControl sets.
				ResizeControl();
				CreateBrush();
				Invalidate();
			}
		}

		private void ApplySchema()
		{
			// Header height and border width are taken from the current schema, and the layout is
			// then rebuilt with them.
			m_borderWidth = UISchema.Current.NavigationPaneItemBorderWidth;
			m_headerHeight = UISchema.Current.NavigationPaneItemHeaderHeight;
			UpdateControl();
		}

		private void CreateBrush()
		{
			// Each old brush is disposed before being replaced, because this runs on every resize
			// and schema change.
			if (m_brushHeader != null)
				m_brushHeader.Dispose();

			// Each gradient runs left to right across the current header rectangle. The brushes
			// are therefore rebuilt whenever that rectangle changes.
			m_brushHeader = new LinearGradientBrush(m_rectHeader,
				UISchema.Current.NavigationPaneItemLostColorOne,	
				UISchema.Current.NavigationPaneItemLostColorTwo,
				LinearGradientMode.Horizontal); 

			if (m_brushCapturedHeader != null)
				m_brushCapturedHeader.Dispose();

			m_brushCapturedHeader = new LinearGradientBrush(m_rectHeader,
				UISchema.Current.NavigationPaneItemGotColorOne,	
				UISchema.Current.NavigationPaneItemGotColorTwo,
				LinearGradientMode.Horizontal); 

			if (m_brushSelectedHeader != null)
				m_brushSelectedHeader.Dispose();

			m_brushSelectedHeader = new LinearGradientBrush(m_rectHeader,
				UISchema.Current.NavigationPaneItemSelectedColorOne,	
				UISchema.Current.NavigationPaneItemSelectedColorTwo,
				LinearGradientMode.Horizontal); 

			// The pane colour is also used by ResizeControl as the back colour of child controls.
			m_colorPane = UISchema.Current.NavigationPaneItemBackColor; 
			if (m_brushPane != null)
				m_brushPane.Dispose();

			m_brushPane = new SolidBrush(m_colorPane);
		}

		private void ResizeControl()
		{
			SuspendLayout();
			m_rectHeader = new Rectangle(
				new Point(0, 0), 
				new Size(Width, m_headerHeight));
			// The caption area is inset 4 pixels on each side of the header.
			m_rectCaption = new Rectangle(
				new Point(4, 0), 
				new Size(Width - 8, m_headerHeight));

			// Worked example with header 20, border 5 and two children of height 30 and 40. The
			// children are placed at y=25 and y=55, and nTop ends at 95. The pane is then 95-20+5
			// = 80 high, starting at y=20, and the item becomes 100 high.
			if (Controls.Count > 0)
			{
				// controlsheight hidden if it is collapsed
				if (Opened) 
				{
					// adjust controls
					int nTop = m_headerHeight + m_borderWidth;
					int nWidth = Width - 2 * m_borderWidth;  
		 
					foreach(Control ctrl in Controls)
					{
						ctrl.BackColor = m_colorPane;
						ctrl.Visible = true;
						// Docking is cleared so that the Location and Width set here take effect.
						ctrl.Dock = DockStyle.None;
						ctrl.Location = new Point(m_borderWidth, nTop);
						ctrl.Width = nWidth;
						nTop += ctrl.Height;
					}
 
					// calculate pane rectangle
					int nHeight = nTop - m_headerHeight + m_borderWidth;
					m_rectPane = new Rectangle(new Point(0, m_headerHeight), new Size(Width, nHeight));
					// Setting Height can raise OnResize, which comes back here. The second pass
					// computes the same height, so the layout settles.
					Height = m_headerHeight + m_rectPane.Height;
				}
				// hide the containing controls
				else
				{
					foreach (Control ctrl in Controls)
						ctrl.Visible = false;

					// "reset" pane rectangle
					m_rectPane = new Rectangle();
					Height = m_headerHeight;
                }
			}
			// non containing controls
			else
			{
				if (Opened)
				{
					// With no children, an opened item still shows an empty pane of MinimumHeight.
					m_rectPane = new Rectangle(new Point(0, m_headerHeight), new Size(Width, MinimumHeight)); 
					Height = m_headerHeight + m_rectPane.Height;
				}
				else 
				{
					m_rectPane = new Rectangle();
					Height = m_headerHeight;
				}
			}
		   
			// The region depends on the final Width and Height, so it is built after Height is
			// set.
			CreateRegion();
			ResumeLayout(false);
		}

		/// <summary>
		/// Clips the control to a shape with rounded top corners (radius 2) and square bottom
		/// corners, following the current Width and Height.
		/// </summary>
		private void CreateRegion()
		{
			GraphicsPath path = new GraphicsPath();
			int ptX = 0;
			int ptY = 0;
			int paneWidth = Width - 1;
			int paneHeight = Height - 1;
			int radius = 2;

			path.AddArc(ptX, ptY, radius * 2, radius * 2, 180, 90);
			path.AddLine(ptX + radius, ptY, ptX + paneWidth - (radius * 2), ptY);
			path.AddArc(ptX + paneWidth - (radius * 2) - 1, ptY, radius * 2, radius * 2, 270, 90);
			path.AddLine(ptX + paneWidth, ptY + radius, ptX + paneWidth, ptY + paneHeight );
			path.AddLine(ptX + paneWidth, ptY + paneHeight, ptX, ptY + paneHeight);
			path.AddLine(ptX, ptY + paneHeight, ptX, ptY + radius);
			path.CloseFigure();

			this.Region = new Region(path);
		}

		#endregion

		#region Events

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);

			// Forward this event to the TzNavigationPane
			if (this.TzNavigationPane.isKeySender)
			{
				if (Selected == false)
				{
					this.TzNavigationPane.SelectedItem = this;
					this.TzNavigationPane.isKeySender = false;
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			UpdateControl();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			Captured = false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			// Hover state is set only while the pointer is over the header, not over the pane.
			if (m_rectHeader.Contains(pt))
				Captured = true;
			else
				Captured = false;
			base.OnMouseMove (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			if (e.Button == MouseButtons.Left && m_rectHeader.Contains(pt))
			{
				// A first click on the header selects the item. A click on an already selected
				// item opens or collapses it.
				if (Selected == false)
					TzNavigationPane.SelectedItem = this;
				else
				// toggle expand/collapce
					Opened = !Opened;
			} 
			base.OnMouseDown (e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded (e);
			// Clicks on a child select this item. The handler is removed again in
			// OnControlRemoved.
			e.Control.Click += new EventHandler(Control_Click);
			// Each added or removed child changes the stacked layout and the item's height.
			ResizeControl();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved (e);
			e.Control.Click -= new EventHandler(Control_Click);
			ResizeControl();
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// The whole item is drawn into an off-screen bitmap first and then copied once to the
			// screen.
			Bitmap bm = new Bitmap(Width, Height);
			Graphics gr = Graphics.FromImage(bm);

			// Header colour priority: selected first, then hovered, then normal.
			if (Selected)
				gr.FillRectangle(m_brushSelectedHeader, m_rectHeader);
			else if (Captured)
				gr.FillRectangle(m_brushCapturedHeader, m_rectHeader);
			else
				gr.FillRectangle(m_brushHeader, m_rectHeader);

			// fill the page pane
			if (!m_rectPane.IsEmpty)
				gr.FillRectangle(m_brushPane, m_rectPane);

			// fill the caption of item page
			gr.DrawString(m_caption, UISchema.Current.NavigationPaneItemFont, Brushes.Black,
				m_rectCaption, m_formatCaption);

			pevent.Graphics.DrawImageUnscaled(bm, 0, 0);

			gr.Dispose();
			bm.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DoneControl();

			base.Dispose(disposing);
		}

		private void UISchema_SchemaChanged()
		{
			ApplySchema();
		}

		private void Control_Click(object sender, EventArgs e)    
		{
			// Mouse clicks on children select the item only when the pane is not in a
			// keyboard-driven change.
			if (!this.TzNavigationPane.isKeySender)
			{
				if (Selected == false)
					this.TzNavigationPane.SelectedItem = this;
			}
		}

		private TzLocalizationString m_Text = null;

		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			Caption = args.Text;
		}
		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// Reports the caption area in screen coordinates to the localization string.
			args.Bounds = new Rectangle(PointToScreen(m_rectCaption.Location), m_rectCaption.Size);
		}

		#endregion

		#region member-vars

		/// <summary>
		/// All brushes are created in CreateBrush and disposed in DoneControl.
		/// </summary>
		private LinearGradientBrush m_brushHeader;
		private LinearGradientBrush m_brushSelectedHeader;
		private LinearGradientBrush m_brushCapturedHeader;
		private SolidBrush m_brushPane;
		private Color m_colorPane;

		/// <summary>
		/// These rectangles are set by ResizeControl and read by the painting, hit-testing and
		/// brush code.
		/// </summary>
		private Rectangle m_rectHeader;
		private Rectangle m_rectPane;
		private Rectangle m_rectCaption;

		private StringFormat m_formatCaption;

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
