/*
 * A collapsible section of a UIPane: a header strip painted with one of three gradients, and below
 * it a scrolling inner panel that receives child controls. Clicking the header selects the section
 * through the pane or, if it is already selected, toggles it open or closed; keyboard entry or a
 * click on the panel can also select it. Resizes and UISchema changes recompute the header,
 * caption and panel rectangles and rebuild the brushes. The caption text comes from a
 * TzLocalizationString, and TzAccessManager updates decide visibility. InitControl subscribes to
 * the schema and access events, and DoneControl unsubscribes them once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
	public class UIPaneItem : UserControl, ITzAccessItem
	{
		#region Member Variables

		public event EventHandler SelectedChanged;
		private string					m_caption						=	"";
		private int						m_index							=	-1;
		private Container				components						=	null;
		private Panel					m_Panel							=	null;
		private ToolTip					tooltip							=	null;
		/// <summary>
		/// The owning pane; it must be set before InitControl because layout reads its
		/// HeaderHeight.
		/// </summary>
		private UIPane					m_XPPane						=	null;
		private LinearGradientBrush		m_brushHeader					=	null;
		private LinearGradientBrush		m_brushSelectedHeader			=	null;
		private LinearGradientBrush		m_brushCapturedHeader			=	null;
		private	SolidBrush				m_brushPane						=	null;
		/// <summary>
		/// The header area in client coordinates. The gradient brushes are sized to it, so they are
		/// rebuilt after every change of it.
		/// </summary>
		private Rectangle				m_rectHeader					=	new Rectangle();
		private Rectangle				m_rectCaption					=	new Rectangle();
		private StringFormat			m_formatCaption					=	null;
		private	TzLocalizationString	m_Text							=	null;
		private	bool					m_opened						=	true;
		private bool					m_selected						=	false;
		private bool					m_captured						=	false;
		/// <summary>
		/// The inset of the inner panel from the edges, replaced from UISchema in ApplySchema.
		/// </summary>
		private int						m_borderWidth					=	5;
		/// <summary>
		/// Keeps DoneControl from running its teardown twice.
		/// </summary>
		private bool					disposed						=	false;

		/// <summary>
		/// The license and access types from the constructor, in that order, exposed through
		/// ItemEnums.
		/// </summary>
		private Enum[] m_enums = null;

		#endregion

		#region Properties 

		public UIPane XPPane
		{
			get
			{
				return m_XPPane;
			}
		}
		/// <summary>
		/// Write-only; hands the id to the localization string, which reports the text back through
		/// Text_LocalizeString into Caption.
		/// </summary>
		public int CaptionID
		{
			set
			{
				m_Text.LocalizationID		=	value;
			}
		}
		public string Caption
		{
			get
			{
				return m_caption;
			}
			set
			{
				m_caption					=	value;

				Invalidate();
			}
		}
		public int Index
		{
			get
			{
				return m_index;
			}
			set
			{
				m_index						=	value;
			}
		}
		public bool Opened
		{
			get
			{
				return m_opened;
			}
			set
			{
				// Opening or closing only shows or hides the panel and asks the pane to lay out
				// again; selection is left unchanged.
				if(m_opened != value)
				{
					m_opened				=	value;
					
					Invalidate(m_rectHeader);

					m_Panel.Visible			=	value;

					XPPane.UpdateControl();
				}
			}
		}

		public int ControlWidth
		{
			get
			{
				// The width inside both borders: for example, 200 wide with border 5 gives 190.
				return Width - 2 * m_borderWidth;
			}
		}
		public bool Selected
		{
			get
			{
				return m_selected;
			}
			set
			{
				if(m_selected != value)
				{
					// Selecting also opens and deselecting also closes, so Opened follows each
					// change of Selected. The pane lays out again before SelectedChanged is
					// raised.
					m_selected				=	value;

					m_opened				=	value;
					
					Invalidate(m_rectHeader);

					m_Panel.Visible			=	value;

					XPPane.UpdateControl();

					if(SelectedChanged != null)
					{
						SelectedChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		public bool Captured
		{
			get
			{
				return m_captured;
			}
			set
			{
				// Captured means the mouse is over the header; it selects the hover gradient and a
				// hand cursor.
				if(m_captured != value)
				{
					m_captured				=	value;

					Invalidate(m_rectHeader);

					if(m_captured)
					{
						Cursor				=	Cursors.Hand;
					}
					else
					{
						Cursor				=	Cursors.Default;
					}
				}
			}
		}
		/// <summary>
		/// Hides the base Controls, so children added through this property go into the inner
		/// panel. InitControl uses base.Controls for the panel itself.
		/// </summary>
		public System.Windows.Forms.Control.ControlCollection Controls
		{
			get
			{
				return m_Panel.Controls; 
			}
		}

		#endregion

		/// <summary>
		/// When set, AccessUpdated keeps the item hidden unless TzTypesSettings.isDebugMode is on.
		/// </summary>
		public bool debugOnly = false;

		#region Constructor

		public UIPaneItem(UIPane pane, Enum licenseType, Enum accessType)
		{
			m_enums = new Enum[] { licenseType, accessType };
			InitializeComponent();

			// The pane is stored before InitControl because ApplySchema lays out the header from
			// XPPane.HeaderHeight.
			m_XPPane						=	pane;

			InitControl();
		}

		#endregion

		#region Override

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);

			// Focus that arrives from the keyboard, signalled by the pane's isKeySender flag,
			// selects the item and clears the flag. Mouse clicks go through Control_Click instead.
			if(m_XPPane.isKeySender && !Selected)
			{
				m_XPPane.SelectedItem	=	this;
				m_XPPane.isKeySender	=	false;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			UpdateControl();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			SetTooltip(m_Text.ToolTipText);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			Captured				=	false;

			DelTooltip();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			
			if(m_rectHeader.Contains(point))
			{
				Captured			=	true;
			}
			else
			{
				Captured			=	false;
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			Point point				=	new Point(e.X, e.Y);

			if(e.Button == MouseButtons.Left && m_rectHeader.Contains(point))
			{
				// BeginUpdate and EndUpdate bracket the selection or open-state change made by a
				// header click.
				XPPane.BeginUpdate();

				if(!Selected)
				{
					XPPane.SelectedItem		=	this;
				}
				else
				{
					Opened					=	!Opened;
				}

				XPPane.EndUpdate();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);

			// Only controls added directly to this control raise this event, such as the inner
			// panel, so a click on the panel selects the item.
			e.Control.Click			+=	new EventHandler(Control_Click);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);

			e.Control.Click			-=	new EventHandler(Control_Click);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// The background is composed in an off-screen bitmap and copied in a single draw. The
			// header brush is chosen in priority order: selected, then hover, then normal.
			Bitmap bmp				=	new Bitmap(Width, Height);
			Graphics g				=	Graphics.FromImage(bmp);

			g.FillRectangle(m_brushPane, ClientRectangle);

			if(Selected)
			{
				g.FillRectangle(m_brushSelectedHeader, m_rectHeader);
			}
			else if(Captured)
			{
				g.FillRectangle(m_brushCapturedHeader, m_rectHeader);
			}
			else
			{
				g.FillRectangle(m_brushHeader, m_rectHeader);
			}

			g.DrawString(m_caption, UISchema.Current.NavigationPaneItemFont, Brushes.Black, m_rectCaption, m_formatCaption);

			using(Pen pen = new Pen(UISchema.Current.NavigationPaneBackColorOne))
			{
				g.DrawRectangle(pen, m_rectHeader);
			}

			pevent.Graphics.DrawImageUnscaled(bmp, 0, 0);

			g.Dispose();
			bmp.Dispose();
		}

		#endregion

		#region Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				DoneControl();

				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void	InitControl()
		{
			SetStyle(	ControlStyles.UserPaint | 
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer, true);

			TabStop	 = false;

			tooltip					= new ToolTip();

			// The panel must exist before ApplySchema runs, because CreateBrush sets the panel's
			// back color.
			m_Panel					= new Panel();
			m_Panel.AutoScroll		= true;
			m_Panel.Name			= "m_Panel";
			m_Panel.BackColor		= Color.Transparent;
			base.Controls.Add(m_Panel);

			m_formatCaption					=	new StringFormat();
			m_formatCaption.Alignment		=	StringAlignment.Near;
			m_formatCaption.LineAlignment	=	StringAlignment.Center;
			m_formatCaption.FormatFlags		=	StringFormatFlags.NoWrap;
			m_formatCaption.Trimming		=	StringTrimming.EllipsisCharacter;

			// A static event: the subscription keeps this item reachable until DoneControl removes
			// it.
			UISchema.SchemaChanged			+=	new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

			ApplySchema();

			// Created from the control's Text as it is at this point; later captions arrive
			// through Text_LocalizeString.
			m_Text					=	new TzLocalizationString(Text);
			m_Text.LocalizeString	+=	new TzLocalizeStringEventHandler(Text_LocalizeString);
			m_Text.UpdateBoundsRequired	+=	new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);

			if(TzAccessManager.Instance != null)
			{
				TzAccessManager.Instance.AccessUpdated	+=	new NullEventHandler(AccessUpdated);
			}
		}

		private void	DoneControl()
		{
			if(disposed)
			{
				return;
			}

			UISchema.SchemaChanged		-=	new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

			if(TzAccessManager.Instance != null)
			{
				TzAccessManager.Instance.AccessUpdated	-=	new NullEventHandler(AccessUpdated);
			}

			if(m_Text != null)
			{
				m_Text.LocalizeString		-=	new TzLocalizeStringEventHandler(Text_LocalizeString);
				m_Text.UpdateBoundsRequired -=	new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);

				m_Text.Dispose();
				m_Text = null;
			}

			if(tooltip != null)
			{
				tooltip.Dispose();
				tooltip					=	null;
			}

			if(m_Panel != null)
			{
				this.m_Panel.Dispose();
				this.m_Panel			=	null;
			}

			if(m_brushHeader != null)
			{
				m_brushHeader.Dispose();
				m_brushHeader			=	null;
			}

			if(m_brushSelectedHeader != null)
			{
				m_brushSelectedHeader.Dispose();
				m_brushSelectedHeader	=	null;
			}

			if(m_brushCapturedHeader != null)
			{
				m_brushCapturedHeader.Dispose();
				m_brushCapturedHeader	=	null;
			}

			if(m_formatCaption != null)
			{
				m_formatCaption.Dispose();
				m_formatCaption		=	null;
			}

			disposed				=	true;
		}

		private void ApplySchema()
		{
			m_borderWidth				=	UISchema.Current.NavigationPaneItemBorderWidth;
			
			UpdateControl();
		}

		private void CreateBrush()
		{
			if(m_brushHeader != null)
			{
				m_brushHeader.Dispose();
			}
			
			m_brushHeader				=	new LinearGradientBrush( 
				m_rectHeader, 
				UISchema.Current.NavigationPaneItemLostColorOne, 
				UISchema.Current.NavigationPaneItemLostColorTwo, 
				LinearGradientMode.Vertical );
			
			if(m_brushCapturedHeader != null)
			{
				m_brushCapturedHeader.Dispose();
			}
			
			m_brushCapturedHeader		=	new LinearGradientBrush( 
				m_rectHeader, 
				UISchema.Current.NavigationPaneItemGotColorOne, 
				UISchema.Current.NavigationPaneItemGotColorTwo, 
				LinearGradientMode.Vertical );
			
			if(m_brushSelectedHeader != null)
			{
				m_brushSelectedHeader.Dispose();
			}
			
			m_brushSelectedHeader		=	new LinearGradientBrush( 
				m_rectHeader, 
				UISchema.Current.NavigationPaneItemSelectedColorOne, 
				UISchema.Current.NavigationPaneItemSelectedColorTwo, 
				LinearGradientMode.Vertical );
			
			m_Panel.BackColor			=	UISchema.Current.NavigationPaneItemBackColor;

			if(m_brushPane != null)
			{
				m_brushPane.Dispose();
			}

			m_brushPane					=	new SolidBrush(UISchema.Current.NavigationPaneItemBackColor);
		}

		private void ResizeControl()
		{
			SuspendLayout();
			m_Panel.SuspendLayout();

			// For Width 200, Height 300, HeaderHeight 24 and border 5, the header is (0,0,199,23),
			// the caption (4,0,192,24), and the panel sits at (6,30) with a size of 188 by 266.
			m_rectHeader				=	new Rectangle(new Point(0, 0), new Size(Width - 1, XPPane.HeaderHeight - 1));
			m_rectCaption				=	new Rectangle(new Point(4, 0), new Size(Width - 8, XPPane.HeaderHeight));
			
			m_Panel.Bounds				=	new Rectangle(
				new Point(m_borderWidth + 1, XPPane.HeaderHeight + m_borderWidth + 1), 
				new Size(Width - 2 * m_borderWidth - 2, Height - XPPane.HeaderHeight - 2 * m_borderWidth));

			ResumeLayout(true);
			m_Panel.ResumeLayout(true);
		}

		public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
		}

		public void DelTooltip()
		{	
			tooltip.RemoveAll();	
		}

		internal void UpdateControl()
		{
			// A zero-size control skips layout and brush creation, since the gradient brushes need
			// a non-empty header rectangle.
			if(Width <= 0 || Height <= 0)
			{
				return;
			}

			// Layout runs before CreateBrush so the brushes match the new header rectangle.
			ResizeControl();

			CreateBrush();

			Invalidate();
		}

		#endregion

		#region Events

		private void UISchema_SchemaChanged()
		{
			ApplySchema();
		}

		private void AccessUpdated()
		{
			bool visible			=	Accessed;

			// Items flagged debugOnly are hidden outside debug mode, whatever the access check
			// returned.
			if ( this.debugOnly && !IxtaVik.TzTypesSettings.isDebugMode )
				visible				=	false;

			this.Visible			=	visible;

			if(XPPane != null)
			{
				// Hiding the selected item clears the pane's selection; in every other case, the
				// pane just lays out again.
				if(this.Visible == false && Selected == true)
				{
					XPPane.SelectedItem		=	null;
				}
				else
				{
					XPPane.UpdateControl();
				}
			}
		}

		private void Control_Click(object sender, EventArgs e)
		{
			// Selection by click is skipped while a keyboard-driven selection is pending, which
			// OnEnter handles instead.
			if(!m_XPPane.isKeySender && !Selected)
			{
				m_XPPane.SelectedItem	=	this;
			}
		}

		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			Caption					=	args.Text;
		}

		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// Reports the caption area in screen coordinates to the localization string.
			args.Bounds				=	new Rectangle(
				PointToScreen(m_rectCaption.Location), m_rectCaption.Size);
		}

		#endregion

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

        #region ITzAccessItem interface

		public Enum[] ItemEnums
        {
            get
            {
				return m_enums;
			}
		}

		public bool	Accessed
		{
			get
			{
				// Evaluated by the access manager on each read, not cached.
				return TzAccessManager.Accessed(this);
			}
		}

        #endregion
    }
}
