/*
 * Windows Forms tool strips and strip items wired to the application's localization, access-rights
 * and UI schema services. Localized controls build a TzLocalizationString from TextID and their
 * current text when they get a parent, show its text, rewrite Text on each LocalizeString event,
 * and unhook and dispose it when the parent goes away. Access-aware items follow TzAccessManager's
 * AccessUpdated event, marshalled onto the parent's thread: menu items become disabled, while the
 * drop-down button and combo box become hidden and filter other visibility requests. The strips
 * repaint on UISchema.SchemaChanged, and the combo boxes add a once-per-drop-down change event and
 * per-item fonts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;

using IxtaVik;

namespace PelriDor
{
	/// <summary>Localization aware StatusStrip</summary>
	public class TzStatusStrip : StatusStrip
	{
		#region Localization support ---------------------

		/// <summary>Localization string</summary>
		private TzLocalizationString locText;

		/// <summary>Gets/Sets localization ID</summary>
		public int TextID
		{
			// Only a setter is exposed. Before the strip has a parent the id is just kept in
			// textID and read when the localization string is built; once locText exists the id is
			// also pushed into it so the next localization uses the new id.
			set
			{
				textID = value;
				if (locText != null)
					locText.LocalizationID = value;
			}
		}
		/// <summary>
		/// -1 is the id handed to TzLocalizationString when TextID was never assigned.
		/// </summary>
		private int textID = -1;

		#endregion

        public TzStatusStrip()
            : base()
        {
        }

        #region Overriden methods

		/// <summary>
		/// Getting a parent builds the localization string from textID and the designer text, shows
		/// its text at once, and listens for re-localization and schema changes. Losing the parent
		/// undoes both. The base call runs last, after Text already holds the localized value.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			if (this.Parent != null)
			{
				locText = new TzLocalizationString(textID, Text);
				locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
				// Shows the localized value now instead of waiting for a LocalizeString event.
				Text = locText.Text;

                // SchemaChanged is reached through the UISchema type, so it is a static event and
                // its handler list keeps this strip reachable until the handler is removed on
                // detach or in Dispose.
                UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(ApplySchema);
			}
			else
			{
				if (locText != null)
				{
					// Removal works with a fresh delegate instance because delegates for the same
					// method on the same target compare equal.
					locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
					locText.Dispose();
					locText = null;
				}

                UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(ApplySchema);
			}

			base.OnParentChanged(e);
		}

		/// <summary>
		/// Repeats the detach cleanup so a strip disposed while it still has a parent also releases
		/// locText and the schema handler.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (locText != null)
				{
					locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
					locText.Dispose();
					locText = null;
				}
				UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(ApplySchema);
				// Events is the component's own handler list; disposing it drops the handlers
				// stored there before the base disposal runs.
				Events.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// Only requests a repaint; painting code such as TzToolStripRenderer reads the
		/// UISchema.Current colours each time it draws.
		/// </summary>
		private void ApplySchema()
		{
			Invalidate();
		}

		#region Events
		
		/// <summary>
		/// LocalizeString handler: replaces the shown text with the newly localized one.
		/// </summary>
		private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
		}

		#endregion
	}


    #region TzConfigable_ToolStrip

    /// <summary>Configurable ToolStrip</summary>
    [TzCustomConfigClassAttribute()]
    public class TzToolStrip : ToolStrip
    {
        /// <summary>Localization string</summary>
        private TzLocalizationString locText;

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStrip()
            : base()
        {
        }
        /// <summary>
        /// Text set here, before any parent exists, becomes the fallback text passed to
        /// TzLocalizationString in OnParentChanged.
        /// </summary>
        public TzToolStrip(string text)
            : base()
        {
            Text = text;
        }

        #endregion

        #region Localization support

        /// <summary>
        /// -1 is what TzLocalizationString receives when TextID is never assigned.
        /// </summary>
        private int textID = -1;
        /// <summary>Gets/Sets localization ID</summary>
        public int TextID
        {
            // Write-only, as on TzStatusStrip: kept for the next parent attach and forwarded to an
            // existing locText.
            set
            {
                textID = value;
                if (locText != null)
                    locText.LocalizationID = value;
            }
        }

        #endregion

        /// <summary>
        /// Passes straight through to base.Location; the new declaration only adds
        /// TzConfigItemAttribute, so code holding a plain ToolStrip reference still reaches the
        /// base property directly.
        /// </summary>
        [TzConfigItemAttribute()]
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                base.Location = value;
            }
        }

        /// <summary>
        /// Same pass-through as Location, for Size.
        /// </summary>
        [TzConfigItemAttribute()]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        /// <summary>
        /// Starts true; read and written only through ConfigActive.
        /// </summary>
        private bool m_configActive = true;
        public bool ConfigActive
        {
            get { return m_configActive; }
            set { m_configActive = value; }
        }

        #region Overriden methods

        /// <summary>
        /// Same attach/detach pattern as TzStatusStrip.OnParentChanged: localization and schema
        /// hooks exist only while Parent is non-null.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (this.Parent != null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
                Text = locText.Text;

                UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(ApplySchema);
            }
            else
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }

                UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(ApplySchema);
            }

            base.OnParentChanged(e);
        }

        /// <summary>
        /// Besides the shared cleanup, removes a handler for the instance method
        /// OnUserPreferenceChanged from the static SystemEvents.UserPreferenceChanged event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // CreateDelegate binds by name to this instance, with the true argument making
                    // the name match case-insensitive; any exception from binding or removal is
                    // swallowed so the rest of disposal still runs.
                    Microsoft.Win32.SystemEvents.UserPreferenceChanged -= (Microsoft.Win32.UserPreferenceChangedEventHandler)Delegate.CreateDelegate(typeof(Microsoft.Win32.UserPreferenceChangedEventHandler), this, "OnUserPreferenceChanged", true);
                }
                catch
                {
                }
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }
                UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(ApplySchema);
                Events.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Repaint-on-schema-change handler, as on the status strip.
        /// </summary>
        private void ApplySchema()
        {
            Invalidate();
        }

        /// <summary>
        /// LocalizeString handler: shows the newly localized text.
        /// </summary>
        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        #endregion
    }

    #endregion

    #region TzConfigable_ToolStripMenuItem
    /// <summary>ToolStripMenuItem supports access system</summary>
    public class TzMenuItem : ToolStripMenuItem, ITzAccessItem
    {
        /// <summary>Localization string</summary>
        private TzLocalizationString locText;

        #region Localization support

        /// <summary>
        /// -1 until TextID is set; also the id used for TzLocalizationString on first attach.
        /// </summary>
        private int textID = -1;
        /// <summary>Gets/Sets localization ID</summary>
        public int TextID
        {
            get { return textID; }
            // Unlike the strips, assigning reruns TzLocalization.CreateText with the new id and
            // the current Text and shows the result immediately.
            set
            {
                textID = value;
                Text = TzLocalization.CreateText(textID, Text);
            }
        }

        #endregion

        #region Access Rights support

        /// <summary>
        /// Selects which of the two areas below is checked; it is assigned only in the ITEM and
        /// GROUP constructors.
        /// </summary>
        private TzAccessKind accessKind;
        /// <summary>
        /// NONE in the area that accessKind selects means unrestricted: UpdateAccess leaves Enabled
        /// alone and Accessed returns true without asking TzAccessManager.
        /// </summary>
        private TzGroupAccessArea accessGroupArea = TzGroupAccessArea.NONE;
        private TzAccessArea accessArea = TzAccessArea.NONE;

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public TzMenuItem()
            : base()
        {
            Init();
        }
        /// <summary>Constructor</summary>
        public TzMenuItem(string text)
            : base(text)
        {
            Init();
        }

        /// <summary>Constructor</summary>
        public TzMenuItem(string text, TzAccessArea area)
            : base(text)
        {
            // An ITEM item is checked against accessArea; accessGroupArea stays NONE and is not
            // consulted.
            accessKind = TzAccessKind.ITEM;
            accessArea = area;
            Init();
        }

        /// <summary>Constructor</summary>
        public TzMenuItem(string text, TzGroupAccessArea groupArea)
            : base(text)
        {
            // A GROUP item is checked against accessGroupArea instead.
            accessKind = TzAccessKind.GROUP;
            accessGroupArea = groupArea;
            Init();
        }

        /// <summary>Constructor</summary>
        public TzMenuItem(string text, EventHandler handler)
            : base(text, null, handler)
        {
            Init();
        }

        /// <summary>Constructor</summary>
        public TzMenuItem(string text, TzAccessArea area, EventHandler handler)
            : base(text, null, handler)
        {
            accessKind = TzAccessKind.ITEM;
            accessArea = area;
            Init();
        }

        /// <summary>Constructor</summary>
        public TzMenuItem(string text, TzGroupAccessArea groupArea, EventHandler handler)
            : base(text, null, handler)
        {
            accessKind = TzAccessKind.GROUP;
            accessGroupArea = groupArea;
            Init();
        }

        private void Init()
        {
        }

        /// <summary>
        /// Called only from Dispose(true); clears the component's Events list.
        /// </summary>
        private void Done()
        {
            Events.Dispose();     
        }

        #endregion

        /// <summary>
        /// Example: an ITEM with accessArea NONE leaves restricted false and never touches Enabled;
        /// an ITEM with any other area gets Enabled set to whatever Accessed, and so
        /// TzAccessManager, reports. A kind matching neither case also leaves Enabled as the caller
        /// set it.
        /// </summary>
        private void UpdateAccess()
        {
            bool restricted = false;

            switch (accessKind)
            {
                case TzAccessKind.ITEM:
                    restricted = (accessArea != TzAccessArea.NONE);
                    break;
                case TzAccessKind.GROUP:
                    restricted = (accessGroupArea != TzGroupAccessArea.NONE);
                    break;
            }
            if (restricted)
            {
                Enabled = Accessed;  // if this menuitem does not have access then just make the item disabled, so the user get info about the fact there is a command, but the current user is not allowd to use it
            }
        }

        #region Overriden methods

        /// <summary>
        /// AccessUpdated may be raised on another thread; when the parent strip's handle belongs to
        /// a different thread the update is marshalled with a blocking Invoke, otherwise it runs
        /// inline, including when there is no parent.
        /// </summary>
        private void AccessManager_AccessUpdated()
        {
            if ((Parent != null) && (Parent.InvokeRequired))
            {
                Parent.Invoke(new NullEventHandler(UpdateAccess));
            }
            else
            {
                UpdateAccess();
            }
        }

        /// <summary>
        /// First insertion (no old parent) creates the localization string and the access
        /// subscription; final removal (no new parent) tears both down. A move between two strips
        /// enters neither branch, so the existing hooks carry over. UpdateAccess runs on every
        /// change, so a freshly attached item shows the current rights at once.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            if (oldParent == null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
                Text = locText.Text;

                // The singleton's event list keeps this item reachable until the handler is
                // removed when the item leaves its last parent.
                TzAccessManager.Instance.AccessUpdated += new NullEventHandler(AccessManager_AccessUpdated);
            }
            if (newParent == null)
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }

                TzAccessManager.Instance.AccessUpdated -= new NullEventHandler(AccessManager_AccessUpdated);
            }
            UpdateAccess();
            
            base.OnParentChanged(oldParent, newParent);
        }


        /// <summary>
        /// Only the Events list is cleared here; the localization and access hooks are released by
        /// OnParentChanged when the item leaves its last parent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        #endregion

        #region ITzAccess Members

        /// <summary>
        /// Reports the one area this item is checked against, even when it is NONE, or an empty
        /// array for a kind that matches neither case.
        /// </summary>
        public Enum[] ItemEnums
        {
            get
            {
                switch (accessKind)
                {
                    case TzAccessKind.ITEM:
                        return new Enum[] { accessArea };

                    case TzAccessKind.GROUP:
                        return new Enum[] { accessGroupArea };

                    default:
                        return new Enum[0];

                }
            }
        }

        /// <summary>Returns true if this menuitem is accessed</summary>
        public bool Accessed
        {
            // A NONE area short-circuits to true; every other case, including a kind that matches
            // neither branch, is decided by TzAccessManager.Accessed for this item.
            get
            {
                switch (accessKind)
                {
                    case TzAccessKind.ITEM:
                        if (accessArea == TzAccessArea.NONE)
                        {
                            return true;
                        }
                        break;
                    case TzAccessKind.GROUP:
                        if (accessGroupArea == TzGroupAccessArea.NONE)
                        {
                            return true;
                        }
                        break;
                }

                return TzAccessManager.Accessed(this);
            }
        }

        #endregion
    }

    #endregion

    #region TzConfigable_ToolStripItems
    /// <summary>ToolStripLabel</summary>
    public class TzToolStripLabel : ToolStripLabel
    {
        /// <summary>Localization string</summary>
        private TzLocalizationString locText;

        #region Localization support

        /// <summary>
        /// -1 until TextID is set; also the id used for TzLocalizationString on first attach.
        /// </summary>
        private int textID = -1;
        /// <summary>Gets/Sets localization ID</summary>
        public int TextID
        {
            get { return textID; }
            // Applies TzLocalization.CreateText to the new id and the current Text at once.
            set
            {
                textID = value;
                this.Text = TzLocalization.CreateText(textID, this.Text);
            }
        }

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripLabel()
            : base()
        {
            Init();
        }
        /// <summary>Constructor</summary>
        public TzToolStripLabel(string text)
            : base(text)
        {
            Init();
        }

        #endregion

        private void Init()
        {
        }

        /// <summary>
        /// Called only from Dispose(true); clears the Events list.
        /// </summary>
        private void Done()
        {
            Events.Dispose();
        }

        #region Overriden methods

        /// <summary>
        /// Localization hooks only: created on first insertion, released on final removal. Labels
        /// take part in no access checks and ignore moves between two strips.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            if (oldParent == null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
                Text = locText.Text;
            }
            if (newParent == null)
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }
            }

            base.OnParentChanged(oldParent, newParent);
        }

        /// <summary>
        /// locText is left to OnParentChanged; disposal only clears Events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// LocalizeString handler: shows the newly localized text.
        /// </summary>
        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        #endregion
    }

    /// <summary>ToolStripSplitButton</summary>
    public class TzToolStripSplitButton : ToolStripSplitButton
    {
        /// <summary>Localization string</summary>
        private TzLocalizationString locText;

        #region Localization support

        /// <summary>
        /// -1 until TextID is set; also the id used for TzLocalizationString on first attach.
        /// </summary>
        private int textID = -1;
        /// <summary>Gets/Sets localization ID</summary>
        public int TextID
        {
            get { return textID; }
            // Applies TzLocalization.CreateText to the new id and the current Text at once.
            set
            {
                textID = value;
                this.Text = TzLocalization.CreateText(textID, this.Text);
            }
        }

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripSplitButton()
            : base()
        {
            Init();
        }
        /// <summary>Constructor</summary>
        public TzToolStripSplitButton(string text)
            : base(text)
        {
            Init();
        }

        #endregion

        private void Init()
        {
        }

        private void Done()
        {
            Events.Dispose();
        }

        #region Overriden methods

        /// <summary>
        /// Same localization lifecycle as TzToolStripLabel.OnParentChanged.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            if (oldParent == null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
                Text = locText.Text;
            }
            if (newParent == null)
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }
            }

            base.OnParentChanged(oldParent, newParent);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// LocalizeString handler: shows the newly localized text.
        /// </summary>
        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        #endregion
    }

    /// <summary>ToolStripStatusLabel</summary>
    public class TzToolStripStatusLabel : ToolStripStatusLabel
    {
        /// <summary>Localization string</summary>
        protected TzLocalizationString locText;

        #region Localization support

        /// <summary>
        /// -1 until TextID is set; protected, like locText, so subclasses can read the localization
        /// state.
        /// </summary>
        protected int textID = -1;
        /// <summary>Gets/Sets localization ID</summary>
        public int TextID
        {
            get { return textID; }
            // Applies TzLocalization.CreateText at once; in TzToolStripStatusItem this Text
            // assignment goes through its override and lands in locText while attached.
            set
            {
                textID = value;
                this.Text = TzLocalization.CreateText(textID, this.Text);
            }
        }

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripStatusLabel()
            : base()
        {
            Init();
        }
        /// <summary>Constructor</summary>
        public TzToolStripStatusLabel(string text)
            : base(text)
        {
            Init();
        }

        #endregion

        private void Init()
        {
        }

        private void Done()
        {
            Events.Dispose();
        }

        #region Overriden methods

        /// <summary>
        /// Same lifecycle as the label. In TzToolStripStatusItem the Text reads and writes here go
        /// through its override, so the assignment after creating locText writes the localized text
        /// back into locText and raises TextChanged.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            if (oldParent == null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
                Text = locText.Text;
            }
            if (newParent == null)
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }
            }

            base.OnParentChanged(oldParent, newParent);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// In the status-item subclass this writes into locText rather than the base text, so Value
        /// is kept.
        /// </summary>
        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        #endregion
    }

    /// <summary>ToolStripStatusLabel with custom text</summary>
    public class TzToolStripStatusItem : TzToolStripStatusLabel
    {
        private string field = String.Empty;
        /// <summary>
        /// Right-hand part of the shown text; starts empty.
        /// </summary>
        private string value = String.Empty;

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripStatusItem()
            : base()
        {
        }
        /// <summary>Constructor</summary>
        public TzToolStripStatusItem(string text)
            : base(text)
        {
        }

        #endregion

        /// <summary>
        /// Setting Value raises TextChanged so the item re-reads Text and shows the new suffix.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; OnTextChanged(EventArgs.Empty); }
        }

        /// <summary>
        /// Before a parent exists (locText null) Text is the plain base text. Once attached it is
        /// composed: locText.Text "Speed" with Value "12" reads back as "Speed : 12", and the
        /// stored base text is no longer consulted.
        /// </summary>
        public override string Text
        {
            get
            {
                if (locText == null)
                {
                    return base.Text;
                }
                else
                {
                    return locText.Text + " : " + Value;
                }
            }
            // While attached, writes go to the localization string, so only the left part changes
            // and Value survives; TextChanged is raised by hand because base.Text is not assigned
            // on that path.
            set
            {
                if (locText == null)
                {
                    base.Text = value;
                }
                else
                {
                    locText.Text = value;
                    OnTextChanged(EventArgs.Empty);
                }
            }
        }
    }
    #endregion

    #region TzConfigable_ToolStripItems
    /// <summary>ToolStripButton</summary>
    public class TzToolStripButton : ToolStripButton
    {
        /// <summary>Localization string</summary>
        private TzLocalizationString locText;                        

        #region Localization support

        /// <summary>
        /// -1 until TextID is set; also the id used for TzLocalizationString on first attach.
        /// </summary>
        private int textID = -1;
        /// <summary>Gets/Sets localization ID</summary>
        public int TextID
        {
            get { return textID; }
            // Applies TzLocalization.CreateText to the new id and the current Text at once.
            set
            {
                textID = value;
                this.Text = TzLocalization.CreateText(textID, this.Text);
            }
        }

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripButton()
            : base()
        {
            Init();
        }
        /// <summary>Constructor</summary>
        public TzToolStripButton(string text)
            : base(text)
        {
            Init();
        }

        /// <summary>Constructor</summary>
        public TzToolStripButton(string text, EventHandler onClick)
            : base(text, null, onClick)
        {
            // No image is passed to the base; onClick is attached as the click handler.
            Init();
        }


        #endregion

        private void Init()
        {
        }

        /// <summary>
        /// Called only from Dispose(true); clears the Events list.
        /// </summary>
        private void Done()
        {
            Events.Dispose();
        }

        #region Overriden methods

        /// <summary>
        /// Same localization lifecycle as TzToolStripLabel.OnParentChanged.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            if (oldParent == null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
                Text = locText.Text;
            }
            if (newParent == null)
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }
            }

            base.OnParentChanged(oldParent, newParent);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// LocalizeString handler: shows the newly localized text.
        /// </summary>
        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        #endregion
    }

    /// <summary>ToolStripDropDownButton supports access system</summary>
    public class TzToolStripDropDownButton : ToolStripDropDownButton, ITzAccessItem
    {
        /// <summary>Localization string</summary>
        protected TzLocalizationString locText;

        #region Localization support

        /// <summary>
        /// -1 until TextID is set; also the id used for TzLocalizationString on first attach.
        /// </summary>
        private int textID = -1;
        /// <summary>Gets/Sets localization ID</summary>
        public int TextID
        {
            get { return textID; }
            // Applies TzLocalization.CreateText to the new id and the current Text at once.
            set
            {
                textID = value;
                this.Text = TzLocalization.CreateText(textID, this.Text);
            }
        }

        #endregion

        #region Access Rights support

        /// <summary>
        /// NONE means no access check: every Visible request passes and Accessed is true.
        /// </summary>
        private TzAccessArea accessArea = TzAccessArea.NONE;

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripDropDownButton()
            : base()
        {
            Init();
        }

        /// <summary>
        /// An area passed here turns on access-controlled visibility; only these area constructors
        /// assign accessArea.
        /// </summary>
        public TzToolStripDropDownButton(TzAccessArea area)
            : base()
        {
            accessArea = area;
            Init();
        }


        /// <summary>Constructor</summary>
        public TzToolStripDropDownButton(string text)
            : base(text)
        {
            Init();
        }

        public TzToolStripDropDownButton(string text, TzAccessArea area)
            : base(text)
        {
            accessArea = area;
            Init();
        }

        /// <summary>Constructor</summary>
        public TzToolStripDropDownButton(string text, EventHandler onClick)
            : base(text, null, onClick)
        {
            Init();
        }

        #endregion

        private void Init()
        {
        }

        private void Done()
        {
            Events.Dispose();
        }

        private bool isGenerated = false; // this variable is required so that the dropdown button does not try to hide itself although it is set visible initially
        /// <summary>
        /// Raises isGenerated around the Visible write so SetVisibleCore forwards it without
        /// re-checking Accessed, then clears it so later callers are filtered again.
        /// </summary>
        private void UpdateAccess()
        {
            isGenerated = true;
            this.Visible = Accessed; // if this ToolStripItem does not have access then hide it
            isGenerated = false;
        }

        #region Overriden methods

        /// <summary>
        /// AccessUpdated may arrive on another thread; the update is marshalled to the parent
        /// strip's thread with a blocking Invoke when needed, otherwise it runs inline.
        /// </summary>
        private void AccessManager_AccessUpdated()
        {
            if ((Parent != null) && (Parent.InvokeRequired))
            {
                Parent.Invoke(new NullEventHandler(UpdateAccess));
            }
            else
            {
                UpdateAccess();
            }
        }

        /// <summary>
        /// Same first-insert and final-remove hooks as TzMenuItem, but UpdateAccess here drives
        /// Visible instead of Enabled, and it runs on every parent change.
        /// </summary>
        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            if (oldParent == null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);
                Text = locText.Text;

                TzAccessManager.Instance.AccessUpdated += new NullEventHandler(AccessManager_AccessUpdated);
            }
            if (newParent == null)
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }

                TzAccessManager.Instance.AccessUpdated -= new NullEventHandler(AccessManager_AccessUpdated);
            }
            UpdateAccess();
            
            base.OnParentChanged(oldParent, newParent);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Example with an area set and access denied: Visible = true from other code is dropped,
        /// Visible = false passes. With access granted the reverse holds. Without an area every
        /// request passes.
        /// </summary>
        protected override void SetVisibleCore(bool visible)
        {
            if (accessArea != TzAccessArea.NONE) // if this toolstripitem has - contrary to the usual way - an Access attribute, then calls that contradict the access state are ignored - this is important so that the access attribute becomes "invisible" for the rest of the code
            {
                if (isGenerated) // we need an exception for the generated method UpdateAccess(...) - otherwise the item cannot be set visible after url login
                {
                    base.SetVisibleCore(visible);
                    return;
                }
                else if ((Accessed && visible == true) || // outside of UpdateAccess() the call is only passed on if it matches the access state
                         (!Accessed && visible == false))
                {
                    base.SetVisibleCore(visible);
                }
            }
            else
                base.SetVisibleCore(visible);
        }

        #endregion

        #region Events

        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        #endregion

        #region ITzAccess Members

        /// <summary>
        /// Always one element, the area itself, even when it is NONE.
        /// </summary>
        public Enum[] ItemEnums
        {
            get
            {
                return new Enum[] { accessArea };
            }
        }

        /// <summary>
        /// NONE means allowed without asking TzAccessManager; any other area is decided by the
        /// manager for this item.
        /// </summary>
        public bool Accessed
        {
            get
            {
                if (accessArea == TzAccessArea.NONE)
                {
                    return true;
                }

                return TzAccessManager.Accessed(this);
            }
        }

        #endregion
    }

    /// <summary>ToolStripComboBox supports access system</summary>
    public class TzToolStripComboBox : ToolStripComboBox, ITzAccessItem
    {
        #region Access Rights support

        #region Event declaraction

        /// <summary>
        /// Custom accessors keep subscribers in selectedItemChangedHandler, which
        /// OnSelectedItemChanged invokes; unlike SelectedIndexChanged, a choice made in the open
        /// drop-down raises it at most once, on close.
        /// </summary>
        public event EventHandler SelectedItemChanged
        {
            add
            {
                this.selectedItemChangedHandler = (EventHandler)Delegate.Combine(this.selectedItemChangedHandler, value);
            }
            remove
            {
                this.selectedItemChangedHandler = (EventHandler)Delegate.Remove(this.selectedItemChangedHandler, value);
            }
        }

        #endregion

        /// <summary>
        /// While locked, OnSelectedIndexChanged returns before the base event and before
        /// ddSelectedIndex is updated; RefreshItems uses it to hide the index changes caused by
        /// rebuilding the list.
        /// </summary>
        private TzEventLocker lockItems = new TzEventLocker();
        /// <summary>
        /// NONE means no access check: every Visible request passes and Accessed is true.
        /// </summary>
        private TzAccessArea accessArea = TzAccessArea.NONE;

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripComboBox()
            : base()
        {
            Init();
        }

        /// <summary>
        /// Constructor to be used when the combobox needs to know its access area
        /// </summary>
        /// <param name="area"></param>
        public TzToolStripComboBox(TzAccessArea area)
            : base()
        {
            // Stored before Init so the first UpdateAccess inside Init already sees the area.
            this.accessArea = area;
            Init();
        }

        #endregion

        /// <summary>
        /// Unlike the other access items, which update in OnParentChanged, the combo box applies
        /// access at construction and subscribes then, and only when the manager singleton exists.
        /// </summary>
        private void Init()
        {
            // DropDownList makes the box selection-only, so the value changes only through
            // SelectedIndex.
            DropDownStyle = ComboBoxStyle.DropDownList;

            UpdateAccess();

            if (TzAccessManager.Instance != null)
                TzAccessManager.Instance.AccessUpdated += new NullEventHandler(Instance_AccessUpdated);
        }

        /// <summary>
        /// isDisposed is set first so SetVisibleCore ignores any visibility change raised during
        /// the rest of disposal; the access subscription is removed under the same null check used
        /// in Init.
        /// </summary>
        private void Done()
        {
            isDisposed = true;
            Events.Dispose();

            if (TzAccessManager.Instance != null)
                TzAccessManager.Instance.AccessUpdated -= new NullEventHandler(Instance_AccessUpdated);
        }

        private bool isGenerated = false; // this variable is required so that the combobox does not try to hide itself although it is set visible initially
        /// <summary>
        /// Once true, SetVisibleCore returns without doing anything.
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// Same isGenerated bracket as the drop-down button, so the write bypasses the access
        /// filter in SetVisibleCore.
        /// </summary>
        private void UpdateAccess()
        {
            isGenerated = true;
            this.Visible = Accessed;
            isGenerated = false;
        }

        /// <summary>
        /// Rebuilds the list from a snapshot of its items and restores the previous index, all
        /// under lockItems so subscribers see neither SelectedIndexChanged nor SelectedItemChanged.
        /// Example: items A, B, C with B selected (index 1) are cleared, re-added, and index 1 is
        /// selected again. Nothing happens when ComboBox is null.
        /// </summary>
        public void RefreshItems()
        {
            if (ComboBox != null)
            {
                lockItems.Lock();
                int index = SelectedIndex;

                // Note: simply calling ".Refresh()" does not help - the listbox is redrawn, but no more, so the items are re-added

                System.Collections.ArrayList arrItems = new System.Collections.ArrayList(this.Items.Count);
                foreach (object item in this.Items)
                    arrItems.Add(item);
                this.Items.Clear();
                foreach (object item in arrItems)
                    this.Items.Add(item);

                // An index of -1 (nothing selected) is restored as -1; ddSelectedIndex keeps its
                // earlier value because the handler returns early while locked.
                SelectedIndex = index;
                lockItems.Unlock();
            }
        }

        #region Overriden methods

        /// <summary>
        /// Same thread marshalling as the other access items; UpdateAccess runs inline when there
        /// is no parent.
        /// </summary>
        void Instance_AccessUpdated()
        {
            if ((Parent != null) && (Parent.InvokeRequired))
            {
                Parent.Invoke(new NullEventHandler(UpdateAccess));
            }
            else
            {
                UpdateAccess();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// When the owning strip changes, both tracked indices restart from the current selection
        /// so the next change is compared against it.
        /// </summary>
        protected override void OnOwnerChanged(EventArgs e)
        {
            base.OnOwnerChanged(e);
            DDInit();
        }

        /// <summary>
        /// Last index recorded by OnSelectedIndexChanged.
        /// </summary>
        private int ddSelectedIndex;
        /// <summary>
        /// Index at the moment the drop-down opened.
        /// </summary>
        private int ddSavedIndex;
        /// <summary>
        /// True while the drop-down list is open.
        /// </summary>
        private bool ddProcessed;

        /// <summary>SelectedItemChanged event hook</summary>
        protected virtual void OnSelectedItemChanged(EventArgs e)
        {
            // Closed list: fires when SelectedIndex differs from the last recorded one. Open list,
            // reached from OnDropDownClosed: fires once if the index recorded last differs from
            // the one saved at open. Example: open at 2, arrow to 3 then 4, close, one event; open
            // at 2, go to 3 and back to 2, close, none.
            if (!ddProcessed)
            {
                if (ddSelectedIndex != SelectedIndex)
                {
                    if (selectedItemChangedHandler != null)
                    {
                        selectedItemChangedHandler(this, e);
                    }
                }
            }
            else if (ddSelectedIndex != ddSavedIndex)
            {
                if (selectedItemChangedHandler != null)
                {
                    selectedItemChangedHandler(this, e);
                }
            }
        }

        /// <summary>
        /// Changes made while locked are swallowed entirely. While the list is open only the base
        /// event and ddSelectedIndex update, deferring SelectedItemChanged to the close.
        /// ddSelectedIndex is written last so it still holds the previous index while
        /// OnSelectedItemChanged compares.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (lockItems.Locked)
            {
                return;
            }
            base.OnSelectedIndexChanged(e);
            if (!ddProcessed)
            {
                OnSelectedItemChanged(e);
            }
            ddSelectedIndex = SelectedIndex;
        }

        private void DDInit()
        {
            // Chained assignment leaves both tracked indices equal to the current selection.
            ddSavedIndex = ddSelectedIndex = SelectedIndex;
        }

        /// <summary>
        /// The snapshot is taken after the base handlers run, then the flag is raised so index
        /// moves while open are only recorded.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);

            DDInit();
            ddProcessed = true;
        }

        /// <summary>
        /// The change test runs while ddProcessed is still true, so it uses the open-versus-close
        /// comparison; the flag is cleared only afterwards.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            OnSelectedItemChanged(e);
            ddProcessed = false;
        }

        /// <summary>
        /// With no area every request passes, as for the drop-down button; with one, outside
        /// UpdateAccess only requests that match the access state pass.
        /// </summary>
        protected override void SetVisibleCore(bool visible)
        {
            if (isDisposed)
                return;
            if (isGenerated || accessArea == TzAccessArea.NONE) // we need an exception for the generated method UpdateAccess(...) - otherwise the item cannot be set visible after url login
            {
                base.SetVisibleCore(visible);
                return;
            }
            else if ((Accessed && visible == true) || // outside of UpdateAccess() the call is only passed on if it matches the access state
                     (!Accessed && visible == false))
            {
                base.SetVisibleCore(visible);
            }
        }

        #region ITzAccess Members

        /// <summary>
        /// Always one element, the area itself, even when it is NONE.
        /// </summary>
        public Enum[] ItemEnums
        {
            get
            {
                return new Enum[] { accessArea };
            }
        }

        /// <summary>
        /// NONE means allowed without asking TzAccessManager; any other area is decided by the
        /// manager for this item.
        /// </summary>
        public bool Accessed
        {
            get
            {
                if (accessArea == TzAccessArea.NONE)
                {
                    return true;
                }

                return TzAccessManager.Accessed(this);
            }
        }

        /// <summary>
        /// Subscriber list behind SelectedItemChanged; null when no one listens.
        /// </summary>
        private EventHandler selectedItemChangedHandler;

        #endregion
        #endregion
    }

    /// <summary>
    /// Combo box that owner-draws each entry in its own font, taken from TzToolStripCustomComboItem
    /// entries or DefaultItemFont for any other object.
    /// </summary>
    public class TzToolStripCustomCombobox : TzToolStripComboBox
    {
        private Font m_defItemFont;

        public TzToolStripCustomCombobox()
            : base()
        {
            // OwnerDrawFixed hands all item painting to ComboBox_DrawItem; m_defItemFont captures
            // the font in effect at construction, so later Font changes do not alter the default.
            this.ComboBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            this.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            m_defItemFont = this.Font;
        }

        /// <summary>
        /// Fallback font for entries that are not TzToolStripCustomComboItem and the base for
        /// AddItem's styled fonts; set it before AddItem to affect new entries.
        /// </summary>
        public Font DefaultItemFont
        {
            get { return m_defItemFont; }
            set { m_defItemFont = value; }
        }

        /// <summary>
        /// Paints the background (system highlight when selected, white otherwise), then the
        /// entry's text. e.Index is -1 when there is no entry to draw, which yields an empty string
        /// in the default font.
        /// </summary>
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox combo = sender as ComboBox;

            if ((e.State & DrawItemState.Selected) != 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            }
            TzToolStripCustomComboItem item = null;
            if (e.Index >= 0)
            {
                item = combo.Items[e.Index] as TzToolStripCustomComboItem;
            }

            string itemText = String.Empty;
            if (e.Index >= 0)
            {
                if (item == null)
                    itemText = combo.Items[e.Index].ToString();
                else
                    itemText = item.ToString();
            }

            Font font = this.m_defItemFont;
            if (item != null)
            {
                font = item.Font;
            }

            // e.ForeColor supplies the text colour, so a selected row gets the contrast colour
            // chosen for highlighted items.
            e.Graphics.DrawString(itemText, font, new SolidBrush(e.ForeColor), e.Bounds);
        }

        /// <summary>
        /// Builds a new Font from DefaultItemFont's family and size with the given style, for
        /// example Bold; returns the index from Items.Add.
        /// </summary>
        public int AddItem(object tag, FontStyle fontStyle)
        {
            return this.Items.Add(new TzToolStripCustomComboItem(tag, new Font(this.DefaultItemFont.FontFamily, this.DefaultItemFont.Size, fontStyle)));
        }

        public int AddItem(object tag)
        {
            // The entry shares the DefaultItemFont instance itself instead of a new Font.
            return this.Items.Add(new TzToolStripCustomComboItem(tag, this.DefaultItemFont));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // After the base logic, the control's Font follows the selected entry so the closed
            // box shows the same style as the list; plain objects or no selection restore
            // m_defItemFont. This also runs when the base returned early under lockItems.
            if (this.SelectedItem != null && this.SelectedItem is TzToolStripCustomComboItem)
            {
                this.Font = (this.SelectedItem as TzToolStripCustomComboItem).Font;
            }
            else
            {
                this.Font = this.m_defItemFont;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // DrawItem is unhooked before the base disposal, whatever the value of disposing.
            this.ComboBox.DrawItem -= new DrawItemEventHandler(this.ComboBox_DrawItem);

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Pairs any object with the font used to draw it; ToString supplies the text that is shown.
    /// </summary>
    public class TzToolStripCustomComboItem
    {
        private Font m_font;
        private object m_tag;

        public TzToolStripCustomComboItem(object tag, Font font)
        {
            m_font = font;
            m_tag = tag;
        }

        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// A null tag shows as an empty string.
        /// </summary>
        public override string ToString()
        {
            if (m_tag == null)
            {
                return String.Empty;
            }
            return m_tag.ToString();
        }
    }


    /// <summary>ToolStripProgressBar</summary>
    public class TzToolStripProgressBar : ToolStripProgressBar
    {
        #region Constructor

        /// <summary>Constructor</summary>
        public TzToolStripProgressBar()
            : base()
        {
        }

        #endregion

        /// <summary>Resets progressbar</summary>
        public void Reset()
        {
            // Moves the bar back to Minimum; Maximum and Step are untouched.
            this.Value = this.Minimum;
        }

        #region Overriden methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Events.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
    #endregion TzConfigable_ToolStrip

    /// <summary>ContextMenuStrip object</summary>
    public class TzContextMenuStrip : ContextMenuStrip
    {
        #region Overriden methods

        /// <summary>
        /// Clears the component's Events list on Dispose(true) before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Events.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
