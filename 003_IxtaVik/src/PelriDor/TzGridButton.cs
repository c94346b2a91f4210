/*
 * Draws a flat button whose fill and border colors follow a four-state machine (Normal, Hover,
 * Pushed, Disabled), and can also paint itself into a grid cell through IControlsInfo. OnMouseDown
 * captures the mouse and enters Pushed. OnMouseEnter and OnMouseLeave track whether the pointer is
 * inside. OnMouseUp releases capture, picks Hover or Normal from that flag and raises the class's
 * own Click event. Every state change invalidates, and OnPaint then draws the face from the
 * current state's color set, captioned with the Value object when set, otherwise with Text, which
 * a localization string can overwrite.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.Data; 
using System.Windows.Forms; 
using IxtaVik; 
namespace PelriDor
{
	/// <summary>
	/// Summary description for TzGridButton. 
	/// </summary>
	public class TzGridButton: Control, IControlsInfo
	{
		//=========================================================== 
		// Members

		public event EventHandler Click;

		/// <summary>
		/// Localization source for the caption. InitControl builds it from the initial Text, and it
		/// pushes translated text back into Text through locCaption_LocalizeString; LocalizationID
		/// only forwards to it.
		/// </summary>
		private TzLocalizationString locCaption;
		public int LocalizationID
		{
			get {
				return this.locCaption.LocalizationID;
			}
			set {
				this.locCaption.LocalizationID = value;
			}
		}
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Selects which color set OnPaint uses; the mouse overrides leave the state untouched
		/// while it is Disabled.
		/// </summary>
		private enum ButtonState
		{
			Normal, Hover, Pushed, Disabled
		}
		// -----------------------------------------------------------
		// Colors
		private System.Drawing.Color m_normalBorderLineColor = System.Drawing.Color.FromArgb( 100, 120, 156 );
		private System.Drawing.Color m_normalBorderPointColor = System.Drawing.Color.FromArgb( 230, 238, 252 );
		private System.Drawing.Color m_normalFillColor = System.Drawing.Color.FromArgb( 179, 209, 252 );
		private System.Drawing.Color m_hoverBorderLineColor = System.Drawing.Color.FromArgb( 156, 178, 229 );
		private System.Drawing.Color m_hoverBorderPointColor = System.Drawing.Color.FromArgb( 207, 219, 236 );
		private System.Drawing.Color m_hoverFillColor = System.Drawing.Color.FromArgb( 198, 235, 255 );
		private System.Drawing.Color m_pushedBorderLineColor = System.Drawing.Color.FromArgb( 185, 203, 243 );
		private System.Drawing.Color m_pushedBorderPointColor = System.Drawing.Color.FromArgb( 217, 227, 246 );
		private System.Drawing.Color m_pushedFillColor = System.Drawing.Color.FromArgb( 124, 164, 240 );
		private System.Drawing.Color m_disabledBorderLineColor = System.Drawing.Color.FromArgb( 232, 232, 223 );
		private System.Drawing.Color m_disabledBorderPointColor = System.Drawing.Color.FromArgb( 243, 243, 238 );
		private System.Drawing.Color m_disabledFillColor = System.Drawing.Color.FromArgb( 237, 237, 230 );
		private System.Drawing.Color m_disabledArrowColor = System.Drawing.Color.FromArgb( 201, 201, 194 );
		private System.Drawing.Color m_arrowColor = System.Drawing.Color.FromArgb( 77, 97, 133 );

		// State
		private ButtonState m_buttonState;
		/// <summary>
		/// True between OnMouseEnter and OnMouseLeave; OnMouseUp reads it to decide whether a
		/// released button returns to Hover or Normal.
		/// </summary>
		private bool m_bMouseInside;
		//=========================================================== 
		// Constructor

		public TzGridButton() : base()
		{
			InitControl();
		}
		//=========================================================== 
		// Operations

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only when called from Dispose(), not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// The rectangle is one pixel smaller than the client area because DrawRectangle covers
			// Width + 1 pixels: for an 80 x 20 control rc is 79 x 19, so the border lands on
			// pixels 0..79 and 0..19.
			Rectangle rc =new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

			Graphics g = pe.Graphics;
			
			// A non-null Value overrides Text as the caption, so a button used as a cell editor
			// shows the cell's value.
			string text = value == null ? this.Text : value.ToString();
			
			switch( m_buttonState )
			{
				case ButtonState.Hover:
					DrawButtonFace(g, rc, 
						m_hoverFillColor, 
						m_hoverBorderLineColor, 
						m_hoverBorderPointColor, 
						m_arrowColor,
						text);
					break;

				case ButtonState.Normal:
					DrawButtonFace(g, rc,
						m_normalFillColor, 
						m_normalBorderLineColor, 
						m_normalBorderPointColor, 
						m_arrowColor,
						text);
					break;

				case ButtonState.Pushed:
					DrawButtonFace(g, rc,
						m_pushedFillColor, 
						m_pushedBorderLineColor, 
						m_pushedBorderPointColor, 
						m_arrowColor,
						text);
					break;

				case ButtonState.Disabled:
					DrawButtonFace(g, rc,
						m_disabledFillColor, 
						m_disabledBorderLineColor, 
						m_disabledBorderPointColor, 
						m_disabledArrowColor,
						text);
					break;
			}
			
			base.OnPaint(pe);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button starts a press; capturing the mouse makes OnMouseUp arrive here
			// even when the button is released outside the control.
			if (e.Button == MouseButtons.Left && m_buttonState != ButtonState.Disabled)
			{
				Capture = true;
				m_buttonState = ButtonState.Pushed;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Capture is set by a left press in OnMouseDown, so a release without such a press
			// neither changes state nor raises Click.
			if (Capture && m_buttonState != ButtonState.Disabled)
			{
				Capture = false;
				m_buttonState = m_bMouseInside ? ButtonState.Hover : ButtonState.Normal;
				Invalidate();
			    // Click is raised after the state is reset, whether or not the pointer is still
			    // inside.
			    if (Click != null)
					Click(this, e);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if (m_buttonState != ButtonState.Disabled)
			{
				m_bMouseInside = true;
				// A press in progress stays Pushed when the pointer re-enters; otherwise the
				// button lights up as Hover.
				m_buttonState = m_buttonState == 
					ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Hover;
				Invalidate();
			}
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (m_buttonState != ButtonState.Disabled)
			{
				m_bMouseInside = false;
				// Leaving during a press keeps the Pushed face until the mouse is released;
				// otherwise the face returns to Normal.
				m_buttonState = m_buttonState == 
					ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Normal;
				Invalidate();
			}
			base.OnMouseLeave(e);
		}
		
		protected override void OnTextChanged( EventArgs e )
		{
			base.OnTextChanged( e );
			// Repaints so that a changed caption, including one set by localization, shows at
			// once.
			Invalidate();
		}

		private void InitControl() 
		{
			// Turns off Control's own click raising, which leaves the Click event declared above
			// to OnMouseUp.
			SetStyle(ControlStyles.StandardClick, false);
			locCaption = new TzLocalizationString(this.Text);
			locCaption.LocalizeString += new TzLocalizeStringEventHandler(locCaption_LocalizeString);
			locCaption.UpdateBoundsRequired += new TzLocalizeStringEventHandler( locCaption_UpdateBoundsRequired );
		}
		private void DoneControl()
		{
			if (locCaption != null)
			{
				locCaption.LocalizeString -= new TzLocalizeStringEventHandler(locCaption_LocalizeString);
				locCaption.UpdateBoundsRequired -= new TzLocalizeStringEventHandler( locCaption_UpdateBoundsRequired );
				locCaption.Dispose();
				locCaption = null;
			}
		}
		/// <summary>
		/// Paints one face: the fill, a one-pixel border, small marks at the four corners in the
		/// point color, and the text inset by 2 pixels. It depends only on its arguments and Font,
		/// so the control and grid cells get the same face.
		/// </summary>
		private void DrawButtonFace(Graphics g, Rectangle rc, Color fillColor, Color borderLineColor, Color borderPointColor, Color arrowColor, string text)
		{
			using( SolidBrush fillBrush = new SolidBrush( fillColor ) )
			{
				using( Pen lineBorderPen = new Pen( borderLineColor ) )
				{
					using( Pen pointBorderPen = new Pen( borderPointColor ) )
					{
						using( Pen arrowInterior = new Pen( arrowColor, 2 ) )
						{
							g.FillRectangle( fillBrush, rc );
							g.DrawRectangle( lineBorderPen, rc );
							// Each corner gets a 1 x 1 rectangle in the point color, drawn over
							// the border line.
							g.DrawRectangle( pointBorderPen, -1, -1, 1, 1 );
							g.DrawRectangle( pointBorderPen, 0, rc.Bottom, 1, 1 );
							g.DrawRectangle( pointBorderPen, rc.Right, 0, 1, 1 );
							g.DrawRectangle( pointBorderPen, rc.Right, rc.Bottom, 1, 1 );

							// For rc 79 x 19 the text box is (2, 2, 75, 15).
							g.DrawString(text, Font, SystemBrushes.ControlText, 
								new Rectangle(rc.Left + 2, rc.Top + 2, rc.Width - 4, rc.Height - 4));
						}
					}
				}
			}
		}

		public void RePaint()
		{
			Invalidate();
		}

		private void locCaption_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
		}

		private void locCaption_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// Reports the control's bounds in screen coordinates: the client origin converted by
			// PointToScreen, with the control's full size.
			Rectangle boudns = new Rectangle(this.PointToScreen(Point.Empty), this.Size);
			args.Bounds = boudns;
		}
		#region IControlsInfo Members

		public bool IsBindingGrid
		{
			get
			{
				return false;
			}

			set
			{
			}
		}

		public bool EmulateMouseClick
		{
			get
			{
				return true;
			}
		}

		public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
		{
			return false;
		}

		#endregion

		#region IControlsInfo Members


		public event EventHandler ValueChanged;

		public TzFilterControl FilterControl
		{
			get { return null; }
		}

		public bool GenerateValueChangedOnLeaving
		{
			get { return false; }
		}

		/// <summary>
		/// This object is shown as the caption by OnPaint and read back by the grid.
		/// </summary>
		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
		private object value;
		public bool IsDefaultDrawing
		{
			get { return false; }
		}

		public object DefaultValue
		{
			get
			{
				return null;
			}
			set
			{ ; }
		}

		/// <summary>
		/// Every value is accepted and returned unchanged.
		/// </summary>
		public object IsCorrectValue(object value)
		{
			return value;
		}

		/// <summary>
		/// Always empty, whatever the value.
		/// </summary>
		public string TextValue(object value)
		{
			return string.Empty;
		}

		public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
		{
			// Grid cells always use the Normal colors, captioned with the cell's value, or with
			// Text when the value is null.
			string s = value == null ? this.Text : value.ToString();
			DrawButtonFace(g, DisplayRectangle,
				m_normalFillColor,
				m_normalBorderLineColor,
				m_normalBorderPointColor,
				m_arrowColor,
				s);
		}

		public void Filtering(TzGrid grid, TzColumn column)
		{
		}

		public void ImportFromTable(DataTable dt)
		{
		}

		#endregion
	}
}
