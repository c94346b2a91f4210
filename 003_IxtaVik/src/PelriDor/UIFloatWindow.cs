/*
 * Floating tool window that hosts a UIBarBase under a small title panel. Dragging the title panel
 * moves the window, and each move asks the UIBarManager whether the window's bounds reach a dock
 * position; if so, the bar is handed back to the manager and the window closes and disposes
 * itself. Double-clicking the title returns the bar to its previous container instead. The window
 * hides and reappears with its parent form's activation and resizes to follow the bar's size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PelriDor
{
  public class UIFloatWindow : System.Windows.Forms.Form
  {
    #region Constants
    /// <summary>
    /// Win32 window, extended window and class style bits used by CreateParams.
    /// </summary>
    public const int WS_CHILDWINDOW = 0x40000000;
    public const int WS_VISIBLE = 0x10000000;
    public const int WS_CLIPSIBLINGS = 0x4000000;
    public const int WS_CLIPCHILDREN = 0x2000000;
    public const int WS_EX_TOOLWINDOW = 0x80;
    public const int WS_EX_TOPMOST = 0x8;
    public const int CS_DBLCLKS = 0x8;
    public const int WS_EX_CONTROLPARENT = 0x10000;
    #endregion
    #region Custom classes
    #region Title Panel
    class UITopPanel : Panel
		{
			private UIFloatWindow m_parent;
			private bool m_bBarMoved;
			private Point m_startLocation;
			private Point m_startPoint;

      public UITopPanel(UIFloatWindow parent)
			{
				m_parent = parent;
				Height = 16;
			}
			
      /// <summary>
      /// Records the screen cursor and window position and captures the mouse so the drag continues
      /// outside the panel.
      /// </summary>
      public void BeginMove()
			{
				m_bBarMoved = true;
				Capture = true;
				m_startPoint = Cursor.Position;
				m_startLocation = Parent.Location;
				Cursor = Cursors.SizeAll;
			}

      protected override void OnMouseDown(MouseEventArgs e)
			{
				if (FindForm() != null)
					FindForm().BringToFront();

				if (e.Button == System.Windows.Forms.MouseButtons.Left)
					BeginMove();

				base.OnMouseDown(e);
			}

      protected override void OnMouseMove(MouseEventArgs e)
			{
				if (m_bBarMoved && m_startPoint != Cursor.Position)
				{
					Point newLocation = m_startLocation;
					// Moves the window by the cursor's travel since BeginMove: a window at (50,40)
					// with the cursor going from (100,100) to (130,90) ends up at (80,30).
					newLocation.Offset(-(m_startPoint.X - Cursor.Position.X), -(m_startPoint.Y - Cursor.Position.Y));
					Parent.Location = newLocation;
				}
				// Starts a drag when the left button is held during a move while no drag is
				// active.
				if (!m_bBarMoved && e.Button == System.Windows.Forms.MouseButtons.Left)
					BeginMove();

				base.OnMouseMove(e);
			}

      protected override void OnMouseUp(MouseEventArgs e)
			{
				if (Capture || m_bBarMoved)
				{
					Capture = false;
					m_bBarMoved = false;
					Cursor = Cursors.Default;
				}

				base.OnMouseUp(e);
			}

      protected override void OnPaint(PaintEventArgs e)
			{
				TzUIDrawManager.DrawManager.DrawTopPanel(Text, this, e.Graphics);
			}

      protected override void OnDoubleClick(EventArgs e)
			{
				m_parent.DockBarToContainer();
			}
		}
    #endregion
    #endregion
    #region Fields
    UITopPanel m_topPanel;

    UIBarBase m_innerBar;
    UIBarManager m_barManager;

    private System.ComponentModel.Container components = null;

		/// <summary>
		/// True while Show places the window, so OnLocationChanged does not dock it and
		/// OnPaintBackground skips drawing.
		/// </summary>
		private bool m_update = false;
		private Form m_parentForm;
    #endregion

    #region Static
    public static void Show(UIBarBase bar, UIBarManager barManager, Form parentForm)
		{
			UIFloatWindow window = new UIFloatWindow(bar, parentForm);
			window.BarManager = barManager;
            Point location = System.Windows.Forms.Cursor.Position;
            // Keeps the window inside the parent's right edge: with the cursor at X 900, width 200
            // and parent Right 1000, X becomes 700.
            if (location.X + window.Width > parentForm.Right)
                location.X -= window.Width;
            bar.Position = UIBarPosition.None;
			// Show(Point) starts a drag at once, so the bar follows the cursor.
			window.Show(location);
		}
    #endregion

    public UIFloatWindow(UIBarBase bar, Form parentForm)
		{
      base.Hide();

      ResizeRedraw = true;

			m_innerBar = bar;
			m_innerBar.Position = UIBarPosition.None;
			m_topPanel = new UITopPanel(this);
			m_innerBar.Height = 25;

			Controls.Add(m_topPanel);
			Controls.Add(m_innerBar);
			
      ResizeForm();

			m_parentForm = parentForm;

			m_parentForm.Deactivate += new System.EventHandler(m_parentForm_Deactivate);
			m_parentForm.Activated += new System.EventHandler(m_parentForm_Activated);
			
      m_innerBar.Disposed += new System.EventHandler(m_innerBar_Disposed);
			m_innerBar.SizeChanged += new EventHandler(m_innerBar_SizeChanged);

			InitializeComponent();
		}

		public UIBarManager BarManager
		{
			get { return m_barManager; }
			set { m_barManager = value; }
		}

    public new void Show(Point location)
		{
			m_update = true;
            base.Show();
            Location = location;
			m_update = false;
			// Repaints the background that was skipped while m_update was set.
			base.Invalidate();
			m_topPanel.BeginMove();
		}

    private void ResizeForm()
		{
      m_topPanel.Location = new System.Drawing.Point(3, 3);
      m_innerBar.Location = new System.Drawing.Point(3, m_topPanel.Bottom);

      m_topPanel.Width = m_innerBar.Width;
      m_topPanel.Text = m_innerBar.Text;

			GraphicsPath path = new GraphicsPath();
			// The 3 pixel border on each side adds 6; a 200 by 25 bar under the 16 pixel title
			// makes a 206 by 47 window.
			path.AddRectangle(new Rectangle(0, 0, m_innerBar.Width + 6, m_topPanel.Height + m_innerBar.Height + 6));
			Region = new Region(path);

			path.Dispose();

			Height = m_topPanel.Height + m_innerBar.Height + 6;
			Width = m_innerBar.Width + 6;
		}

		private void DockBarToContainer()
		{
			// With no previous container the double-click does nothing.
			if (m_innerBar.PrevBarContainer != null)
			{
				Hide();
				Controls.Remove(m_innerBar);

				m_innerBar.Position = m_innerBar.PrevBarContainer.Position;
				BarManager.AddBar(m_innerBar);

				m_innerBar.SizeChanged -= new EventHandler(m_innerBar_SizeChanged);
				Close();
				Dispose();
			}
		}
    protected override void Dispose( bool disposing )
    {
			// Parent form handlers are removed on every Dispose call so the form no longer shows
			// or hides this window.
			m_parentForm.Deactivate -= new System.EventHandler(m_parentForm_Deactivate);
			m_parentForm.Activated -= new System.EventHandler(m_parentForm_Activated);			

			if (m_innerBar != null)
			{
				m_innerBar.Disposed -= new System.EventHandler(m_innerBar_Disposed);

				// Clearing the bar makes OnLocationChanged skip docking from then on.
				m_innerBar = null;
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
    }


		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				System.Windows.Forms.CreateParams cp = base.CreateParams;  
				// Replaces the styles rather than adding to them: a visible topmost tool window
				// with no parent handle that receives double-click messages.
				cp.ClassStyle = CS_DBLCLKS;
				cp.Style = WS_CHILDWINDOW | WS_VISIBLE | WS_CLIPSIBLINGS | WS_CLIPCHILDREN;
				cp.ExStyle = WS_EX_TOPMOST | WS_EX_TOOLWINDOW | WS_EX_CONTROLPARENT;
				cp.Parent = IntPtr.Zero;
				return cp;
			}
		}

    protected override void OnLocationChanged(EventArgs e)
		{
			int dockLine = 0;
			// BarManager is called unconditionally here, so it must be set before the window first
			// moves.
			UIBarPosition pos = BarManager.GetBarFromPoints(Bounds, out dockLine);

			if (pos != UIBarPosition.None && !m_update && m_innerBar != null)
			{
				Hide();
				Controls.Remove(m_innerBar);

				m_innerBar.Position = pos;
				m_innerBar.DockLine = dockLine;
				BarManager.AddBar(m_innerBar);

				m_innerBar.SizeChanged -= new EventHandler(m_innerBar_SizeChanged);
				Close();
				Dispose();
			}

			base.OnLocationChanged(e);
		}

    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
			// No base call: the draw manager paints the whole background, except while Show is
			// placing the window.
			if (m_update)
				return;

      TzUIDrawManager.DrawManager.DrawFloatWindowBorder(this, pevent.Graphics);
    }

    private void InitializeComponent()
    {
			components = new System.ComponentModel.Container();
    }

		private void m_innerBar_Disposed(object sender, EventArgs e)
		{
			// The bar was disposed elsewhere, so the window closes with it.
			Close();
			Dispose();
		}

		private void m_parentForm_Activated(object sender, EventArgs e)
		{
      Show();
		}

		/// <summary>
		/// The window is hidden while the parent form is inactive and shown again on its
		/// activation.
		/// </summary>
		private void m_parentForm_Deactivate(object sender, EventArgs e)
		{
			Hide();
		}

		private void m_innerBar_SizeChanged(object sender, EventArgs e)
		{
			ResizeForm();
		}
  }
}
