/*
 * A GroupBox whose caption is localized: a TzLocalizationString built from the initial Text sets
 * Text whenever it localizes, and asks for the screen bounds of the caption strip. Setting TextID
 * picks the localization entry. Dispose unhooks both handlers and disposes the tooltip, the string
 * and the component container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzGroupBox : GroupBox
    {

        private System.ComponentModel.Container components = null;
        private ToolTip tooltip;

        private TzLocalizationString m_Text;         //ლოკალიზებული ტექსტი

        public new System.Windows.Forms.FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            set
            {
                // Any assigned value is ignored; the style is always set to Standard.
                base.FlatStyle = FlatStyle.Standard; ;
            }
        }

        public TzGroupBox()
        {
            InitControl();
        }

        public int TextID { set { m_Text.LocalizationID = value; } }

        //------------------------------
        //
        // initialization region
        //
        //------------------------------
        private void InitControl()
        {
            InitializeComponent();

            tooltip = new ToolTip();

            // Built after InitializeComponent from the current Text, and hooked so that
            // localization updates reach the caption.
            m_Text = new TzLocalizationString(this.Text);
            m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
            m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
        }

        private void DoneControl()
        {
            if (tooltip != null)
            {
                tooltip.Dispose();
                tooltip = null;
            }

            if (m_Text != null)
            {
                // Unsubscribing with new delegates works because delegates compare equal by target
                // and method.
                m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
                m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
                m_Text.Dispose();
                m_Text = null;
            }
            if (components != null)
                components.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoneControl();
            }
            base.Dispose(disposing);
        }

        //------------------------------
        //
        // Handlers section
        //
        //------------------------------
        private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            Text = args.Text;
        }

        private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            // The caption area is taken as the control's top-left corner on screen, its full width
            // and 10 pixels of height.
            args.Bounds = new Rectangle(PointToScreen(Point.Empty), new Size(Width, 10));
        }

        //------------------------------
        //
        // Private members
        //
        //------------------------------
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
