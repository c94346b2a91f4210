using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Policy;

namespace IxtaVik
{
	/// <summary>
	/// Implements ITzLocalization.
	/// </summary>
	public class TzLocalizationString : ITzLocalization, IDisposable
	{
		#region Public events

		/// <summary>
		/// Implements ITzLocalization.LocalizeString
		/// </summary>
		public event TzLocalizeStringEventHandler LocalizeString;

		/// <summary>
		/// Implements ITzLocalization.UpdateBoundsRequired
		/// </summary>
		public event TzLocalizeStringEventHandler UpdateBoundsRequired;

		/// <summary>
		/// Occurs when the text of this localization string changes.
		/// </summary>
		public event EventHandler TextChanged;

		#endregion

		#region Public variables

		/// <summary>
		/// Holds user defined data attached to this localization string.
		/// </summary>
		public object Tag;

		#endregion

		#region Private variables

		private Rectangle m_localizationBounds = Rectangle.Empty;
		private string m_text = String.Empty;
		private string m_toolTipText = String.Empty;

		private ITzLocalization m_linkPrev = null;
		private ITzLocalization m_linkNext = null;
		private int m_localizationID = 0;
		
		/// <summary>
		/// Holds the information, whether the actual object is already bound the localization service.
		/// </summary>
		private bool isBinded = false;

		#endregion

		#region Constructors & Destructor

		/// <summary>
		/// Initializes a new instance of TzLocalizationString (automatically binded).
		/// </summary>
		public TzLocalizationString( string text )
		{ 
			// Goes through the Text setter, so TextChanged fires here, but with no listener
			// attached yet; the ID stays 0 when binding.
			Text = text;
			Init();
		}

		/// <summary>
		/// Initializes a new instance of TzLocalizationString (automatically binded). 
		/// </summary>
		public TzLocalizationString( int ID, string text )
		{ 
			m_localizationID = ID;
			// Writes the field directly, so TextChanged is not raised during construction, unlike
			// the single-argument constructor.
			m_text = text;
			Init();
		}

		/// <summary>
		/// Common init code
		/// </summary>
		private void Init()
		{
			// Binding is attempted in every constructor; if Register returns false the object
			// stays unbound and Unbind later does nothing.
			Bind();
		}

		/// <summary>
		/// Common cleanup code
		/// </summary>
		private void Done()
		{
			Unbind();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public void Dispose()
		{
			// Finalization is suppressed before cleanup runs, so if Unbind throws the object still
			// won't be finalized.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		#endregion

		#region Event handling

		/// <summary>
		/// Raises the LocalizeString event with the specified TzLocalizeEventArgs.
		/// </summary>
		private void OnLocalizeString(TzLocalizeEventArgs args)
		{
			if (LocalizeString != null)
			{
				LocalizeString(this, args);
			}
		}

		/// <summary>
		/// Raises the TextChanged event.
		/// </summary>
		private void OnTextChanged(EventArgs args)
		{
			if (TextChanged != null)
			{
				TextChanged(this, args);
			}
		}

		/// <summary>
		/// Raises the UpdateBoundsRequired event with the specified TzLocalizeEventArgs.
		/// </summary>
		private void OnUpdateBoundsRequired(TzLocalizeEventArgs args)
		{
			// Without caller arguments the current text, tooltip and bounds are wrapped, so an
			// unhandled event leaves the bounds unchanged.
			if (args == null)
			{
				args = new TzLocalizeEventArgs(Text, ToolTipText);
				args.Bounds = m_localizationBounds;
			}
			if (UpdateBoundsRequired != null)
			{
				UpdateBoundsRequired(this, args);
			}
			// Listeners may replace Bounds on the shared args; the result is kept as the new
			// localized bounds.
			m_localizationBounds = args.Bounds;
		}

		#endregion

		#region Common methods

		/// <summary>
		/// Common dispose code
		/// </summary>
		private void Dispose(bool disposable)
		{
			if (disposable)
			{
				Done();
			}
		}

        /// <summary>
        /// Converts the text of this localization string to string.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }

		#endregion

        #region ITzLocalization Members

        /// <summary>
        /// Implements ITzLocalization.LinkPrev
        /// </summary>
        public ITzLocalization LinkPrev
        {
            get { return m_linkPrev; }
            set { m_linkPrev = value; }
        }

        /// <summary>
        /// Implements ITzLocalization.LinkNext
        /// </summary>
        public ITzLocalization LinkNext
        {
            get { return m_linkNext; }
            set { m_linkNext = value; }
        }

        /// <summary>
        /// Gets the localisation ID asigned to this resource.
        /// </summary>
        public int LocalizationID
        {
            get { return m_localizationID; }
            set
            {
                // The registration may depend on the ID, so it is removed under the old ID and
                // redone under the new one; changing the ID rebinds even an unbound object.
                Unbind();
                m_localizationID = value;
                Bind();
            }
        }

        /// <summary>
        /// Implements ITzLocalization.Text
        /// </summary>
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Implements ITzLocalization.ToolTipText
        /// </summary>
        public string ToolTipText
        {
            get { return m_toolTipText; }
            set { m_toolTipText = value; }
        }

        /// <summary>
        /// Gets the localised bounds of this resource.
        /// </summary>
        public Rectangle LocalizationBounds
        {
            get
            {
                // Every read asks listeners to recompute the bounds before returning, so this
                // getter can raise UpdateBoundsRequired.
                OnUpdateBoundsRequired(null);
                return m_localizationBounds;
            }
        }

        /// <summary>
        /// Sets the localized Text and ToolTipText of the resource and notifies the listeners.
        /// </summary>
        public void Localize(String Text, String ToolTipText)
        {
            // Setting Text raises TextChanged before LocalizeString is raised, so TextChanged
            // handlers run first.
            this.Text = Text;
            this.ToolTipText = ToolTipText;
            // notify registered listeners
            OnLocalizeString(new TzLocalizeEventArgs(Text, ToolTipText));
        }

        /// <summary>
        /// Binds the attached localization object to the localization service.
        /// </summary>
        public void Bind()
        {
            if (TzLocalization.Register(this))
            {
                isBinded = true;
            }
        }

        /// <summary>
        /// Unbind the attached localization object from the localization service.
        /// </summary>
        public void Unbind()
        {
            // The flag is checked first so Unregister is never called for an object that was not
            // registered; a failed Unregister leaves it marked as bound.
            if (isBinded && TzLocalization.Unregister(this))
            {
                isBinded = false;
            }
        }

        #endregion
    }

	/// <summary>
	/// Specifies the event args for the localization events and corresponding event handlers.
	/// </summary>
	public class TzLocalizeEventArgs : EventArgs
	{
		#region Public variables

		/// <summary>
		/// Stores the new Text
		/// </summary>
		public readonly String Text;

		/// <summary>
		/// Stores the new ToolTipText.
		/// </summary>
		public readonly string ToolTipText;

		/// <summary>
		/// Gets / sets the Bounds of the instance. Typically set by the underlying 
		/// component which would like to resize. 
		/// </summary>
		public Rectangle Bounds
		{
			get { return m_bounds; }
			set { m_bounds = value; }
		}

		#endregion

		private Rectangle m_bounds;

		/// <summary>
		/// Constructor for event arguments.
		/// </summary>
		public TzLocalizeEventArgs(String Text, String ToolTipText)
		{
			this.Text = Text;
			this.ToolTipText = ToolTipText;
		}

	}

}
