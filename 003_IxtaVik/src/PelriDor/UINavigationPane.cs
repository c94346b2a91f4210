/*
 * Hosts a header, an item pane and a navigation bar in one WinForms control, stacked vertically
 * inside a one-pixel border. The header and pane are child controls. The navigation bar is not
 * added to Controls; this control draws it in OnPaintBackground. Layout runs in ReCalculate,
 * reached through the BeginUpdate/EndUpdate pair used by UpdateControl, which OnResize and schema
 * changes call. An assigned action receives the parent UI and is initialised, and Done is called
 * on it when it is replaced or the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using IxtaVik;

namespace PelriDor
{
	public class UINavigationPane : System.Windows.Forms.ScrollableControl
	{
		private System.ComponentModel.Container components = null;
		private UINavigationActionBase m_Action = null;
		/// <summary>
		/// Owner handed to actions and asked whether painting is allowed; the parameterless
		/// constructor creates its own UI.
		/// </summary>
		private UI m_Parent = null;
		private UIHeaderPane m_Header = null;
		private UINavigationBar m_NavigationBar = null;
		private UIPane m_Pane = null;
		/// <summary>
		/// Guards BeginUpdate/EndUpdate nesting; while it is locked, OnPaintBackground falls back
		/// to base painting.
		/// </summary>
		private TzEventLocker m_UpdateLocker = new TzEventLocker();
		private System.Windows.Forms.ToolTip toolTip = null;

		public UINavigationPane()
		{
			m_Parent = new UI();
            
			InitControl();
			InitializeComponent();
		}
	
		public UINavigationPane(UI parent)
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

		public ToolTip Tooltip
		{
			get{return toolTip;}
		}

		/// <remarks>
		/// Returns or sets the action of the UINavigationPane
		/// </remarks>
		public UINavigationActionBase Action
		{
			get{return m_Action;}
			set
			{
				// Done runs on the old action before the new one is set, so assigning the same
				// instance again calls Done and then Init on it.
				if(m_Action != null)
				{
					m_Action.Done();
					m_Action = null;
				}

				m_Action = value;

				if(m_Action != null)
				{
					m_Action.SetParent(m_Parent);
					m_Action.Init();
				}
			}
		}

		/// <remarks>
		/// Gets the number of buttons on the NavigationBar
		/// </remarks>
		public int CountButtons
		{
			get{return m_NavigationBar.CountButtons;}
		}

		/// <remarks>
		/// Gets the Buttons of the NavigationBar
		/// </remarks>
		public UINavigationBarButtonCollection Buttons
		{
			get{return m_NavigationBar.Buttons;}
		}

		/// <remarks>
		/// Gets or Sets the selected index of the NavigationBar
		/// </remarks>
		public int SelectedIndex
		{
			get{return m_NavigationBar.SelectedIndex;}
			set{m_NavigationBar.SelectedIndex = value;}
		}

		/// <remarks>
		/// Gets the NavigationBar of UINavigationPane
		/// </remarks>
		public UINavigationBar NavigationBar
		{
			get{return m_NavigationBar;}
		}

		/// <remarks>
		/// Gets the pane of UINavigationPane
		/// </remarks>
		public UIPane Pane
		{
			get{return m_Pane;}
		}

		/// <remarks>
		/// Gets the UIPaneItems of UINavigationPane
		/// </remarks>
		public UIPaneItems Items
		{
			get{return m_Pane.Items;}
		}

		/// <remarks>
		/// Gets or Sets the selected button of the NavigationBar
		/// </remarks>
		public UINavigationBarButton SelectedButton
		{
			get{return m_NavigationBar.SelectedButton;}
			set{m_NavigationBar.SelectedButton = value;}
		}

		/// <remarks>
		/// Gets or Sets the selected pane item of the UIPane
		/// </remarks>
		public UIPaneItem SelectedItem
		{
			get{return m_Pane.SelectedItem;}
			set{m_Pane.SelectedItem = value;}
		}

		private void InitControl()
		{
			Name = "UINavigationPane";

			AllowDrop = true;
			TabStop = false;

			// ResizeRedraw is off; the repaint after a resize comes from OnResize, whose
			// UpdateControl ends in Invalidate.
			SetStyle(ControlStyles.ResizeRedraw, false);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			BackColor = UISchema.Current.BackgroundColor;

			toolTip = new ToolTip();

			// The bar gets this control as owner but is never added to Controls; it is painted in
			// OnPaintBackground.
			m_NavigationBar = new UINavigationBar(this);
			m_NavigationBar.Name = "NavigationBar";

			m_Header = new UIHeaderPane();
			m_Header.Name = "Header";
			m_Header.TabIndex = 0;

			m_Pane = new UIPane();
			m_Pane.Name = "Pane";
			m_Pane.TabIndex = 1;

			// The children must exist before ReCalculate, which reads the header and bar sizes.
			ReCalculate();

			Controls.Add(m_Header);
			Controls.Add(m_Pane);
			
			UpdateControl();

			// DoneControl removes this handler; removing it with a new delegate works because
			// delegates compare equal by target and method.
			UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
		}

        private void DoneControl()
		{
			UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
			if(m_Action != null)
			{
				// Goes through the Action setter so the action's Done runs.
				Action = null;
			}
            if (toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            if (m_NavigationBar != null)
            {
                m_NavigationBar.Dispose();
                m_NavigationBar = null;
            }
            if (m_Header != null)
            {
                m_Header.Dispose();
                m_Header = null;
            }
            if (m_Pane != null)
            {
                m_Pane.Dispose();
                m_Pane = null;
            }
			if( components != null )
			{
				components.Dispose();
			}
		}   

		private void ReCalculate()
		{
			int heightNavigationBar, heightPane;
			
			// Each pass where the pane would get under 60 pixels calls MovingButtons(false) and
			// measures again, stopping once LargeButtons is empty, even if the pane is still under
			// 60. Example: Height 400, header 24 and bar 120 give a pane of 400 - 24 - 120 - 2 =
			// 254.
			do
			{
				heightNavigationBar = m_NavigationBar.CalculateHeight();
				heightPane = Height - m_Header.Height - heightNavigationBar - 2;

				if(heightPane < 60)
				{
					m_NavigationBar.MovingButtons(false);

					if(m_NavigationBar.LargeButtons.Count == 0)
					{
						break;
					}
				}
			}
			while(heightPane < 60);

			m_Header.Visible = true;
			m_Header.Left = 1;
			m_Header.Top = 1;
			m_Header.Width = Width - 2;
			m_Header.Height = UISchema.Current.HeaderHeight;

			// The pane sits right under the header and the bar right under the pane. In the
			// example the pane spans 25 to 279 and the bar ends at 399, leaving one pixel for the
			// border.
			m_Pane.Left = 1;
			m_Pane.Top = m_Header.Height + 1;
			m_Pane.Width = Width - 2;
			m_Pane.Height = heightPane;

			m_NavigationBar.Left = m_Pane.Left;
			m_NavigationBar.Top = m_Pane.Bottom;
			m_NavigationBar.Width = m_Pane.Width;
			m_NavigationBar.Height = heightNavigationBar;
		}

		/// <remarks>
		/// Adds a button to the NavigationBar
		/// </remarks>
		public void AddButton(UINavigationBarButton button)
		{
			m_NavigationBar.AddButton(button);
		}

		public void SelectFirstItem()
		{
			m_Parent.SelectItem(0);
		}

		public void BeginUpdate()
		{
			// Layout is suspended only when the locker reports unlocked, which is the first call
			// of a nested series; every call still locks.
			if(m_UpdateLocker.Unlocked)
			{
				SuspendLayout();
				m_Pane.SuspendLayout();
				m_NavigationBar.BeginUpdate();
			}
			m_UpdateLocker.Lock();
		}

		public  void EndUpdate()
		{
			m_UpdateLocker.Unlock();
			// The layout pass, bar update, resume and repaint run only once the locker reports
			// unlocked again, so each BeginUpdate needs a matching EndUpdate.
			if(m_UpdateLocker.Unlocked)
			{
				ReCalculate();
				m_NavigationBar.EndUpdate();
				m_Pane.ResumeLayout(true);
				ResumeLayout(true);
				Invalidate();
			}
		}

		public void UpdateControl()
		{
			BeginUpdate();
			
			BackColor = UISchema.Current.BackgroundColor;
			m_Pane.BackColor = UISchema.Current.BackgroundColor;

			EndUpdate();
		}

		public void DesignUpdate()
		{
			// Refreshes only at design time; at run time the call does nothing.
			if(DesignMode)
			{
				UpdateControl();
			}
		}

		public void SetTooltip(string text)
		{
			toolTip.SetToolTip(this, text);
		}

		public void DelTooltip()
		{
			// Removes every tooltip text this ToolTip holds, not only the one set on this control.
			toolTip.RemoveAll();
		}

		// Flag: Has Dispose already been called?
		bool disposed = false;

		protected override void Dispose( bool disposing )
		{
			// Checking if Dispose has already been called
			if(!disposed)
			{
				try
				{
					if (disposing)
					{
						DoneControl();
					}
					// Dispose has now been executed
					disposed = true;
				}
				finally
				{
					// Call the clean-up code of the base class
					base.Dispose(disposing);
				}
			}
		}

		protected override void OnResize(System.EventArgs e)
		{
			UpdateControl();
			base.OnResize(e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// While locked, or when the parent disallows updates, base painting runs; otherwise
			// only the border and the navigation bar are drawn, and a zero-size control draws
			// nothing.
			if(m_UpdateLocker.Unlocked && m_Parent.AllowUpdate)
			{
				if(Height > 0 && Width > 0)
				{
					Graphics g = pevent.Graphics;
					g.DrawRectangle(UISchema.Current.BorderColor.Pen, 0, 0, Width-1, Height-1);
					m_NavigationBar.Draw(g);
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
