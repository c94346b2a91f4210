/*
 * Provides a bordered WinForms container with an optional header above a Panel that holds controls
 * added by callers. BeginUpdate and EndUpdate count nesting; the last EndUpdate recalculates the
 * layout. While any update is open, the background falls back to base painting. Setting
 * ShowHeader, resizing and schema changes all re-lay out through UpdateControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelriDor
{
	public class UIPaneBase : System.Windows.Forms.ScrollableControl
	{
		private System.ComponentModel.Container components = null;
		protected UI m_Parent = null;
		protected UIHeaderPane m_Header = null;
		protected Panel m_Panel = null;
		/// <summary>
		/// Nesting depth of open BeginUpdate calls; 0 when none is open.
		/// </summary>
		private int m_CounterUpdates = 0;

		/// <summary>
		/// False while an update is open, which makes OnPaintBackground use base painting instead
		/// of drawing the border.
		/// </summary>
		private bool m_IsAccessUpdate = true;
		private bool m_ShowHeader = true;
        
		public UIPaneBase()
		{
			m_Parent = new UI();
			InitControl();
			InitializeComponent();
		}
        
		public UIPaneBase(UI parent)
		{
 			m_Parent = parent;
            
			InitControl();
			InitializeComponent();
		}

		public string Caption
		{
			get
            {
                return m_Header.Caption;                 
            }
			set
            {
                 m_Header.Caption = value;                
            }
		}

		public int CaptionID
		{
			get
            {
                return m_Header.CaptionID;                
            }
			set
            {
                m_Header.CaptionID = value;                
            }
		}

		public Size PanelSize
		{
			get{return m_Panel.Size;}
		}

		public bool ShowHeader
		{
			get{return m_ShowHeader;}
			set
            {
	            m_ShowHeader = value;
                UpdateControl();
            }
		}

		public void ControlAdd(Control control)
		{
			m_Panel.Controls.Add(control);
		}

		public void ControlRemove(Control control)
		{
			ControlRemove(control, true);
		}

		public void ControlRemove(Control control, bool disposing)
		{
			// Focus moves onto this pane before the control is removed; TabStop is set to true
			// around that call and to false afterwards, whatever its earlier value.
			TabStop = true;
			Focus();
			m_Panel.Controls.Remove(control);
			TabStop = false;
			// The one-argument overload passes true, so by default the removed control is also
			// disposed.
			if(disposing)
			{
				control.Dispose();
			}
		}

		public void BeginUpdate()
		{
			m_CounterUpdates++;
			// Only the first of nested calls suspends layout and switches painting to base.
			if(m_CounterUpdates == 1)
			{
				m_IsAccessUpdate = false;
				SuspendLayout();
                m_Panel.SuspendLayout();
			}
		}

		public  void EndUpdate()
		{
			m_CounterUpdates--;
			// The counter reaches zero only when every BeginUpdate has its EndUpdate; layout is
			// then recalculated before the custom border painting is re-enabled.
			if(m_CounterUpdates == 0)
			{
				ReCalculate();
				m_IsAccessUpdate = true;
				m_Panel.ResumeLayout(true);
				ResumeLayout(true);
			}
		}

        private void InitControl()
		{
			Name = "UIPaneBase";

			SetStyle(ControlStyles.ResizeRedraw, false);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			BackColor = UISchema.Current.BackgroundColor;
            
			m_Header = new UIHeaderPane();
			m_Header.Name = "m_Header";
			m_Header.TabIndex = 0;

			m_Panel = new Panel();
			m_Panel.Name = "m_Panel";
			m_Panel.TabIndex = 1;
			
			Controls.Add(m_Header);
			Controls.Add(m_Panel);
			
			UpdateControl();

			UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
		}

		/// <summary>
		/// Example: at 300 by 200 with a 24-pixel header, the header sits at (1,1) sized 298x24 and
		/// the panel at (1,25) sized 298x174; without the header the panel is 298x198 at (1,1).
		/// </summary>
		private void ReCalculate()
		{
			if(m_ShowHeader)
			{
				m_Header.Visible = true;
                m_Header.Location = new Point(1, 1);
                m_Header.Size = new Size(Width - 2, UISchema.Current.HeaderHeight);
                m_Panel.Location = new Point(1, m_Header.Height + 1);
                m_Panel.Size = new Size(Width - 2, Height - m_Header.Height - 2);
			}
			else
			{
				m_Header.Visible = false;
				m_Panel.Location = new Point(1, 1);
				m_Panel.Size = new Size(Width - 2, Height - 2);
			}
		}

		private void UpdateControl()
		{
			BeginUpdate();
			
			BackColor = UISchema.Current.BackgroundColor;
			m_Panel.BackColor = UISchema.Current.BackgroundColor;

			EndUpdate();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

				if(m_Header != null)
				{
					m_Header.Dispose();
				}
                if(m_Panel != null)
                {
                    m_Panel.Dispose();
                }
                if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnResize(System.EventArgs e)
		{
			UpdateControl();
			base.OnResize (e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if(m_IsAccessUpdate && m_Parent.AllowUpdate)
			{
				if(Height > 0 && Width > 0)
				{
					Graphics g = pevent.Graphics;
					g.DrawRectangle(UISchema.Current.BorderColor.Pen, 0, 0, Width-1, Height-1);
				}
			}
			else
			{
				base.OnPaintBackground (pevent);
			}
		}

		private void UISchema_SchemaChanged()
		{
			UpdateControl();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
