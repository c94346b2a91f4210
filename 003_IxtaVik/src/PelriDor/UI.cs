/*
 * Hosts a ToolStripContainer with a menu strip in the top panel and a status strip in the bottom
 * panel, whose content panel holds a navigation pane, a vertical splitter and a data pane.
 * ReCalculateControl lays out those three from the navigation width percentage and a fixed border.
 * It runs on load, on content-panel resize, splitter drags, schema changes and the outermost
 * EndUpdate, but does nothing while the resize locker is held. Main and manager actions are handed
 * over on assignment by Done, SetParent and Init, while the navigation and data actions are stored
 * in their panes. Ctrl+digit and Ctrl+Alt+digit select navigation buttons and visible items, and
 * extra tool strips are placed in the top panel next to or below the existing ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	[TzCustomConfigClass]
	public class UI : UserControl
	{
		private System.ComponentModel.Container components;

		private System.Windows.Forms.ToolStripContainer toolStripContainer;
		private TzStatusStrip statusStrip;
		private TzMenuStrip menuStrip;

		/// <summary>
		/// Created in InitControl and set to null by DoneControl; the caption setters check for
		/// null, most other members use the panes directly.
		/// </summary>
		private UINavigationPane m_NavigationPane = null;
		private UIPaneData m_DataPane = null;

		private UISplitter m_SplitterVer = null;

		private UIMainActionBase m_Action = null;
		private UIManagerActionBase m_ManagerAction = null;

		/// <summary>
		/// Counts nested BeginUpdate calls; only the outermost BeginUpdate/EndUpdate pair suspends
		/// and resumes layout.
		/// </summary>
		private TzEventLocker m_UpdateLocker = new TzEventLocker();
		/// <summary>
		/// While locked, ReCalculateControl returns without moving anything; held during an update
		/// block and during teardown.
		/// </summary>
		private TzEventLocker m_ResizeLocker = new TzEventLocker();

		private float m_NavWidth = 20.0f;   // % of Tabwidth 
		private float m_DataHeight = 50.0f; // % of Tabheight 
		private int m_border = 3;          // around the TabControl
		/// <summary>
		/// Splitter width in pixels, also subtracted from the data pane's width.
		/// </summary>
		private int m_SplitterThickness = 3;

		/// <summary>
		/// Strip registered by AddLastBar; AddBar and RemoveBar use it to keep that strip
		/// positioned after the others.
		/// </summary>
		private TzToolStrip lastToolStrip = null;

		/// <summary>
		/// Raised after each assignment to DataAction, even when the same action is set again.
		/// </summary>
		public event System.EventHandler DataActionChanged;

        public UI()
        {
            InitControl();
		}

		public ToolStripContainer ToolStripContainer { get {return toolStripContainer;} }

        public TzMenuStrip MenuStrip { get { return menuStrip; } }

        public TzStatusStrip StatusStrip { get { return statusStrip; } }

        public UINavigationPane NavigationPane { get { return m_NavigationPane; } }

        public string NavigationCaption
        {
            get
            {
                return m_NavigationPane.Caption;
            }
            set
            {
                // After DoneControl has cleared the panes, this setter and the other caption
                // setters do nothing instead of throwing.
                if (m_NavigationPane != null)
                {
                    m_NavigationPane.Caption = value;
                }
            }
        }

        public int NavigationCaptionID
        {
            get
            {
                return m_NavigationPane.CaptionID;
            }
            set
            {
                if (m_NavigationPane != null)
                {
                    m_NavigationPane.CaptionID = value;
                }
            }
        }

        public string DataCaption
        {
            get
            {
                return m_DataPane.Caption;
            }
            set
            {
                if (m_DataPane != null)
                {
                    m_DataPane.Caption = value;
                }
            }
        }

        public int DataCaptionID
        {
            get
            {
                return m_DataPane.CaptionID;
            }
            set
            {
                if (m_DataPane != null)
                {
                    m_DataPane.CaptionID = value;
                }
            }
        }

        public Size DataPaneSize
        {
            get
            {
                return m_DataPane.PanelSize;
            }
        }

        [Browsable(false)]
        public UIMainActionBase Action
        {
            get
            {
                return m_Action;
            }
            // The outgoing action gets Done before the field changes; the new one is parented to
            // this control, then initialised. Assigning null only finishes the old action;
            // assigning the same instance again runs Done and then Init on it.
            set
            {
                if (m_Action != null)
                {
                    m_Action.Done();
                }
                m_Action = value;
                if (m_Action != null)
                {
                    m_Action.SetParent(this);
                    m_Action.Init();
                }
            }
        }

        [Browsable(false)]
        public UINavigationActionBase NavigationAction
        {
            get
            {
                return m_NavigationPane.Action;
            }
            set
            {
                m_NavigationPane.Action = value;
            }
        }

        [Browsable(false)]
        public UIDataActionBase DataAction
        {
            get
            {
                return m_DataPane.Action;
            }
            set
            {
                // The pane takes the action before the event fires, so DataActionChanged handlers
                // see the new one.
                m_DataPane.Action = value;
                if (DataActionChanged != null)
                {
                    DataActionChanged(this, EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        public UIManagerActionBase ManagerAction
        {
            get
            {
                return m_ManagerAction;
            }
            // Same hand-over as Action: Done on the old manager action, then SetParent and Init on
            // the new one.
            set
            {
                if (m_ManagerAction != null)
                {
                    m_ManagerAction.Done();
                }
                m_ManagerAction = value;
                if (m_ManagerAction != null)
                {
                    m_ManagerAction.SetParent(this);
                    m_ManagerAction.Init();
                }
            }
        }

        public float NavigationPaneWidthPercent
        {
            get
            {
                return m_NavWidth;
            }
            // Accepts 0 to 100 inclusive; outside that an Exception is thrown and the stored width
            // is left unchanged. A valid value is laid out at once unless resizing is frozen.
            set
            {
                if ( (value < 0) || (value > 100) )
                {
                    throw new Exception("Navigation Pane Width [0%..100%]");
                }
                m_NavWidth = value;
                ReCalculateControl();
            }
        }

        public float DataPaneHeightPercent
        {
            get
            {
                return m_DataHeight;
            }
            // Same 0..100 inclusive check as the navigation width; an out-of-range value throws
            // and leaves the stored height unchanged.
            set
            {
                if ((value < 0) || (value > 100))
                {
                    throw new Exception("Data Pane Height [0%..100%]");
                }
                m_DataHeight = value;
                ReCalculateControl();
            }
        }

        public int CountButtons
        {
            get
            {
                return Buttons.Count;
            }
        }

        /// <summary>
        /// The designer serializes the buttons inside the pane's collection rather than assigning a
        /// new collection.
        /// </summary>
        [TzConfigItem]
        [TypeConverter(typeof(UINavigationBarButtonConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UINavigationBarButtonCollection Buttons
        {
            get
            {
                return m_NavigationPane.Buttons;
            }
        }

        public UIPaneItems Items
        {
            get
            {
                return m_NavigationPane.Items;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return m_NavigationPane.SelectedIndex;
            }
            set
            {
                m_NavigationPane.SelectedIndex = value;
            }
        }

        public UINavigationBarButton SelectedButton
        {
            get
            {
                return m_NavigationPane.SelectedButton;
            }
            set
            {
                m_NavigationPane.SelectedButton = value;
            }
        }

        public UIPaneItem SelectedItem
        {
            get
            {
                return m_NavigationPane.SelectedItem;
            }
            set
            {
                m_NavigationPane.SelectedItem = value;
            }
        }

        [Browsable(false)]
        public bool AllowUpdate
        {
            get
            {
                // True only while no BeginUpdate is outstanding.
                return m_UpdateLocker.Unlocked;
            }
        }

        /// <summary>
        /// Lock raises the level first, so Level 1 marks the outermost call; only that call
        /// suspends layout, freezes ReCalculateControl and starts the panes' own updates. Each call
        /// must be paired with EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            m_UpdateLocker.Lock();
            if (m_UpdateLocker.Level == 1)
            {
                this.SuspendLayout();

                // Resize freeze
                m_ResizeLocker.Lock();

	            m_NavigationPane.BeginUpdate();
	            m_DataPane.BeginUpdate();
            }
        }

        /// <summary>
        /// Unwinds one level. At the outermost EndUpdate the resize freeze is lifted before
        /// ReCalculateControl, which would otherwise return at once; then the control repaints, the
        /// panes end their updates and layout resumes.
        /// </summary>
        public void EndUpdate()
        {
            m_UpdateLocker.Unlock();
            if (m_UpdateLocker.Level == 0)
            {
                // ReSize freeze
                m_ResizeLocker.Unlock();

                ReCalculateControl();
                this.Invalidate();

                m_NavigationPane.EndUpdate();
                m_DataPane.EndUpdate();
               
                this.ResumeLayout(true);
            }
        }

        public void AddButton(UINavigationBarButton button)
        {
            m_NavigationPane.AddButton(button);
        }

        /// <summary>
        /// Places the bar right of the panel's last control when it fits, else at the start of a
        /// new row. In an 800-wide panel whose last strip ends at 500, a bar 200 wide goes to (501,
        /// last.Top); one 350 wide goes to (0, last.Bottom + 1). If the panel is empty or its last
        /// control isn't a TzToolStrip, the bar keeps its own Location.
        /// </summary>
        public void AddLastBar(TzToolStrip bar)
        {
            lastToolStrip = bar;

            // Neue bar wird hinter der letzten positioniert
            int nbrBars = this.toolStripContainer.TopToolStripPanel.Controls.Count;
            if (nbrBars > 0)
            {
                TzToolStrip last = this.toolStripContainer.TopToolStripPanel.Controls[nbrBars - 1] as TzToolStrip;
                if (last != null)
                {
                    int width = toolStripContainer.TopToolStripPanel.Width;
                    if (bar.PreferredSize.Width + last.Right < width)
                    {
                        bar.Location = new Point(last.Right + 1, last.Top);
                    }
                    else
                    {
                        bar.Location = new Point(0, last.Bottom + 1);
                    }
                }
            }
            // Manager render mode makes the bar draw with the renderer that InitControl sets on
            // ToolStripManager.
            bar.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            toolStripContainer.TopToolStripPanel.Controls.Add(bar);
		}

        /// <summary>
        /// Once a last bar is registered, a new bar takes the Location of the panel's last control.
        /// Without one it is placed as AddLastBar places its bar: to the right if it fits,
        /// otherwise on the next row at x = 0.
        /// </summary>
        public void AddBar(TzToolStrip bar)
        {
            // Neue bar wird hinter der letzten oder an der Stelle der letzten positioniert
            int nbrBars = this.toolStripContainer.TopToolStripPanel.Controls.Count;
            if (nbrBars > 0)
            {
                TzToolStrip last = this.toolStripContainer.TopToolStripPanel.Controls[nbrBars - 1] as TzToolStrip;
                int width = this.toolStripContainer.TopToolStripPanel.Width;
                if (last != null)
                {
                    if (lastToolStrip != null)
                    {
                        bar.Location = last.Location;
                    }
                    else
                    {
                        if (bar.PreferredSize.Width + last.Right < width)
                        {
                            bar.Location = new Point(last.Right + 1, last.Top);
                        }
                        else
                        {
                            bar.Location = new Point(0, last.Bottom + 1);
                        }
                    }
                }
            }
            bar.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            this.toolStripContainer.TopToolStripPanel.Controls.Add(bar);
        }

        /// <summary>
        /// After removal, the registered last bar, if any, is moved next to the remaining
        /// TzToolStrip with the greatest right edge, not counting itself; when no such strip
        /// remains it stays where it is.
        /// </summary>
        public void RemoveBar(TzToolStrip bar)
        {
            this.toolStripContainer.TopToolStripPanel.Controls.Remove(bar);
            // Reposition last Bar
            if (lastToolStrip != null)
            {
                TzToolStrip last = null;
                foreach (Control cntrl in this.toolStripContainer.TopToolStripPanel.Controls)
                {
                    TzToolStrip tzStrip = cntrl as TzToolStrip;
                    if ((tzStrip != null) && (tzStrip != lastToolStrip))
                    {
                        if ((last == null) || (tzStrip.Right > last.Right))
                        {
                            last = tzStrip;
                        }
                    }
                }
                if (last != null)
                {
                    // The fit test adds the found strip's preferred width to the last bar's
                    // current right edge. If that sum is below the panel width, the last bar goes
                    // right after the found strip; otherwise to x = 0 one row below it.
                    if (last.PreferredSize.Width + lastToolStrip.Right < this.toolStripContainer.TopToolStripPanel.Width)
                    {
                        lastToolStrip.Location = new Point(last.Right + 1, last.Top);
                    }
                    else
                    {
                        lastToolStrip.Location = new Point(0, last.Bottom + 1);
                    }
                }
            }
        }

        public void DataControlAdd(Control control)
        {
            m_DataPane.ControlAdd(control);
        }

        public void DataControlRemove(Control control)
        {
            m_DataPane.ControlRemove(control);
        }

        public void DataControlRemove(Control control, bool disposing)
        {
            m_DataPane.ControlRemove(control, disposing);
        }

        /// <summary>
        /// The navigation pane's inner pane creates the items; the overload passes both enum values
        /// through.
        /// </summary>
        public UIPaneItem NewItem()
        {
            return m_NavigationPane.Pane.NewItem();
        }

        public UIPaneItem NewItem(Enum licenseItemType, Enum accessType)
        {
            return m_NavigationPane.Pane.NewItem(licenseItemType, accessType);
        }

        /// <summary>
        /// The index counts only the navigation bar's active buttons, and a valid choice also
        /// selects that button's first visible item. An index at or past the count returns false
        /// and changes nothing.
        /// </summary>
        public bool SelectButton(int index)
        {
            if (index < m_NavigationPane.NavigationBar.ActiveButtons.Count)
            {
                this.SelectedButton = m_NavigationPane.NavigationBar.ActiveButtons[index];
                this.SelectItem(0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Indexes the pane's visible items; returns false when the index is at or past their
        /// count, e.g. index 3 with 3 visible items.
        /// </summary>
        public bool SelectItem(int index)
        {
            if (index < m_NavigationPane.Pane.VisibleItems.Count)
            {
                this.SelectedItem = m_NavigationPane.Pane.VisibleItems[index];
                return true;
            }
            return false;
        }

		/// <summary>
		/// InitializeComponent must run first because it creates the content panel that receives
		/// the panes. Layout is computed before the panes are added. Then the renderer is
		/// installed, the default main action is assigned, which runs its SetParent and Init, and
		/// the splitter and schema handlers are attached.
		/// </summary>
		private void InitControl()
		{
            InitializeComponent();

            this.Name = "UI";
            this.BackColor = UISchema.Current.BackgroundColor;
            this.Dock = DockStyle.Fill;

            m_NavigationPane = new UINavigationPane(this);
            m_NavigationPane.Name = "NavigationPane";
            m_NavigationPane.TabIndex = 0;

            m_DataPane = new UIPaneData(this);
            m_DataPane.Name = "DataPane";
            m_DataPane.TabIndex = 1;

            m_SplitterVer = new UISplitter(this);
            m_SplitterVer.Name = "SplitterVer";
            m_SplitterVer.SplitterType = UISplitterType.Vertical;
            m_SplitterVer.TabStop = false;

            ReCalculateControl();
            toolStripContainer.ContentPanel.Controls.Add(m_NavigationPane);
            toolStripContainer.ContentPanel.Controls.Add(m_SplitterVer);
            toolStripContainer.ContentPanel.Controls.Add(m_DataPane);

            TzToolStripRenderer renderer = new TzToolStripRenderer();
            // ToolStripManager.Renderer is application-wide, so every strip in manager render
            // mode, including bars added later through AddBar, draws with this renderer.
            ToolStripManager.Renderer = renderer;

            this.Action = new UIMainActionBase();

            // Add EventHandler
            m_SplitterVer.OnSplit += new UISplitterEventHandler(m_SplitterVer_OnSplit);
            // SchemaChanged is reached through the type, so this handler stays referenced until
            // DoneControl removes it.
            UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

            m_NavigationPane.Focus();
		}
        /// <summary>
        /// Freezes resizing first so ReCalculateControl does nothing while the panes are torn down;
        /// the freeze is not lifted afterwards. Setting Action to null runs Done on the current
        /// main action.
        /// </summary>
        private void DoneControl()
        {
            // Resize freeze
            m_ResizeLocker.Lock();

            if (this.Action != null)
            {
                this.Action = null;
            }
            if (m_DataPane != null)
            {
                m_DataPane.Dispose();
                m_DataPane = null;
            }
            if (m_NavigationPane != null)
            {
                m_NavigationPane.Dispose();
                m_NavigationPane = null;
            }

            if (m_SplitterVer != null)
            {
                m_SplitterVer.OnSplit -= new UISplitterEventHandler(m_SplitterVer_OnSplit);
                m_SplitterVer.Dispose();
                m_SplitterVer = null;
            }

			toolStripContainer = new ToolStripContainer();
			statusStrip = new TzStatusStrip();
			menuStrip = new TzMenuStrip();
            if (this.menuStrip != null)
            {
                this.menuStrip.Dispose();
                this.menuStrip = null;
            }
            if (this.statusStrip != null)
            {
                this.statusStrip.Dispose();
                this.statusStrip = null;
            }

            if (this.toolStripContainer != null)
            {
                this.toolStripContainer.Dispose();
                this.toolStripContainer = null;
            }

            if (components != null)
            {
                components.Dispose();
            }

            // Remove EventHandler
            UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

        }

        /// <summary>
        /// Lays out the panes inside a border of m_border pixels. A 1000 x 600 panel at 20% gives
        /// the navigation pane (3, 3) sized 200 x 594, the splitter at x = 203 and 3 wide, and the
        /// data pane at x = 206 and 1000 - 200 - 3 - 6 = 791 wide, ending 3 pixels short of the
        /// right edge.
        /// </summary>
        private void ReCalculateControl()
        {
            // ReSize frozen -> no ReCalculation of positions, widths and heights
            if (m_ResizeLocker.Locked)
            {
                return;
            }
            ToolStripContentPanel panel = toolStripContainer.ContentPanel;
			int t = 0;
			int l = 0;
			int w = panel.Width;
			int h = panel.Height;
			int p = w - l;// pageWidth
			int q = h - t;// pageHeight
			
            // Navigationbar
            m_NavigationPane.Left = l + m_border;
            m_NavigationPane.Top = t + m_border;
            // The cast truncates: 20% of 999 is 199.8, which becomes 199.
            m_NavigationPane.Width = (int)((m_NavWidth * p) / 100);
            m_NavigationPane.Height = q - 2 * m_border;

            // Splitter
			m_SplitterVer.Left = m_NavigationPane.Right;
			m_SplitterVer.Top = m_NavigationPane.Top;
			m_SplitterVer.Width = m_SplitterThickness;
			m_SplitterVer.Height = q - m_border * 2;
            // Both splitter limits follow the page width, e.g. MinSize 900 for a 1000-wide panel.
            m_SplitterVer.MinExtra = 100;
            m_SplitterVer.MinSize = p - 100;

            // Data
            m_DataPane.Left = m_NavigationPane.Right + m_SplitterThickness;
            m_DataPane.Top = m_NavigationPane.Top;
            m_DataPane.Width = p - m_NavigationPane.Width - m_SplitterThickness - m_border * 2;
            m_DataPane.Height = q - m_border * 2;

        }

        /// <summary>
        /// Layout runs before base.OnLoad raises Load, so the panes match the panel size at that
        /// point.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            ReCalculateControl();
            base.OnLoad (e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // Applies as soon as the control is placed on a form; the minimum equals this
            // control's designer size of 640 x 480.
            if (this.ParentForm != null)
            {
                this.ParentForm.MinimumSize = new Size(640, 480);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Only the container is resized here; the panes follow through the content panel's
            // SizeChanged handler.
            this.toolStripContainer.Size = this.Size;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+1 to Ctrl+9 pick buttons 0 to 8 and Ctrl+0 the tenth, digit row and numpad
            // alike; adding Alt picks visible items the same way. The select result is returned
            // directly, so an out-of-range shortcut reports the key as unhandled without reaching
            // base.ProcessCmdKey.
            switch (keyData)
            {
                case Keys.Control | Keys.D1:
                case Keys.Control | Keys.NumPad1:  return SelectButton(0);
                case Keys.Control | Keys.D2:
                case Keys.Control | Keys.NumPad2:  return SelectButton(1);
                case Keys.Control | Keys.D3:
                case Keys.Control | Keys.NumPad3:  return SelectButton(2);
                case Keys.Control | Keys.D4:
                case Keys.Control | Keys.NumPad4:  return SelectButton(3);
                case Keys.Control | Keys.D5:
                case Keys.Control | Keys.NumPad5:  return SelectButton(4);
                case Keys.Control | Keys.D6:
                case Keys.Control | Keys.NumPad6:  return SelectButton(5);
                case Keys.Control | Keys.D7:
                case Keys.Control | Keys.NumPad7:  return SelectButton(6);
                case Keys.Control | Keys.D8:
                case Keys.Control | Keys.NumPad8:  return SelectButton(7);
                case Keys.Control | Keys.D9:
                case Keys.Control | Keys.NumPad9:  return SelectButton(8);
                case Keys.Control | Keys.D0: 
                case Keys.Control | Keys.NumPad0: return SelectButton(9);

                case Keys.Control | Keys.Alt | Keys.D1:
                case Keys.Control | Keys.Alt | Keys.NumPad1: return SelectItem(0);
                case Keys.Control | Keys.Alt | Keys.D2:
                case Keys.Control | Keys.Alt | Keys.NumPad2: return SelectItem(1);
                case Keys.Control | Keys.Alt | Keys.D3:
                case Keys.Control | Keys.Alt | Keys.NumPad3: return SelectItem(2);
                case Keys.Control | Keys.Alt | Keys.D4:
                case Keys.Control | Keys.Alt | Keys.NumPad4: return SelectItem(3);
                case Keys.Control | Keys.Alt | Keys.D5:
                case Keys.Control | Keys.Alt | Keys.NumPad5: return SelectItem(4);
                case Keys.Control | Keys.Alt | Keys.D6:
                case Keys.Control | Keys.Alt | Keys.NumPad6: return SelectItem(5);
                case Keys.Control | Keys.Alt | Keys.D7:
                case Keys.Control | Keys.Alt | Keys.NumPad7: return SelectItem(6);
                case Keys.Control | Keys.Alt | Keys.D8:
                case Keys.Control | Keys.Alt | Keys.NumPad8: return SelectItem(7);
                case Keys.Control | Keys.Alt | Keys.D9:
                case Keys.Control | Keys.Alt | Keys.NumPad9: return SelectItem(8);
                case Keys.Control | Keys.Alt | Keys.D0:
                case Keys.Control | Keys.Alt | Keys.NumPad0: return SelectItem(9);

                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

		/// <summary>
		/// Managed teardown runs only from Dispose(true); base disposal follows in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                DoneControl();
            }
            base.Dispose(disposing);
		}

        /// <summary>
        /// The content panel and all four tool strip panels take the current schema background,
        /// then layout is recomputed.
        /// </summary>
        private void UISchema_SchemaChanged()
        {
            this.toolStripContainer.ContentPanel.BackColor = UISchema.Current.BackgroundColor;
            this.toolStripContainer.TopToolStripPanel.BackColor = UISchema.Current.BackgroundColor;
            this.toolStripContainer.LeftToolStripPanel.BackColor = UISchema.Current.BackgroundColor;
            this.toolStripContainer.RightToolStripPanel.BackColor = UISchema.Current.BackgroundColor;
            this.toolStripContainer.BottomToolStripPanel.BackColor = UISchema.Current.BackgroundColor;
            ReCalculateControl();
        }

		/// <summary>
		/// Turns the drag into a new share of the panel width: a 200-pixel pane dragged by dx = 50
		/// in a 1000-wide panel gives (200 + 50) * 100 / 1000 = 25%, which ReCalculateControl then
		/// applies.
		/// </summary>
		private void m_SplitterVer_OnSplit(object sender, UISplitterEventArgs args)
		{
            ToolStripContentPanel panel = toolStripContainer.ContentPanel;
            int t = 0;
            int l = 0;
            int w = panel.Width;
            int h = panel.Height;
            int p = w - l;// pageWidth
            m_NavWidth = (m_NavigationPane.Width + args.dx) * 100.0f / p;
            ReCalculateControl();
        }

		private void m_SplitterHor_OnSplit(object sender, UISplitterEventArgs args)
		{
            ToolStripContentPanel panel = toolStripContainer.ContentPanel;
            int t = 0;
            int l = 0;
            int w = panel.Width;
            int h = panel.Height;
            int q = h - t;// pageHeight
            m_DataHeight = (m_DataPane.Height + args.dy) * 100.0f / q;
            ReCalculateControl();
        }

        /// <summary>
        /// Skips layout when there is no parent form or it is minimized, so the panes keep their
        /// current sizes.
        /// </summary>
        private void toolStripContainer_ContentPanel_SizeChanged(object sender, EventArgs e)
        {
            if ((ParentForm != null) 
             && (ParentForm.WindowState != FormWindowState.Minimized))
            {
                ReCalculateControl();
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Designer Unterstützung - Diese Methode nicht mit dem Code-Editor verändern.
		/// </summary>
		private void InitializeComponent()
		{
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip = new PelriDor.TzStatusStrip();
            this.menuStrip = new PelriDor.TzMenuStrip();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(640, 434);
            this.toolStripContainer.ContentPanel.SizeChanged += new System.EventHandler(this.toolStripContainer_ContentPanel_SizeChanged);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(640, 480);
            this.toolStripContainer.TabIndex = 0;
            this.toolStripContainer.Text = "toolStripContainer";
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menuStrip);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(640, 22);
            this.statusStrip.TabIndex = 0;
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(640, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // UI
            // 
            this.Controls.Add(this.toolStripContainer);
            this.Name = "UI";
            this.Size = new System.Drawing.Size(640, 480);
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
