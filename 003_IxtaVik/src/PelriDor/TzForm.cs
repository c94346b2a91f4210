/*
 * Base window that, on load, applies the current UI schema's icon and back color, runs the
 * localization hook, raises Load and then hands itself to the config manager's LoadItem before
 * pulling its location back into the working area. InitForm wires a localized caption, a tooltip
 * and two static subscriptions (the shared save-config event and schema changes), and DoneForm
 * saves config and undoes all of them when Dispose runs with m_AutoDone set. NormalLocation and
 * NormalSize follow the bounds only while the window state is Normal, so they keep the restore
 * bounds while maximized or minimized. A close message can be vetoed by CloseRequired handlers
 * before the base window procedure sees it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using IxtaVik;

namespace PelriDor
{
	[TzCustomConfigClass]
    public class TzForm : System.Windows.Forms.Form
    {
        #region Membros

        /// <summary>
        /// When true (the default), WndProc raises CloseRequired on each close message and lets
        /// handlers cancel it; when false, close goes straight to the base form.
        /// </summary>
        public bool IsGenerateCloseEvent
        {
            get { return m_IsGenerateCloseEvent; }
            set { m_IsGenerateCloseEvent = value; }
        }private bool m_IsGenerateCloseEvent = true;
        /// <summary>
        /// When true (the default), ApplySchema copies the schema background color into BackColor;
        /// set it to false to keep a form's own color across schema changes.
        /// </summary>
        public bool UseSchemaBackColor
        {
            get { return m_useSchemaBackColor; }
            set { m_useSchemaBackColor = value; }
        }
        private bool m_useSchemaBackColor = true;

        #endregion
        #region События
        /// <summary>
        /// Static, so one InvokeSaveConfig call reaches every TzForm whose InitForm has run and
        /// whose DoneForm has not yet unsubscribed.
        /// </summary>
        public static event NullEventHandler SaveConfigRequired;

        /// <summary>
        /// Static close veto raised from OnCloseRequired with the form as sender; any handler that
        /// sets Cancel stops the close.
        /// </summary>
        public static event CancelEventHandler CloseRequired;

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private TzEventLocker m_LockEvent;
        /// <summary>
        /// Localized caption source; it is null before InitForm and after DoneForm, which is why
        /// TextID, OnMouseEnter and DoneForm test it first.
        /// </summary>
        private TzLocalizationString m_Text;
        private ToolTip tooltip;

        /// <summary>
        /// Chosen by the constructor: m_AutoInit decides whether the constructor calls InitForm,
        /// and m_AutoDone whether Dispose calls DoneForm; when either is false, that step does not
        /// run automatically.
        /// </summary>
        private bool m_AutoInit;
        private bool m_AutoDone;

        /// <summary>
        /// Returns -1 while there is no localized caption; a value set before InitForm has run is
        /// silently dropped.
        /// </summary>
        public int TextID
        {
            get
            {
                if (m_Text == null)
                    return -1;

                return m_Text.LocalizationID;
            }
            set
            {
                if (m_Text != null)
                    m_Text.LocalizationID = value;
            }
        }

        /// <summary>
        /// Last bounds seen while WindowState was Normal; InitForm seeds them and OnLocationChanged
        /// and OnSizeChanged keep them current.
        /// </summary>
        private Point m_NormalLocation;
        private Size m_NormalSize;        

        /// <summary>
        /// Setting it moves the window at once, which raises OnLocationChanged and, in Normal
        /// state, writes the same value back into the field.
        /// </summary>
        [TzConfigItem]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Point NormalLocation
        {
            get { return m_NormalLocation; }
            set
            {
            	m_NormalLocation = value;
                Location = value;                     
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [TzConfigItem]
        public Size NormalSize
        {
            get { return m_NormalSize; }
            set
            {
            	m_NormalSize = value;
                Size = value;                
            }
        }

        /// <summary>
        /// Re-declared only so the config and designer attributes can be attached; it passes
        /// straight through to the base property.
        /// </summary>
        [TzConfigItem]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FormWindowState WindowState
        {
            get { return base.WindowState; }
            set { base.WindowState = value; }
        }

        /// <summary>
        /// A derived form that returns false turns LoadConfig and SaveConfig into no-ops.
        /// </summary>
        public virtual bool IsConfigActive
        {
            get { return true; }
        }

        /// <summary>
        /// Set the first time the form becomes visible, so SaveConfig writes nothing for a form
        /// that was never shown.
        /// </summary>
        private bool m_ExistConfigChanges;

        /// <summary>
        /// Set at the end of DoneForm; nothing in this class reads it.
        /// </summary>
        protected bool isDisposed;
        
        /// <summary>
        /// The default constructor always initializes during construction and tears down on
        /// dispose.
        /// </summary>
        public TzForm() : base()
        {
            m_AutoInit = true;
            m_AutoDone = true;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitForm();
        }

        public TzForm(bool autoInit, bool autoDone)
            : base()
        {
            // In time Serialize(XmlDocument xmlDoc)
            // и Deserialize(XmlDocument xmlDoc)
            // m_AutoInit and m_AutoDone is switched off

            m_AutoInit = autoInit;
            m_AutoDone = autoDone;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            if (m_AutoInit)
                InitForm();

        }

        /// <summary>
        /// Runs after InitializeComponent, so the localized string starts from the designer Text.
        /// The static subscriptions keep this form reachable from those events until DoneForm
        /// removes them.
        /// </summary>
        protected virtual void InitForm()
        {
            m_NormalLocation = Location;
            m_NormalSize = Size;

            tooltip = new ToolTip();

            m_LockEvent = new TzEventLocker();
            Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(@"IxtaVik.Resources.Icons.Obbenix.ico"));

            // The localized string pushes translated text back through Text_LocalizeString and
            // asks for the caption's screen area through Text_UpdateBoundsRequired.
            m_Text = new TzLocalizationString(Text);
            m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
            m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);

            SaveConfigRequired += new NullEventHandler(TzForm_SaveConfigRequired);
            UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
        }

        /// <summary>
        /// SaveConfig runs before anything is released, so the form's values are still intact when
        /// written. Detaching with new delegate instances works because delegate equality compares
        /// target and method.
        /// </summary>
        protected virtual void DoneForm()
        {		
			SaveConfig();
			
			if (tooltip != null)
            {
                tooltip.Dispose();
                tooltip = null;
            }

            if (m_Text != null)
            {
                m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
                m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
                m_Text.Dispose();
                m_Text = null;
            }       

            SaveConfigRequired -= new NullEventHandler(TzForm_SaveConfigRequired);
            UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

            if (components != null)
            {
                components.Dispose();
                components = null;
            }      

			isDisposed = true;
        }

        /// <summary>
        /// Localization control resources
        /// </summary>
        protected virtual void Localization()
        {
        }

        /// <summary>
        /// Runs on load and on every schema change; the icon is reloaded from the assembly
        /// resources each time.
        /// </summary>
        protected virtual void ApplySchema()
        {
            Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(@"IxtaVik.Resources.Icons.Obbenix.ico"));
            
            if (UseSchemaBackColor)
              BackColor = UISchema.Current.BackgroundColor;
        }

        protected virtual void OnLocalized()
        {
        }

        /// <summary>
        /// Derived forms can override this to act before or instead of the static event; calling
        /// the base keeps CloseRequired handlers running.
        /// </summary>
        protected virtual void OnCloseRequired(CancelEventArgs args)
        {
            TzDelegateProvider.GenerateEvent(CloseRequired, this, args);

        }

        /// <summary>
        /// Fans out to every subscribed form's SaveConfig; each form still skips writing unless its
        /// config is active and it has been shown.
        /// </summary>
        public static void InvokeSaveConfig()
        {
            if (SaveConfigRequired!=null)
                SaveConfigRequired();
                
        }

        public void SetTooltip(string text)
        {
            if (tooltip != null)
                tooltip.SetToolTip(this, text);
        }

        public void DelTooltip()
        {
            if (tooltip != null)
                tooltip.RemoveAll();
        }

        /// <summary>
        /// After loading, only a left or top edge lying beyond the working area, or a negative
        /// coordinate, is moved. Example: a 1920-wide area and a 400-wide form at X 2000 gives X
        /// 1520; X -300 gives X 0. The negative checks run last, so a form wider than the area ends
        /// at 0.
        /// </summary>
        public virtual void LoadConfig()
        {
            if (!IsConfigActive)
                return;

            // Layout is suspended so the successive Location assignments do not each trigger a
            // layout pass; ResumeLayout(true) performs one at the end.
            this.SuspendLayout();
            
            TzConfigManager.Instance.LoadItem(this);
             
            Size screenSize = SystemInformation.WorkingArea.Size;
            if (Location.X > screenSize.Width)
                Location = new Point(screenSize.Width - Width, Location.Y);

            if (Location.Y > screenSize.Height)
                Location = new Point(Location.X, screenSize.Height - Height);

            if (Location.X < 0)
                Location = new Point(0, Location.Y);

            if (Location.Y < 0)
                Location = new Point(Location.X, 0);

            this.ResumeLayout(true);
        }


        public virtual void SaveConfig()
        {
            if (IsConfigActive && m_ExistConfigChanges)
            {
                TzConfigManager.Instance.SaveItem(this);
            }
        }

        /// <summary>
        /// Every visibility change, showing or hiding, re-activates the owner; becoming visible
        /// marks the form as having config to save.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Owner != null)
                Owner.Activate();

            if (Visible)
                m_ExistConfigChanges = true;
        }

        /// <summary>
        /// Returning without calling base swallows the close message, so the window stays open.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 16 && IsGenerateCloseEvent) // WM_CLOSE
            {
                CancelEventArgs args = new CancelEventArgs();
                OnCloseRequired(args);

                if (args.Cancel)
                    return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// The tooltip text comes from the localized caption and is attached to the form itself;
        /// OnMouseLeave removes every tooltip again.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (m_Text != null)
                SetTooltip(m_Text.ToolTipText);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            DelTooltip();
        }

        /// <summary>
        /// Order: DialogResult reset, schema, localization, then base.OnLoad raises Load, and only
        /// after that LoadConfig, so Load handlers run before the stored configuration is applied.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            DialogResult = DialogResult.None;

            ApplySchema();

            Localization();

            base.OnLoad(e);

            LoadConfig();
        }

        /// <summary>
        /// Moves while maximized or minimized are ignored, so NormalLocation keeps the restore
        /// position.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            if (WindowState == FormWindowState.Normal)
                m_NormalLocation = Location;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (WindowState == FormWindowState.Normal)
                m_NormalSize = Size;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (Owner != null)
                Owner.Activate();
        }

        /// <summary>
        /// Shortcuts are caught before the focused control sees them; returning true stops further
        /// processing. Escape closes the form only when it is shown modally.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Alt-Ctrl-Shift-D
            if (keyData == (Keys.Alt | Keys.Control | Keys.Shift | Keys.D))
            {
                TzTypesSettings.isDebugMode = !TzTypesSettings.isDebugMode;
                MessageBox.Show(this, TzTypesSettings.isDebugMode ? "Show Debug Information" : "Hide Debug Information");
                return true;
            }

            // Alt-Ctrl-Shift-M
            if (keyData == (Keys.Alt | Keys.Control | Keys.Shift | Keys.M))
            {
                // Working set is read before and after the clear and shown in integer kilobytes,
                // e.g. 52,428,800 bytes shows as 51200 Kb; Result is negative if the working set
                // grew.
                long mBefore = Environment.WorkingSet;
                TzUtils.ClearMemory();
                long mAfter = Environment.WorkingSet;

                MessageBox.Show(this, "Before: " + mBefore / 1024 + " Kb" + Environment.NewLine +
                    "After: " + mAfter / 1024 + " Kb" + Environment.NewLine +
                    "Result: " + (mBefore-mAfter) / 1024 + " Kb",
                    "Clear Memory", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            if (Modal && keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// With m_AutoDone false, DoneForm is skipped here and the static subscriptions stay in
        /// place until DoneForm is called some other way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_AutoDone)
            {
                DoneForm();
            }
            base.Dispose(disposing);
        }

        #region Event Handler

        private void TzForm_SaveConfigRequired()
        {
            SaveConfig();
        }       
       
        /// <summary>
        /// The handler checks InvokeRequired because SchemaChanged can arrive on a thread other
        /// than the form's; Invoke runs ApplySchema synchronously on the form's thread.
        /// </summary>
        private void UISchema_SchemaChanged()
        {
			if (InvokeRequired)
			{
				Invoke(new NullEventHandler(ApplySchema));
				return;
			}

			ApplySchema();
		}

        /// <summary>
        /// Applies the translated caption, then lets derived forms react through OnLocalized.
        /// </summary>
        private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            Text = args.Text;
            OnLocalized();
        }

        /// <summary>
        /// Reports the title-bar strip: the form's location and width with the system caption
        /// height.
        /// </summary>
        private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            args.Bounds = new Rectangle(Location, new Size(Width, SystemInformation.CaptionHeight));
        }

        #endregion


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "TzForm";
            this.Text = "TzForm";
        }
        #endregion
    }
}
