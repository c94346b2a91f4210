/*
 * A fill-docked control that paints its own caption, separator line and thick border. It hosts a
 * TzReadingContainer, whose Items it exposes, plus an optional Open button at the top right. The
 * background is drawn into an off-screen bitmap unless the control has no area or is inside
 * BeginUpdate/EndUpdate, and CalculateSize repositions the children on every resize. When
 * ConfigActive is true, TzConfigManager loads the pane's settings when it gets a parent and saves
 * them when it loses one. OpenButtonClicked forwards the button's clicks, while SettingsChanged is
 * raised only through the internal OnSettingsChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using IxtaVik;

namespace PelriDor
{
	#region TzReadingPane
  
	[TzCustomConfigClass()]
  public class TzReadingPane: UserControl
  {
    private System.ComponentModel.Container components = null;
    private TzReadingContainer m_ReadingContainer;
    private string m_Caption;
    /// <summary>
    /// The caption format, font and pen are static, built on first use and shared by every
    /// instance; nothing here disposes them.
    /// </summary>
    private static StringFormat m_FormatCaption;
    private static Font m_FontCaption;
    private static Pen m_PenRect;
    private TzButton m_BtnOpen;

    #region Events

    public event EventHandler OpenButtonClicked;
    public event EventHandler SettingsChanged;

    #endregion

    public static StringFormat FormatCaption
    {
        get
        {
            if (m_FormatCaption == null)
            {
                m_FormatCaption = new StringFormat();
                m_FormatCaption.Alignment = StringAlignment.Near;
                m_FormatCaption.LineAlignment = StringAlignment.Center;
                m_FormatCaption.FormatFlags = StringFormatFlags.NoWrap;
                m_FormatCaption.Trimming = StringTrimming.EllipsisCharacter;
            }
            return m_FormatCaption;
        }
    }

    public static Font FontCaption
    {
        get
        {
            if (m_FontCaption == null)
            {
                m_FontCaption = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)));
            }
            return m_FontCaption;
        }
    }

    public static Pen PenRect
    {
        get
        {
            if (m_PenRect == null)
            {
                // The 8-pixel pen is centred on lines along the outer edges, so only about half of
                // its width falls inside the control.
                m_PenRect = new Pen(Brushes.DimGray, 8);
            }
            return m_PenRect;
        }

    }

		#region ctor, Dispose

		public TzReadingPane()
		{
			Name = "ReadingPane";
      m_LockUpdate = new TzEventLocker();
      m_ReadingContainer = new TzReadingContainer(this);
			m_ReadingContainer.Name = "ReadingContainer";
			m_ReadingContainer.TabIndex = 0;

      m_BtnOpen = new TzButton();
      m_BtnOpen.Name = "ReadingButton";
      m_BtnOpen.FlatStyle = FlatStyle.System;
      m_BtnOpen.Text = "Open...";
      m_BtnOpen.Click += new EventHandler(m_BtnOpen_Click);
      m_BtnOpen.TabIndex = 1;
      // The m_IsVisibleButton initializer has already run by this point, so the button starts
      // hidden.
      m_BtnOpen.Visible = m_IsVisibleButton;

      // InitializeComponent sets a 760x504 size, which raises OnResize and lays out the child
      // controls already created above. CalculateSize then runs again after the styles are set.
      InitializeComponent();

      TabStop = false;
      Dock = DockStyle.Fill;
      BackColor = SystemColors.Window;
      // Painting everything in WM_PAINT with double buffering avoids the flicker of a separate
      // background erase. OnPaintBackground below draws the whole surface.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
      CalculateSize();
			Controls.Add(m_ReadingContainer);
      Controls.Add(m_BtnOpen);
		}

    /// <summary>
    /// Write-only; the value goes straight to the button's TextID.
    /// </summary>
    public int ButtonOpenID
    {
        set { m_BtnOpen.TextID = value; }
    }

		#endregion

		#region Properties

    [Browsable(true)]
		public string Caption
		{
			get { return m_Caption; }
			set
			{
				if(m_Caption != value)
				{
					m_Caption = value;
					Invalidate();
				}
			}
		}

		[Editor(typeof(ReadingItemCollectionEditor),
		typeof(System.Drawing.Design.UITypeEditor))]
    [TzConfigItem()]
		[TypeConverter(typeof(System.ComponentModel.CollectionConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadingItemCollection Items
		{
			get { return m_ReadingContainer.Items; }
		}

    TzEventLocker m_LockUpdate;

		/// <summary>
		/// False while the control has no area or BeginUpdate calls are still outstanding.
		/// OnPaintBackground then skips the custom drawing.
		/// </summary>
		public bool AllowUpdate
		{
			get { return (Width > 0 && Height > 0 && m_LockUpdate.Unlocked); }
		}

    bool m_IsVisibleButton = false;
    public bool IsButtonVisible
    {
        get { return m_IsVisibleButton; }
        set { m_IsVisibleButton = value; m_BtnOpen.Visible = m_IsVisibleButton; }
    }

    public TzReadingContainer ReadingContainer
    {
        get { return m_ReadingContainer; }
    }

    private bool m_configActive = true;
    public bool ConfigActive
    {
      get
      {
        return m_configActive;
      }
      set
      {
        m_configActive = value;
      }
    }

    #endregion

		#region Public Methods

		public void BeginUpdate()
		{
			m_LockUpdate.Lock();
		}

		/// <summary>
		/// Repaints only if the locker reports Unlocked after this call.
		/// </summary>
		public void EndUpdate()
		{
			m_LockUpdate.Unlock();
			if (m_LockUpdate.Unlocked)
			{
				Invalidate();
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Insets the reading container 12 pixels left and right, from y 36 down to 8 pixels above
		/// the bottom; at 760x504 it sits at (12,36) with size 736x460. The button is right-aligned
		/// 12 pixels from the edge at y 6. It is shown only if its left edge would lie past x 200
		/// and IsButtonVisible is set; for example, a 75-pixel button in a 760-wide pane gets x
		/// 673.
		/// </summary>
		private void CalculateSize()
		{
			SuspendLayout();

			m_ReadingContainer.Location = new Point(12, 36);
			m_ReadingContainer.Size = new Size(Width - 24, Height - 44);

      int pos = Width - 12 - m_BtnOpen.Width;
      m_BtnOpen.Visible = false;
      if (pos > 200)
      {
        m_BtnOpen.Location = new Point(pos, 6);
        m_BtnOpen.Visible = m_IsVisibleButton;
      }

			ResumeLayout(false);
		}

		#endregion


    #region Events

    internal void OnSettingsChanged()
    {
        if (SettingsChanged != null)
        {
            SettingsChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Settings are loaded when the pane gets a parent and saved when it loses one, both before the
    /// base raises ParentChanged. When ConfigActive is false, both are skipped.
    /// </summary>
    protected override void OnParentChanged(EventArgs e)
    {
        if (ConfigActive)
        {
            if (Parent != null)
            {
                TzConfigManager.Instance.LoadItem(this);
            }
            else
            {
                TzConfigManager.Instance.SaveItem(this);
            }
        }

        base.OnParentChanged(e);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize (e);
      CalculateSize();
      Invalidate();
    }

    /// <summary>
    /// Disposes the reading container explicitly alongside the components container; the static
    /// drawing resources are left alone.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
        if (m_ReadingContainer != null)
        {
          m_ReadingContainer.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Draws into a bitmap of the control's size and copies it in one call. The bitmap gets the
    /// window fill, the caption in a 24-pixel band from (16,8) trimmed with an ellipsis, a gray
    /// rule at y 32 just above the container's top at 36, and the border as four segments.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
      if (AllowUpdate)
      {
        Bitmap imgBackground = new Bitmap(Width, Height);
        Graphics graphics = Graphics.FromImage(imgBackground);
        
        graphics.FillRectangle(SystemBrushes.Window, 0, 0, Width, Height);

        // Caption
        graphics.DrawString(m_Caption, FontCaption, Brushes.Black, new Rectangle(new Point(16, 8), new Size(Width - 16, 24)), FormatCaption);

        graphics.DrawLine(Pens.DarkGray, new Point(12, 32), new Point(Width - 12, 32));

        graphics.DrawLines(PenRect, new Point[] { new Point(0, 0), new Point(Width, 0), new Point(Width, 0), new Point(Width, Height), new Point(Width, Height), new Point(0, Height), new Point(0, Height), new Point(0, 0) });
        pevent.Graphics.DrawImage(imgBackground, 0, 0);

        graphics.Dispose();
        imgBackground.Dispose();
      }
      else
      {
        // With no size, or during an update, only the default background is painted, without
        // caption or border.
        base.OnPaintBackground(pevent);
      }
    }

		#endregion



    /// <summary>
    /// Forwards the button as sender, not the pane.
    /// </summary>
    void m_BtnOpen_Click(object sender, EventArgs e)
    {
        if (OpenButtonClicked != null)
        {
            OpenButtonClicked(sender, e);
        }
    }


		#region Designer generated Code

		private void InitializeComponent() 
		{
			this.SuspendLayout();
			// 
			// ReadingPane
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "ReadingPane";
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Size = new System.Drawing.Size(760, 504);
			this.ResumeLayout(false);

		}

		#endregion

  }

	#endregion



}
