/*
 * A LinkLabel that underlines on hover, uses the system flat style and hands its text to a
 * TzLocalizationString. That localization object calls back through two events: LocalizeString
 * pushes a new string into Text, and UpdateBoundsRequired asks for the label's rectangle on
 * screen. On mouse enter the label shows the localization object's ToolTipText as a tooltip, and
 * on mouse leave it removes it. Dispose(true) runs DoneControl, which unhooks the handlers and
 * releases the tooltip, the localization object and the container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Summary description for TzLinkLabel.
    /// </summary>
    public class TzLinkLabel : LinkLabel
    {
        private System.ComponentModel.Container components;
        private ToolTip tooltip;
		private TzLocalizationString m_Text;

		/// <summary>
		/// Forwards to m_Text, so it only works between construction and DoneControl, which sets
		/// m_Text to null.
		/// </summary>
		public int TextID
		{
			get { return m_Text.LocalizationID; }
			set { m_Text.LocalizationID = value; }
		}

        public TzLinkLabel()
        {
            InitControl();
        }

        private void InitControl()
        {
            InitializeComponent();  
            tooltip = new ToolTip();
            LinkBehavior = LinkBehavior.HoverUnderline;
            this.FlatStyle = System.Windows.Forms.FlatStyle.System;

			// Seeded with Text as it stands during construction, before any later assignment to
			// Text.
			m_Text = new TzLocalizationString(this.Text);
			// DoneControl detaches these handlers with new delegates; that works because delegates
			// compare equal when their target and method match.
			m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
			m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
			
       }

        private void DoneControl()
        {
            // Each field is nulled after disposal, so a second call skips what is already
            // released.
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

            if (components != null)
            {
                components.Dispose();
                components = null;
            }
        }

        /// <summary>
        /// Needs the tooltip that InitControl creates and DoneControl releases.
        /// </summary>
        public void SetTooltip(string text)
        {
            tooltip.SetToolTip(this, text);
        }
        public void DelTooltip()
        {
            // RemoveAll clears every tip this ToolTip holds, and here the only one is for this
            // label.
            tooltip.RemoveAll();
        }


        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            // The text is read from the localization object on each entry, so it follows the
            // current localization.
            SetTooltip(m_Text.ToolTipText);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            DelTooltip();
        }

       protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoneControl();
            }
            base.Dispose(disposing);
        }

		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
		}
    
		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// Screen rectangle from the client origin and the control size; client origin at
			// screen (100,50) with size 80x20 gives (100,50,80,20).
			args.Bounds = new Rectangle(this.PointToScreen(Point.Empty), this.Size);
		}

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

}
