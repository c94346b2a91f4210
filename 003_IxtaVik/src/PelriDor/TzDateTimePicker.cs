/*
 * A date-only picker control made of three pieces: an editable day/month/year field
 * (DateTimePickerCore), a painted arrow button, and a separate top-level form that holds a
 * MonthCalendar. Typing, arrow keys and the calendar all feed the core's Date property, and the
 * outer control re-raises the core's ValueChanged event. While the user is still editing, the core
 * raises TempValueChanged for each valid combination of the fields. The outer control keeps the
 * MinValue/MaxValue range and copies it into the core, which uses it to limit arrow-key stepping.
 * When focus leaves by Tab or otherwise, the outer control asks the user to confirm a date outside
 * the range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// Outer control. It lays out and paints the border around the core and the button, and it
	/// keeps the range limits and runs the range check on leave. The date itself is stored in the
	/// nested core control.
	/// </summary>
	public class TzDateTimePicker : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;

		public event EventHandler ValueChanged;
		public event EventHandler TempValueChanged;

		public TzDateTimePicker()
		{
			// OnPaint draws the border from ClientRectangle, so every resize must repaint the
			// whole control.
			this.SetStyle(ControlStyles.ResizeRedraw, true);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The core must be created before the calendar form, because the TzTopLevelCalendar
			// constructor reads picker.dateTimePickerCore.
			dateTimePickerCore = new DateTimePickerCore();
			buttonCalendar = new TzDropDownButton();
			topLevelCalendar = new TzTopLevelCalendar(this);

			// 
			// dateTimePickerCore
			// 
			dateTimePickerCore.Location = new System.Drawing.Point(2, 2);
			dateTimePickerCore.Name = "dateTimePickerCore";
			dateTimePickerCore.TabIndex = 1;
			dateTimePickerCore.Text = "dateTimePickerCore";
			// Alt+Down in the core raises DropDown. It is routed to the same handler as the button
			// click, so both open the calendar.
			dateTimePickerCore.DropDown +=new EventHandler(buttonCalendar_Click);
			dateTimePickerCore.ValueChanged+=new EventHandler(dateTimePickerCore_ValueChanged);
			dateTimePickerCore.TempValueChanged+=new EventHandler(dateTimePickerCore_TempValueChanged);

			// 
			// buttonCalendar
			// 
			buttonCalendar.Location = new System.Drawing.Point(245, 4);
			buttonCalendar.Name = "buttonCalendar";
			buttonCalendar.TabIndex = 3;
			buttonCalendar.TabStop = false;
			buttonCalendar.Direction = TzDropDownButton.ArrowDirection.Bottom;
			buttonCalendar.Click+=new EventHandler(buttonCalendar_Click);

			this.Controls.Add(this.dateTimePickerCore);
			this.Controls.Add(this.buttonCalendar);

			// Owner is taken from whatever form contains this control at the moment of
			// construction.
			topLevelCalendar.Owner = this.FindForm();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Child names are derived from the outer name. For example, "start" gives
		/// "start_dateTimePickerCore" and "start_buttonCalendar".
		/// </summary>
		public string Name
		{
			get {return base.Name;}
			set
			{
				base.Name = value;
				dateTimePickerCore.Name = value + "_dateTimePickerCore";
				buttonCalendar.Name = value + "_buttonCalendar";
				topLevelCalendar.Name = value + "_topLevelCalendar";
			}
		}

		/// <summary>
		/// Returns the system clock on each read. It has no link to the picker's Value.
		/// </summary>
		public DateTime CurrentDateTime
		{
			get
			{
				return DateTime.Now;
			}
		}

		public DateTime Value
		{
			get
			{
				return dateTimePickerCore.Date;
			}

			set
			{
				DateTime val = value;

				// While the core's afterLeave flag is set, during its leave or Tab parse,
				// assignments skip clamping and go through unchanged. Otherwise the value is
				// pulled into range. For example, with MaxValue set to 31 December, any later date
				// becomes 31 December.
				if( !dateTimePickerCore.afterLeave )
				{
					if( val > m_maxDateTime )
						val = m_maxDateTime;
					else if( val < m_minDateTime )
						val = m_minDateTime;
				}

				SetDate( val );
			}
		}

		/// <summary>
		/// The core's Date setter raises ValueChanged only when the date differs, and it re-syncs
		/// the editable fields. Invalidate repaints the outer border.
		/// </summary>
		private void SetDate( DateTime date )
		{
			dateTimePickerCore.Date = date;
			this.Invalidate();
		}

		/// <summary>
		/// The last valid date built from the fields being typed. It can differ from Value until
		/// the edit is committed by Enter, Tab, leave or the calendar.
		/// </summary>
		public DateTime TempDate
		{
			get
			{
				return dateTimePickerCore.tempDate;
			}
		}

		public DateTime MinValue
		{
			get
			{
				return m_minDateTime;
			}
			set
			{
				// A new minimum is ignored if it equals the current one or lies above MaxValue. A
				// value below the WinForms DateTimePicker lower limit is not stored, but the
				// current Value is still checked against the existing minimum. If Value is below
				// it, Value is raised through SetDate, which raises ValueChanged.
				if( ( m_minDateTime != value ) && ( value <= MaxValue ) )
				{
					if( value >= DateTimePicker.MinDateTime )
					{
						m_minDateTime = value;
						dateTimePickerCore.MinValue = value;
					}
					if( Value < m_minDateTime )
						SetDate( m_minDateTime );
				}
			}
		}

		public DateTime MaxValue
		{
			get
			{
				return m_maxDateTime;
			}
			set
			{
				// Mirrors MinValue. A maximum below MinValue is ignored, a maximum above the
				// WinForms upper limit is not stored, and the current Value is lowered when it
				// exceeds the stored maximum.
				if( ( m_maxDateTime != value ) && ( value >= MinValue ) )
				{
					if( value <= DateTimePicker.MaxDateTime )
					{
						m_maxDateTime = value;
						dateTimePickerCore.MaxValue = value;
					}
					if( Value > m_maxDateTime )
						SetDate( m_maxDateTime );
				}
			}
		}

		/// <summary>
		/// Returns true to let focus move on. The dialog appears only when the parent form is
		/// visible, the form is not disposing, and the core date lies outside [MinValue.Date,
		/// MaxValue.Date]. Choosing OK returns false, and the callers then keep focus or swallow
		/// the Tab. Cancel returns true.
		/// </summary>
		private bool checkForDateInPeriod()
		{
			Form parentForm = this.FindForm();
			// Skips the dialog while the form is hidden or being disposed.
			if( parentForm != null && parentForm.Visible && !parentForm.Disposing )
			{
				if( dateTimePickerCore.Date > MaxValue.Date || dateTimePickerCore.Date < MinValue.Date ) 
				{
					if( MessageBox.Show( 
						IxtaVik.TzLocalization.CreateText(520041, "Date is byond Fiscal Year"),
						IxtaVik.TzLocalization.CreateText(520040,"Warning"),
						MessageBoxButtons.OKCancel,  
						MessageBoxIcon.Warning ) == DialogResult.OK )
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Read-only disables the drop-down button and digit entry in the core. OnPaint also
		/// switches the border to the read-only pen.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return m_bReadOnly;
			}
			set
			{
				m_bReadOnly = value;
				buttonCalendar.Enabled = !value;
				dateTimePickerCore.ReadOnly = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// If the Tab path already ran the check, it is not repeated here. When the check fails,
		/// focus is pulled back and base.OnLeave is skipped, so the Leave event is not raised.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			if( !checkedFromTabKey && !checkForDateInPeriod() ) 
			{
				this.Focus();
				return;
			}
			if(checkedFromTabKey)
				checkedFromTabKey = false;

			// Clears the selection highlight so the field paints without a selected part while
			// unfocused.
			this.dateTimePickerCore.SelectedPart = DateTimePickerCore.TzSelectedPart.None;
			this.OnLostFocus(null);
			base.OnLeave (e);
		}

		/// <summary>
		/// Set by ProcessCmdKey when a Tab passed the range check, and consumed by the next
		/// OnLeave.
		/// </summary>
		bool checkedFromTabKey = false;

		/// <summary>
		/// Only a plain Tab matches: with Shift held, keyData also carries the Shift flag. The
		/// core's ProcessCmdKey hands keys up through base to this override after it has parsed the
		/// typed text, so the check sees the committed date. Returning true swallows the Tab and
		/// focus stays.
		/// </summary>
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			if( keyData == Keys.Tab )
			{
				if( !checkForDateInPeriod() )
				{
					return true;
				}
				checkedFromTabKey = true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// Entering the control always starts editing at the day part and gives the core keyboard
		/// focus.
		/// </summary>
		protected override void OnEnter( EventArgs e )
		{
			this.dateTimePickerCore.SelectedPart = DateTimePickerCore.TzSelectedPart.Day;
			this.dateTimePickerCore.Focus();
			base.OnEnter (e);
		}

		/// <summary>
		/// Worked example: a 100x20 client area with a 1-pixel border gives rc = (1,1,98,18). With
		/// a scroll bar width of 17, the core becomes 80x18 at (1,1). The button is placed at
		/// (83,2) with size 15x16.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			Rectangle rc = ClientRectangle;
			rc.Inflate( new Size(-m_borderSize.Width, -m_borderSize.Height) );

			int l_coreWidth =  rc.Width - (SystemInformation.VerticalScrollBarWidth + 1);
			dateTimePickerCore.Location = rc.Location;
			dateTimePickerCore.Size = new Size( l_coreWidth, rc.Height );

			Size buttonSize = new Size( SystemInformation.VerticalScrollBarWidth - 2, rc.Height - 2 );
			buttonCalendar.Location = new Point( rc.Location.X + l_coreWidth + 2, m_borderSize.Height + 1 );
			buttonCalendar.Size = buttonSize;

			base.OnResize (e);
		}

		/// <summary>
		/// The border inset applied on each side in OnResize. OnPaint also uses its width to
		/// position the separator line.
		/// </summary>
		Size			m_borderSize		= new Size(1, 1);
		/// <summary>
		/// Border pens for the editable state and the read-only state. OnPaint picks one according
		/// to m_bReadOnly.
		/// </summary>
		Pen				m_borderPen			= new Pen( Color.FromArgb(127, 157, 185), 1);
		Pen				m_borderPenReadOnly	= new Pen( Color.FromArgb(201, 199, 186), 1);

		private bool m_bReadOnly;

		private DateTimePickerCore dateTimePickerCore;
		private TzDropDownButton buttonCalendar;
		private TzTopLevelCalendar topLevelCalendar;

		/// <summary>
		/// The range defaults to the full DateTime span, so nothing is clamped until MinValue or
		/// MaxValue is set.
		/// </summary>
		DateTime m_minDateTime = DateTime.MinValue;
		DateTime m_maxDateTime = DateTime.MaxValue;

		/// <summary>
		/// The outer rectangle uses Width-1 and Height-1 because DrawRectangle covers one pixel
		/// more than its size. The vertical line at core width plus border width falls in the gap
		/// between the core and the button. With the example from OnResize, it falls at x=81.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint (e);
			Pen borderPen = m_borderPen;
			if( m_bReadOnly )
				borderPen = m_borderPenReadOnly;
			e.Graphics.DrawRectangle( borderPen,
				0, 
				0,  
				this.ClientRectangle.Width - 1,  
				this.ClientRectangle.Height - 1);

			e.Graphics.DrawLine( borderPen, 
				dateTimePickerCore.Width + m_borderSize.Width, 
				0, 
				dateTimePickerCore.Width + m_borderSize.Width, 
				this.ClientRectangle.Height - 1 );
		}

		/// <summary>
		/// Self-painted arrow button with a four-state machine: Normal, Hover, Pushed and Disabled.
		/// Mouse events and Enabled drive the state. It raises its own Click event on mouse-up
		/// after a captured press.
		/// </summary>
		public class TzDropDownButton : System.Windows.Forms.Control
		{
			public enum ArrowDirection
			{
				Left,		// <
				Right,		// >
				Top,		// ^
				Bottom		// v
			}
			ArrowDirection	m_direction = ArrowDirection.Top;

			Color m_normalBorderLineColor	= Color.FromArgb( 100, 120, 156 );
			Color m_normalBorderPointColor	= Color.FromArgb( 230, 238, 252 );
			Color m_normalFillColor			= Color.FromArgb( 179, 209, 252 );

			Color m_hoverBorderLineColor	= Color.FromArgb( 156, 178, 229 );
			Color m_hoverBorderPointColor	= Color.FromArgb( 207, 219, 236 );
			Color m_hoverFillColor			= Color.FromArgb( 198, 235, 255 );

			Color m_pushedBorderLineColor	= Color.FromArgb( 185, 203, 243 );
			Color m_pushedBorderPointColor	= Color.FromArgb( 217, 227, 246 );
			Color m_pushedFillColor			= Color.FromArgb( 124, 164, 240 );

			Color m_disabledBorderLineColor	= Color.FromArgb( 232, 232, 223 );
			Color m_disabledBorderPointColor	= Color.FromArgb( 243, 243, 238 );
			Color m_disabledFillColor			= Color.FromArgb( 237, 237, 230 );
			Color m_disabledArrowColor			= Color.FromArgb( 201, 201, 194 );

			Color m_arrowColor				= Color.FromArgb( 77, 97, 133 );

			enum ButtonState
			{
				Normal,
				Hover,
				Pushed,
				Disabled
			}
			/// <summary>
			/// Starts as Normal, the first enum value, until the mouse or Enabled changes it.
			/// </summary>
			ButtonState			m_buttonState;

			/// <summary>
			/// Remembers whether the pointer is over the button, so that mouse-up returns to Hover
			/// or to Normal.
			/// </summary>
			bool m_bMouseInside;

			private System.ComponentModel.Container components;

			public TzDropDownButton()
			{
				// Turns off Control's standard click handling. The class's own Click event,
				// declared at the end, is raised from OnMouseUp instead.
				SetStyle( ControlStyles.StandardClick, false );
			}

			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			protected override void OnPaint( PaintEventArgs pe )
			{
				// The rectangle is one pixel smaller than the client area so the outline drawn by
				// DrawRectangle stays visible.
				Rectangle rc = new Rectangle( 0, 0, ClientSize.Width - 1, ClientSize.Height - 1 );
				Graphics graphics = pe.Graphics;

				// Each state supplies its own fill and border colours. Only Disabled also changes
				// the arrow colour.
				switch(m_buttonState)
				{
					case ButtonState.Hover:
						DrawButtonFace( graphics, rc, m_hoverFillColor, m_hoverBorderLineColor, m_hoverBorderPointColor, m_arrowColor );
						break;
					case ButtonState.Normal:
						DrawButtonFace( graphics, rc, m_normalFillColor, m_normalBorderLineColor, m_normalBorderPointColor, m_arrowColor );
						break;
					case ButtonState.Pushed:
						DrawButtonFace( graphics, rc, m_pushedFillColor, m_pushedBorderLineColor, m_pushedBorderPointColor, m_arrowColor );
						break;
					case ButtonState.Disabled:
						DrawButtonFace( graphics, rc, m_disabledFillColor, m_disabledBorderLineColor, m_disabledBorderPointColor, m_disabledArrowColor );
						break;
				}
				
				base.OnPaint (pe);
			}

			/// <summary>
			/// Fills the face, outlines it, marks the corners with the point colour, and then draws
			/// a chevron 2 pixels wide. For a 15x16 button, rc is 14x15, so a Bottom arrow runs
			/// through (3,5), (7,9) and (11,5).
			/// </summary>
			private void DrawButtonFace( 
				Graphics g, 
				Rectangle rc,
				Color fillColor,
				Color borderLineColor,
				Color borderPointColor,
				Color arrowColor )
			{
				using( SolidBrush brush = new SolidBrush(fillColor) )
				{
					using( Pen pen = new Pen(borderLineColor) )
					{
						using( Pen pen2 = new Pen(borderPointColor) )
						{
							using( Pen pen3 = new Pen(arrowColor, 2) )
							{
								g.FillRectangle( brush, rc );

								g.DrawRectangle( pen, rc );

								// Each 1x1 DrawRectangle covers a 2x2 pixel square at a corner.
								// The first one starts at (-1,-1), so only its inner pixel lands
								// on the control.
								g.DrawRectangle( pen2, -1, -1, 1, 1 );
								g.DrawRectangle( pen2, 0, rc.Bottom, 1, 1 );
								g.DrawRectangle( pen2, rc.Right, 0, 1, 1 );
								g.DrawRectangle( pen2, rc.Right, rc.Bottom, 1, 1 );

								Point pt1, pt2, pt3;

								switch(m_direction)
								{
									case ArrowDirection.Bottom:
										pt1 = new Point( rc.Width / 2 - 4, rc.Height / 2 - 2 );
										pt2 = new Point( rc.Width / 2, rc.Height / 2 + 2 );
										pt3 = new Point( rc.Width / 2 + 4, rc.Height / 2 - 2 );

										g.DrawLines( pen3, new Point[] { pt1, pt2, pt3 } );
										break;
									case ArrowDirection.Top:
										pt1 = new Point( rc.Width / 2 - 4, rc.Height / 2 + 2 );
										pt2 = new Point( rc.Width / 2, rc.Height / 2 - 2 );
										pt3 = new Point( rc.Width / 2 + 4, rc.Height / 2 + 2 );

										// Same V shape flipped upward. The points are listed in
										// reverse order.
										g.DrawLines( pen3, new Point[] { pt3, pt2, pt1 } );
										break;
								}
							}
						}
					}
				}

			}

			protected override void OnResize( EventArgs e )
			{
				base.OnResize (e);
				// The arrow position depends on the size, and ResizeRedraw is not set here, so
				// repainting must be requested explicitly.
				Invalidate();
			}

			protected override void OnMouseDown( MouseEventArgs e )
			{
				if( ( e.Button == System.Windows.Forms.MouseButtons.Left ) && ( m_buttonState != ButtonState.Disabled ) )
				{
					// Capture makes the release arrive here. OnMouseUp raises Click only while
					// this capture is held.
					Capture = true;
					m_buttonState = ButtonState.Pushed;
					Invalidate();
				}
			}

			protected override void OnMouseUp( MouseEventArgs e )
			{
				if( Capture && ( m_buttonState != ButtonState.Disabled ) )
				{
					Capture = false;
					// After a press the state goes back to Hover or Normal, depending on whether
					// the pointer is still inside.
					m_buttonState = m_bMouseInside ? ButtonState.Hover : ButtonState.Normal;
					Invalidate();

					if( Click != null )
						Click( this, e );
				}
			}

			protected override void OnMouseEnter( EventArgs e )
			{
				if( m_buttonState != ButtonState.Disabled )
				{
					m_bMouseInside = true;
					// A pending press stays Pushed while the pointer moves in and out during the
					// drag.
					m_buttonState = ( m_buttonState == ButtonState.Pushed ) ? ButtonState.Pushed : ButtonState.Hover;
					Invalidate();
				}
				base.OnMouseEnter (e);
			}

			protected override void OnMouseLeave( EventArgs e )
			{
				if( m_buttonState != ButtonState.Disabled )
				{
					m_bMouseInside = false;
					m_buttonState = ( m_buttonState == ButtonState.Pushed ) ? ButtonState.Pushed : ButtonState.Normal;
					Invalidate();
				}
				base.OnMouseLeave (e);
			}

			public ArrowDirection Direction
			{
				get
				{
					return m_direction;
				}
				set
				{
					m_direction = value;
					Invalidate();
				}
			}

			/// <summary>
			/// Enabled is the only way into and out of Disabled. The mouse handlers leave a
			/// Disabled button unchanged.
			/// </summary>
			protected override void OnEnabledChanged( EventArgs e )
			{
				base.OnEnabledChanged( e );

				if( Enabled )
					m_buttonState = ButtonState.Normal;
				else
					m_buttonState = ButtonState.Disabled;
				Invalidate();
			}

			public event EventHandler Click;
		}

		/// <summary>
		/// Opens the calendar just below the control's bottom-left corner, converted to screen
		/// coordinates.
		/// </summary>
		private void buttonCalendar_Click( object sender, System.EventArgs e )
		{
			topLevelCalendar.ShowCalendar( this.PointToScreen(new Point(0, this.Height)) );
		}

		/// <summary>
		/// Top-level form with a fixed border that wraps the month calendar. It is sized to the
		/// calendar plus 2 pixels and kept out of the taskbar. It closes on deactivation, Enter,
		/// Escape, or a quick second click on the calendar body. Every close except Escape writes
		/// the selected day back into the core.
		/// </summary>
		public class TzTopLevelCalendar : System.Windows.Forms.Form
		{
			TzDateTimePicker	m_parent = null;
			DateTimePickerCore	m_dateTimePickerCore = null;

			/// <summary>
			/// Set around Hide so that a Deactivate raised by hiding does not re-enter
			/// DeactivateCalendar.
			/// </summary>
			bool lockDeactivate = false;

			private TzMonthCalendar monthCalendar;

			public TzTopLevelCalendar( TzDateTimePicker picker )
			{
				m_parent = picker;
				// Keeps direct access to the core so it can read the current date and write the
				// chosen one.
				m_dateTimePickerCore = picker.dateTimePickerCore;

				monthCalendar = new TzMonthCalendar();

				this.SuspendLayout();

				monthCalendar.Location = new System.Drawing.Point(0, 0);
				monthCalendar.Name = "monthCalendar";
				monthCalendar.TabIndex = 0;
				monthCalendar.DateChanged += new DateRangeEventHandler(monthCalendar_DateChanged);
				monthCalendar.KeyDown+=new KeyEventHandler(monthCalendar_KeyDown);
				monthCalendar.MouseDown+=new MouseEventHandler(monthCalendar_MouseDown);
				// Limits selection to one day, so SelectionStart is the chosen date.
				monthCalendar.MaxSelectionCount = 1;
				monthCalendar.SizeChanged+=new EventHandler(monthCalendar_SizeChanged);

				this.TopLevel = true;
				this.ControlBox = false;
				this.FormBorderStyle = FormBorderStyle.FixedSingle;
				this.StartPosition = FormStartPosition.Manual;
				// Equal minimum and maximum sizes stop the form from being resized away from the
				// calendar size.
				this.MinimumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
				this.MaximumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
				this.Size = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
				this.Controls.Add(this.monthCalendar);
				this.MinimizeBox = false;
				this.Name = "TopLevelCalendar";
				this.ShowInTaskbar = false;

				this.ResumeLayout(false);

				Deactivate += new EventHandler(TzTopLevelCalendar_Deactivate);
			}

			/// <summary>
			/// Re-locks the form size whenever the calendar itself changes size.
			/// </summary>
			private void monthCalendar_SizeChanged(object sender, EventArgs e)
			{
				this.MinimumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
				this.MaximumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
				this.Size = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
			}

			private void TzTopLevelCalendar_SizeChanged(object sender, EventArgs e)
			{
				this.MinimumSize = new System.Drawing.Size(monthCalendar.Width, monthCalendar.Height);
				this.MaximumSize = new System.Drawing.Size(monthCalendar.Width, monthCalendar.Height);
				this.Size = new System.Drawing.Size(monthCalendar.Width, monthCalendar.Height);
			}

			protected override void Dispose(bool disposing)
			{
				base.Dispose (disposing);
			}

			public void ShowCalendar( Point pt )
			{
				this.Width = monthCalendar.Width;
				this.Height = monthCalendar.Height;

				// Narrows the picker's range to what MonthCalendar supports.
				DateTime minDate = m_parent.MinValue < DateTimePicker.MinDateTime ? DateTimePicker.MinDateTime : m_parent.MinValue;
				DateTime maxDate = m_parent.MaxValue > DateTimePicker.MaxDateTime ? DateTimePicker.MaxDateTime : m_parent.MaxValue;
				// MonthCalendar rejects a MinDate above its MaxDate, so the order of the two
				// assignments matters. When the minimum goes down, it is set first. Otherwise the
				// maximum is set first. Example: the current range is 2020–2020 and the new one is
				// 2023–2024. The maximum becomes 2024 before the minimum becomes 2023.
				if( minDate < monthCalendar.MinDate )
				{
					monthCalendar.MinDate = minDate;
					monthCalendar.MaxDate = maxDate;
				}
				else
				{
					monthCalendar.MaxDate = maxDate;
					monthCalendar.MinDate = minDate;
				}

				// The committed date is pulled into the calendar's range before being selected.
				DateTime dt						= m_dateTimePickerCore.Date;
				if( dt < monthCalendar.MinDate )
					dt = monthCalendar.MinDate;
				if( dt > monthCalendar.MaxDate )
					dt = monthCalendar.MaxDate;

				monthCalendar.SelectionStart	= dt;

				// Keeps the popup on screen. If it would pass the right edge, it is shifted left.
				// If it would pass the bottom, it opens above the field instead. Example: with
				// Y=700, a calendar height of 160, a field height of 20 and a working area height
				// of 768, 860 > 768, so Y becomes 520.
				if(SystemInformation.WorkingArea.Width < pt.X + monthCalendar.Width)
					pt.X = SystemInformation.WorkingArea.Size.Width - monthCalendar.Width;
				if(  SystemInformation.WorkingArea.Height < pt.Y + monthCalendar.Height)
					pt.Y -= monthCalendar.Height + m_dateTimePickerCore.Height;
				if(  pt.Y < 0 )
					pt.Y = 0;

				if(pt.X < 0) 
					pt.X = 0;

				this.Location = pt;

				// Shown non-modally. Closing is driven by Deactivate and the calendar's key and
				// mouse handlers.
				this.Show();
			}

			/// <summary>
			/// Millisecond timestamp of the previous qualifying click. It starts at 0, so the first
			/// click always gives a large span.
			/// </summary>
			long m_lastClickTime = 0;

			/// <summary>
			/// Clicking outside the popup commits the calendar selection, the same as pressing
			/// Enter.
			/// </summary>
			private void TzTopLevelCalendar_Deactivate(object sender, System.EventArgs e)
			{
				if( !lockDeactivate )
					DeactivateCalendar( false );
			}

			/// <summary>
			/// Hides the form before doing anything else. Unless Escape was pressed, it writes
			/// SelectionStart into the core's Date (which raises ValueChanged when the date
			/// differs) and clears any half-typed input. Focus always returns to the core.
			/// </summary>
			public void DeactivateCalendar( bool escapeClicked )
			{
				this.lockDeactivate = true;

				this.Hide();

				this.lockDeactivate = false;

				if( !escapeClicked )
				{
					m_dateTimePickerCore.Date = monthCalendar.SelectionStart;
					m_dateTimePickerCore.Reset();
				}
				m_dateTimePickerCore.Focus();
			}

			private void monthCalendar_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
			{
				// Secili tarihe flat gorunumu vermek yerine aynen format editinde goster
			}

			/// <summary>
			/// Escape closes without changing the date. Return closes and commits.
			/// </summary>
			private void monthCalendar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if( e.KeyData == Keys.Escape )
				{
					this.DeactivateCalendar( true );
					return;
				}
				if( e.KeyData == Keys.Return )
				{
					this.DeactivateCalendar(false);
				}
			}

			private void monthCalendar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if( e.Button == System.Windows.Forms.MouseButtons.Left )
				{
					// Clicks at y 35 or less are not timed.
					if( e.Y > 35 )///< Sadece takvimim uzerinde DoubleClick ise iptal et.
					{
						// Milliseconds on a continuous clock. Two clicks 0.3 s apart give a
						// span of 300.
						long tick		= DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
						long tickSpan	= tick - m_lastClickTime;
						m_lastClickTime	= tick;

						// Example: a system double-click time of 500 gives a limit of 350 ms, so
						// clicks 300 ms apart close the popup. A double-click time of 200 would
						// give 50, which is raised to the 100 ms floor.
						int dubClickSpanMin = SystemInformation.DoubleClickTime - 150;
						if( dubClickSpanMin < 100 )
							dubClickSpanMin = 100;

						if( tickSpan <= dubClickSpanMin )
							DeactivateCalendar( false );
					}
				}
			}

		}

		/// <summary>
		/// Re-raises the core's event with the outer control as sender.
		/// </summary>
		private void dateTimePickerCore_ValueChanged( object sender, System.EventArgs e )
		{
			if( this.ValueChanged != null )
				ValueChanged( this, e );
		}

		private void dateTimePickerCore_TempValueChanged( object sender, System.EventArgs e )
		{
			if( this.TempValueChanged != null )
				TempValueChanged( this, e );
		}

		/// <summary>
		/// Two arrow buttons stacked vertically, up on the top half and down on the bottom. Their
		/// clicks are re-raised as ClickUp and ClickDown.
		/// </summary>
		public class TzSpinButton : System.Windows.Forms.Control
		{
			private TzDropDownButton buttonUp;
			private TzDropDownButton buttonDown;

			public event EventHandler ClickUp;
			public event EventHandler ClickDown;

			public TzSpinButton()
			{
				buttonUp = new TzDropDownButton();
				buttonDown = new TzDropDownButton();

				// 
				// buttonUp
				// 
				this.buttonUp.Location = new System.Drawing.Point(0, 0);
				this.buttonUp.Size = new System.Drawing.Size(Width, Height / 2);
				this.buttonUp.Name = "buttonUp";
				this.buttonUp.TabStop = false;
				this.buttonUp.Text = "buttonUp";
				this.buttonUp.Direction = TzDropDownButton.ArrowDirection.Top;
				this.buttonUp.Click+=new EventHandler(buttonUp_Click);
				// 
				// buttonDown
				// 
				this.buttonDown.Location = new System.Drawing.Point(0, Height / 2);
				// The lower button takes the remainder, so odd heights are fully covered. A height
				// of 21 gives the up button 10 pixels and the down button 11 pixels starting at
				// y=10.
				this.buttonDown.Size = new System.Drawing.Size(Width, Height - Height / 2);
				this.buttonDown.Name = "buttonDown";
				this.buttonDown.TabStop = false;
				this.buttonDown.Text = "buttonDown";
				this.buttonDown.Direction = TzDropDownButton.ArrowDirection.Bottom;
				this.buttonDown.Click+=new EventHandler(buttonDown_Click);

				this.Controls.Add(this.buttonUp);
				this.Controls.Add(this.buttonDown);
			}

			protected override void Dispose( bool disposing )
			{
				base.Dispose( disposing );
			}

			protected override void OnResize( EventArgs e )
			{
				buttonUp.Size = new System.Drawing.Size(Width, Height / 2);
				buttonDown.Location = new System.Drawing.Point(0, Height / 2);
				buttonDown.Size = new System.Drawing.Size(Width, Height - Height / 2);

				base.OnResize (e);
			}

			private void buttonUp_Click(object sender, System.EventArgs e)
			{
				if( this.ClickUp != null )
					ClickUp( this, e );
			}

			private void buttonDown_Click(object sender, System.EventArgs e)
			{
				if( this.ClickDown != null )
					ClickDown( this, e );
			}

		}

		/// <summary>
		/// Editable field control. It holds the committed m_Date and three separately editable
		/// numbers for day, month and year. Mid-edit, these numbers may form an invalid date, such
		/// as 31 February or day 0. TryParseInputDate commits them to Date, and Reset discards
		/// them.
		/// </summary>
		public class DateTimePickerCore : System.Windows.Forms.Control
		{
			/// <summary>
			/// The numeric values 0–3 are used directly by the arithmetic in NextPart and PrevPart.
			/// </summary>
			internal enum TzSelectedPart
			{
				None,
				Day,
				Month,
				Year
			}

			private TzSelectedPart  m_currentSelectedPart;

			public event EventHandler		ValueChanged;
			public event EventHandler		TempValueChanged;
			public event EventHandler		DropDown;

			/// <summary>
			/// True only while a leave or Tab parse runs. The outer Value setter reads it.
			/// </summary>
			public bool afterLeave = false;

			DateTime m_minDateTime = DateTime.MinValue;
			DateTime m_maxDateTime = DateTime.MaxValue;

			/// <summary>
			/// Within this class, the range is used only by AddDays, AddMonths and AddYears. Typed
			/// digits are not limited by it here.
			/// </summary>
			public DateTime MinValue
			{
				set
				{
					m_minDateTime = value;
				}

				get
				{
					return m_minDateTime;
				}
			}
			
			public DateTime MaxValue
			{
				set
				{
					m_maxDateTime = value;
				}

				get
				{
					return m_maxDateTime;
				}
			}

			public bool ReadOnly
			{
				get
				{
					return m_readOnly;
				}
				set
				{
					if( m_readOnly != value )
					{
						m_readOnly = value;
					}
				}
			}

			/// <summary>
			/// Switching parts clears the typing buffer, so digits typed for one part never carry
			/// into the next.
			/// </summary>
			internal TzSelectedPart SelectedPart
			{
				get
				{
					return m_currentSelectedPart;
				}
				set
				{
					if( value != m_currentSelectedPart )
					{
						m_currentSelectedPart = value;
						m_buffer = string.Empty;
						Invalidate();
					}
				}
			}

			/// <summary>
			/// Read once at construction from the current thread culture. Only its DateSeparator is
			/// used.
			/// </summary>
			System.Globalization.DateTimeFormatInfo m_dateTimeFormat;

			/// <summary>
			/// Hit areas for each part, recorded during OnPaint and tested in OnMouseDown. They
			/// stay empty until the first paint.
			/// </summary>
			RectangleF m_dayRC;
			RectangleF m_monthRC;
			RectangleF m_yearRC;

			Brush m_brushText;
			Brush m_brushSelectionBack;
			Brush m_brushSelectionText;
			Brush m_brushWindowBack;
			Brush m_brushWindowBackReadOnly;

			bool m_readOnly;

			public DateTimePickerCore()
			{
				SetStyle( ControlStyles.AllPaintingInWmPaint, true );
				SetStyle( ControlStyles.ResizeRedraw, true );
				SetStyle( ControlStyles.Selectable, true );

				InitializeGDIObjects();
			}

			/// <summary>
			/// Day and month are padded to two digits, so 7 becomes "07". The year is shown as
			/// stored, so a partly typed year such as 5 shows as "5". Any other part gives an empty
			/// string.
			/// </summary>
			private string GetFormattedValue(TzSelectedPart part)
			{
				string res = "";
				switch(part)
				{
					case TzSelectedPart.Day:
						res = CurrentDay.ToString();
						if( res.Length < 2 )
							res = "0" + res;
						break;
					case TzSelectedPart.Month:
						res = CurrentMonth.ToString();
						if( res.Length < 2 )
							res = "0" + res;
						break;
					case TzSelectedPart.Year:
						res = CurrentYear.ToString();
						break;
				}

				return res;
			}

			/// <summary>
			/// Measures the text, stretches the box to the full control height, and draws at the
			/// given x offset. The returned rectangle lets the next part start at its Right edge.
			/// </summary>
			private RectangleF DrawPartString( Graphics g, string text, float ident, StringFormat sf, bool isSelected )
			{
				SizeF textSize = g.MeasureString( text, Font, Width, sf );
				textSize.Height = Height;

				RectangleF textRect = new RectangleF( new PointF(ident, 0), textSize );

				if( isSelected )
				{
					g.FillRectangle( m_brushSelectionBack, textRect );
					g.DrawString( text, Font, m_brushSelectionText, textRect, sf );
				}
				else
					g.DrawString( text, Font, m_brushText, textRect, sf );

				return textRect;
			}

			private void InitializeGDIObjects()
			{
				m_brushText						= SystemBrushes.WindowText;
				m_brushSelectionBack			= SystemBrushes.Highlight;
				m_brushSelectionText			= SystemBrushes.HighlightText;
				m_brushWindowBack				= SystemBrushes.Window;
				m_brushWindowBackReadOnly		= SystemBrushes.Control;

				m_dateTimeFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			}

			/// <summary>
			/// The parse runs with afterLeave set, so outer code reached during it can tell a leave
			/// commit apart from ordinary edits.
			/// </summary>
			protected override void OnLeave( EventArgs e )
			{
				afterLeave = true;

				TryParseInputDate();
				base.OnLeave( e );

				afterLeave = false;
			}

			protected override void OnPaint( PaintEventArgs pe )
			{
				Graphics g = pe.Graphics;

				StringFormat sf;
				sf = new StringFormat(StringFormat.GenericDefault);
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				sf.FormatFlags = StringFormatFlags.NoWrap;
				sf.Trimming = StringTrimming.None;

				if( !ReadOnly )
					g.FillRectangle( m_brushWindowBack, ClientRectangle );
				else
					g.FillRectangle( m_brushWindowBackReadOnly, ClientRectangle );

				// The parts are always drawn in day, month, year order. Only the separator comes
				// from the culture.
				RectangleF rc = DrawPartString( g, GetFormattedValue(TzSelectedPart.Day), 0, sf, SelectedPart == TzSelectedPart.Day );
				m_dayRC = rc;

				rc = DrawPartString( g, m_dateTimeFormat.DateSeparator, rc.Right, sf, false );
				m_monthRC = rc = DrawPartString( g, GetFormattedValue(TzSelectedPart.Month), rc.Right, sf, SelectedPart == TzSelectedPart.Month );

				rc = DrawPartString( g, m_dateTimeFormat.DateSeparator, rc.Right, sf, false );
				m_yearRC = rc = DrawPartString( g, GetFormattedValue(TzSelectedPart.Year), rc.Right, sf, SelectedPart == TzSelectedPart.Year );

				base.OnPaint (pe);
			}

			/// <summary>
			/// Takes focus and selects the part under the pointer. A click on a separator or on
			/// empty space keeps the current selection.
			/// </summary>
			protected override void OnMouseDown( MouseEventArgs e )
			{
				Focus();
				if( m_dayRC.Contains( e.X, e.Y ) )
					SelectedPart = TzSelectedPart.Day;
				else if( m_monthRC.Contains( e.X, e.Y ) )
					SelectedPart = TzSelectedPart.Month;
				else if( m_yearRC.Contains( e.X, e.Y ) )
					SelectedPart = TzSelectedPart.Year;

				base.OnMouseDown (e);
			}

			private void NextPart()
			{
				// Stops at Year (3). PrevPart stops at Day (1), so None is reached only by
				// assigning SelectedPart directly.
				if( (int)SelectedPart < 3 )
					SelectedPart = (TzSelectedPart)( (int)SelectedPart + 1 );
			}
			private void PrevPart()
			{
				if( (int)SelectedPart > 1 )
					SelectedPart = (TzSelectedPart)( (int)SelectedPart - 1 );
			}

			/// <summary>
			/// Digits typed so far for the selected part.
			/// </summary>
			string m_buffer = "";

			/// <summary>
			/// Tab and Shift+Tab keep standard handling. Every other key counts as input, so
			/// arrows, Home and End reach OnKeyDown.
			/// </summary>
			protected override bool IsInputKey( Keys keyData )
			{
				if( ( ( keyData == Keys.Tab ) || ( ( keyData & Keys.Tab ) != 0 ) && ( Control.ModifierKeys == Keys.Shift ) ) )
				{
					return base.IsInputKey( keyData );
				}
				return true;
			}

			/// <summary>
			/// Returning false for Up and Down leaves them to OnKeyDown. Enter commits the typed
			/// fields. Tab commits them with afterLeave set and then passes the key on to the outer
			/// control's range check.
			/// </summary>
			protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
			{
				if( ( keyData == Keys.Up ) || ( keyData == Keys.Down ) )
					return false;


				if( keyData == Keys.Return )
				{
					TryParseInputDate();
				}

				if( keyData == Keys.Tab )
				{
					afterLeave = true;

					TryParseInputDate();

					afterLeave = false;
				}

				return base.ProcessCmdKey( ref msg, keyData );
			}

			/// <summary>
			/// Digits feed ProcessChar. Any other character except Enter (13) and Escape (27) jumps
			/// to the next part, so typing a separator advances. A '.' with an empty buffer is
			/// ignored. For example, after "1","5" the day is 15 and the control has already moved
			/// to the month, so a following '.' does not skip the month.
			/// </summary>
			protected override void OnKeyPress( KeyPressEventArgs e )
			{
				if( e.KeyChar >= '0' && e.KeyChar <= '9' )
				{
					if( !ReadOnly )
						ProcessChar( e.KeyChar );
				}
				else if( e.KeyChar != 13 && e.KeyChar != 27 )
				{
					if( !( e.KeyChar == '.' && m_buffer == "" ) )
						NextPart();
				}
				base.OnKeyPress (e);
			}

			/// <summary>
			/// A single pending digit that cannot start a two-digit day (4–9) or month (2–9) ends
			/// that part. Example: typing "5" then "3" in the day part gives day 5, then NextPart
			/// clears the buffer, and "3" becomes the month.
			/// </summary>
			private void ProcessChar( char ch )
			{
				if( m_buffer.Length == 1 )
				{
					switch( SelectedPart )
					{
						case TzSelectedPart.Day:
							if( !( m_buffer[0] == '0' || m_buffer[0] == '1' || m_buffer[0] == '2' || m_buffer[0] == '3') )
							{
								NextPart();
							}
							break;
						
						case TzSelectedPart.Month:
							if( !( m_buffer[0] == '0' || m_buffer[0] == '1') )
							{
								NextPart();
							}
							break;
					}
				}

				// Sadece m_buffer[0]'a are SelectedPart'i degistir
				// ikinci degeri yanlis girince bile degistirme

				m_buffer = m_buffer + ch;

				// The buffer is applied to the field on every digit, so the display updates while
				// typing.
				CheckCorrectInput();

				// The year finishes at four digits and commits the whole date. Day and month
				// finish at two digits and move on to the next part without committing.
				bool isItTime = ( SelectedPart == TzSelectedPart.Year && m_buffer.Length == 4 );
				if( ( SelectedPart != TzSelectedPart.Year && m_buffer.Length == 2 ) || isItTime )
				{
					m_buffer = string.Empty;
					if( isItTime )
						TryParseInputDate();
					else
						this.NextPart();
				}
			}

			/// <summary>
			/// Drops pending digits and reloads all three fields from the committed date.
			/// </summary>
			internal void Reset()
			{
				m_buffer = string.Empty;
				CurrentDay = m_Date.Day;
				CurrentMonth = m_Date.Month;
				CurrentYear = m_Date.Year;
				Invalidate();
			}

			/// <summary>
			/// Two-digit years pivot at 30: 24 becomes 2024 and 85 becomes 1985. Fields that match
			/// Date return true without reassigning. A day or month of 0 reverts the fields. A day
			/// past the month end is capped, so 31/02/2023 becomes 28/02/2023. Any other
			/// construction failure also reverts. A successful parse assigns Date, which raises
			/// ValueChanged when the date differs.
			/// </summary>
			private bool TryParseInputDate()
			{
				m_buffer = string.Empty;

				if( CurrentYear < 100 )
					CurrentYear = CurrentYear + ( CurrentYear < 30 ? 2000 : 1900 );

				// gün west 7 dan buyuk secilince otomatik 7 olarak degisiyor
				// donusmemesi icin degerleri karsilastirdim
				if( Date.Year == CurrentYear && 
					Date.Month == CurrentMonth && Date.Day == CurrentDay )
					return true;

				if( CurrentMonth == 0 || CurrentDay == 0 )
				{
					Reset();
					return false;
				}

				int days = DateTime.DaysInMonth( CurrentYear, CurrentMonth );
				if( CurrentDay > days )
					CurrentDay = days;

				DateTime dt;
				try
				{
					dt = new DateTime( CurrentYear, CurrentMonth, CurrentDay );
				}
				catch
				{
					Reset();
					return false;
				}
				Date = dt;
				return true;
			}

			/// <summary>
			/// Parses the buffer into the selected field. A result of 0 from a buffer not starting
			/// with '0' means parsing failed, and nothing changes. A typed "0" is stored as 0 for
			/// now. Day is capped at 31 and month at 12. For example, "3","9" in the day part gives
			/// 31.
			/// </summary>
			private void CheckCorrectInput()
			{
				if( m_buffer.Length == 0 )
					return;

				int value;
				int.TryParse( m_buffer, out value );

				if( value == 0 && m_buffer[0] != '0' )
					return;

				switch( SelectedPart )
				{
					case TzSelectedPart.Day:

						if( value > 31 )
							value = 31;

						if( value != CurrentDay )
						{
							CurrentDay = value;
						}
						break;

					case TzSelectedPart.Month:

						if( value > 12 )
							value = 12;
						if( value != CurrentMonth )
						{
							CurrentMonth = value;
						}
						break;
				
					case TzSelectedPart.Year:

						if( value < 0 )
							value = 0;
						if( value != CurrentYear )
						{
							CurrentYear = value;
						}
						break;
				}
			}

			/// <summary>
			/// The last valid day/month/year combination seen while editing. It starts at today.
			/// </summary>
			internal DateTime tempDate = DateTime.Today;
			private DateTime m_Date = DateTime.Today;
			public DateTime Date
			{
				get 
				{ 
					return m_Date;
				}
				set 
				{ 
					// The comparison is made before assigning, so ValueChanged fires only for a
					// real change. Setting the fields may raise TempValueChanged first.
					bool isValueChanged = (value != m_Date);

					m_Date = value;
					CurrentYear = m_Date.Year;
					CurrentMonth = m_Date.Month;
					CurrentDay = m_Date.Day;

					if( isValueChanged && ValueChanged != null )
						ValueChanged( this, EventArgs.Empty ); 

					Reset();
				}
			}

			/// <summary>
			/// The field setters act only on a change. They accept any number and refresh tempDate
			/// only when the combination forms a real date.
			/// </summary>
			int date_Day = DateTime.Today.Day;
			private int CurrentDay
			{
				set
				{
					if( value != date_Day )
					{
						date_Day = value;
						Invalidate();

						SetTempDate();
					}
				}
				get
				{
					return date_Day;
				}
			}

			int date_Month = DateTime.Today.Month;
			private int CurrentMonth
			{
				set
				{
					if( value != date_Month )
					{
						date_Month = value;
						Invalidate();

						SetTempDate();
					}
				}
				get
				{
					return date_Month;
				}
			}

			int date_Year = DateTime.Today.Year;
			private int CurrentYear
			{
				set
				{
					if( value != date_Year )
					{
						date_Year = value;
						Invalidate();

						// Uses the same two-digit pivot and validity test as SetTempDate, written
						// out inline.
						int year_ = date_Year;
						if( year_ < 100 )
							year_ += year_ < 30 ? 2000 : 1900;

						// The month is checked to be within 1–12 before DaysInMonth, which rejects
						// months outside that range.
						if( date_Month > 0 && date_Month <= 12 && date_Day > 0 && date_Day <= DateTime.DaysInMonth( year_, date_Month ) )
						{
							DateTime aTempDate = new DateTime( year_, date_Month, date_Day );
							bool isValueChanged = (aTempDate != tempDate);
							tempDate = aTempDate;

							if( isValueChanged && TempValueChanged != null )
								TempValueChanged( this, EventArgs.Empty ); 
						}
					}
				}
				get
				{
					return date_Year;
				}
			}

			/// <summary>
			/// Builds a date from the fields when they form a real day, using the two-digit year
			/// pivot. Otherwise tempDate is left unchanged.
			/// </summary>
			private void SetTempDate()
			{
				int year_ = date_Year;
				if( year_ < 100 )
					year_ += year_ < 30 ? 2000 : 1900;

				if( date_Month > 0 && date_Day > 0 && date_Day <= DateTime.DaysInMonth( year_, date_Month ) && date_Month > 0 && date_Month <= 12 )
				{
					DateTime aTempDate = new DateTime( year_, date_Month, date_Day );

					bool isValueChanged = (aTempDate != tempDate);
					tempDate = aTempDate;

					if( isValueChanged && TempValueChanged != null )
						TempValueChanged( this, EventArgs.Empty ); 
				}
			}

			/// <summary>
			/// Stepping changes only the fields. Date is committed later by Enter, Tab, leave or
			/// the calendar. If the fields are not currently a real date, only the day number
			/// shifts, within 1–31. Otherwise the result is ignored when it falls outside
			/// [MinValue.Date, MaxValue.Date]. Example: 31.01.2024 plus one day gives 01.02.2024.
			/// </summary>
			public void AddDays( int offset )
			{
				DateTime newDate;
				try
				{
					newDate = new DateTime( CurrentYear, CurrentMonth, CurrentDay );
				}
				catch
				{
					if( CurrentDay + offset >= 1 && CurrentDay + offset <= 31 )
						CurrentDay += offset;
					return;
				}

				newDate = newDate.AddDays( offset );
				if( newDate.Date > MaxValue.Date )
					return;
				if( newDate.Date < MinValue.Date )
					return;
				
				CurrentDay = newDate.Day;
				CurrentMonth = newDate.Month;
				CurrentYear = newDate.Year;
			}

			/// <summary>
			/// DateTime.AddMonths clamps the day to the end of the target month, so 31.01.2024 plus
			/// one month gives 29.02.2024.
			/// </summary>
			public void AddMonths( int offset )
			{
				DateTime newDate;
				try
				{
					newDate = new DateTime( CurrentYear, CurrentMonth, CurrentDay );
				}
				catch
				{
					if( CurrentMonth + offset >= 1 && CurrentMonth + offset <= 12 )
						CurrentMonth += offset;
					return;
				}

				newDate = newDate.AddMonths( offset );
				if( newDate.Date > MaxValue.Date )
					return;
				if( newDate.Date < MinValue.Date )
					return;

				CurrentDay = newDate.Day;
				CurrentMonth = newDate.Month;
				CurrentYear = newDate.Year;
			}

			/// <summary>
			/// 29.02.2024 plus one year gives 28.02.2025. When the fields are invalid, only the
			/// year number shifts, kept within the DateTime year range.
			/// </summary>
			public void AddYears( int offset )
			{
				DateTime newDate;
				try
				{
					newDate = new DateTime( CurrentYear, CurrentMonth, CurrentDay );
				}
				catch
				{
					if( CurrentYear + offset >= DateTime.MinValue.Year &&
						CurrentYear + offset <= DateTime.MaxValue.Year )
						CurrentYear += offset;
					return;
				}

				newDate = newDate.AddYears( offset );
				if( newDate.Date > MaxValue.Date )
					return;
				if( newDate.Date < MinValue.Date )
					return;

				CurrentDay = newDate.Day;
				CurrentMonth = newDate.Month;
				CurrentYear = newDate.Year;
			}

			/// <summary>
			/// Read-only blocks every key here, including navigation. Up steps the selected part
			/// back by one and Down steps it forward. Alt+Down opens the drop-down when a handler
			/// is attached. Escape discards the edits.
			/// </summary>
			protected override void OnKeyDown( KeyEventArgs e )
			{
				if( ReadOnly )
					return;

				switch( e.KeyCode )
				{
					case Keys.Left:
						PrevPart();
						break;

					case Keys.Right:
						NextPart();
						break;

					case Keys.Home:
						SelectedPart = TzSelectedPart.Day;
						break;

					case Keys.End:
						SelectedPart = TzSelectedPart.Year;
						break;
					case Keys.Up:

						switch( SelectedPart )
						{
							case TzSelectedPart.Day:
								AddDays( -1 );
								break;

							case TzSelectedPart.Month:
								AddMonths( -1 );
								break;

							case TzSelectedPart.Year:
								AddYears( -1 );
								break;
						}
						break;
					case Keys.Down:
						if( DropDown != null && e.Alt )
							DropDown( this, EventArgs.Empty );
						else 
							switch( SelectedPart )
							{
								case TzSelectedPart.Day:
									AddDays( 1 );
									break;

								case TzSelectedPart.Month:
									AddMonths( 1 );
									break;

								case TzSelectedPart.Year:
									AddYears( 1 );
									break;
							}
						break;
				
					case Keys.Escape:
						Reset();
						break;
				}
				base.OnKeyDown (e);
			}

		}


	}

}
