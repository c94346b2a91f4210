/*
 * A Windows Forms button whose caption and tooltip come from a TzLocalizationString, which pushes
 * new caption text through its LocalizeString event and asks for the button's screen rectangle
 * through UpdateBoundsRequired. Construction creates the tooltip, the localization object and both
 * subscriptions, and disposal unsubscribes and disposes them. Hovering shows the localization
 * object's tooltip text, and leaving clears it.
 */
namespace PelriDor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using IxtaVik;

    public class TzButton : System.Windows.Forms.Button
    {
        private Container components;
        private ToolTip tooltip;
        /// <summary>
        /// Holds the caption's localization state; TextID and TooltipText read and write through
        /// it, so it must exist before either property is used.
        /// </summary>
        private TzLocalizationString m_Text;

        public TzButton()
        {
            this.InitControl();
        }

        private void DoneControl()
        {
            if (this.tooltip != null)
            {
                this.tooltip.Dispose();
                this.tooltip = null;
            }
            if (this.m_Text != null)
            {
                // Handlers are detached before disposal so the localization object keeps no
                // reference back to this button.
                this.m_Text.LocalizeString -= new TzLocalizeStringEventHandler(this.Text_LocalizeString);
                this.m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(this.Text_UpdateBoundsRequired);
                this.m_Text.Dispose();
                this.m_Text = null;
            }
            if (this.components != null)
            {
                this.components.Dispose();
                this.components = null;
            }
        }

        public void DelTooltip()
        {
            // RemoveAll clears every caption registered on this ToolTip instance, which here
            // serves this button alone.
            this.tooltip.RemoveAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DoneControl();
            }
            base.Dispose(disposing);
        }

        private void InitControl()
        {
            this.InitializeComponent();
            this.tooltip = new ToolTip();
            // This goes through the property below, so the stored style becomes Standard, not
            // System.
            this.FlatStyle = FlatStyle.System;
            base.BackColor = SystemColors.Control;
            // Seeded with the caption current at this point, before any TextID is assigned.
            this.m_Text = new TzLocalizationString(this.Text);
            this.m_Text.LocalizeString += new TzLocalizeStringEventHandler(this.Text_LocalizeString);
            this.m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(this.Text_UpdateBoundsRequired);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.SetTooltip(this.m_Text.ToolTipText);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.DelTooltip();
        }

        public void SetTooltip(string text)
        {
            this.tooltip.SetToolTip(this, text);
        }

        private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            this.Text = args.Text;
        }

        private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            // Reports the button's screen position and size: a button whose top-left maps to
            // screen point (100, 200) with size 75x23 yields the rectangle (100, 200, 75, 23).
            args.Bounds = new Rectangle(base.PointToScreen(Point.Empty), base.Size);
        }

        private Rectangle BorderRectangle
        {
            get
            {
                Rectangle clientRectangle = this.ClientRectangle;
                return new Rectangle(1, 1, clientRectangle.Width - 3, clientRectangle.Height - 3);
            }
        }

        /// <summary>
        /// Hides the base property: assigning System stores Standard, any other style passes
        /// through unchanged, and the getter returns whatever the base holds.
        /// </summary>
        public FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            set
            {
                if (value == FlatStyle.System)
                {
                    base.FlatStyle = FlatStyle.Standard;
                }
                else
                {
                    base.FlatStyle = value;
                }
            }
        }

        public int TextID
        {
            get
            {
                return this.m_Text.LocalizationID;
            }
            set
            {
                this.m_Text.LocalizationID = value;
            }
        }

        public string TooltipText
        {
            get
            {
                return this.m_Text.ToolTipText;
            }
            set
            {
                this.m_Text.ToolTipText = value;
            }
        }
    }
}
