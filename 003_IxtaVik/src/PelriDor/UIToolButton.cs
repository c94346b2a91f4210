/*
 * Draws a toolbar button that can show a caption and an image and can act as a toggle. MeasureItem
 * sizes it from the caption measured with the parent's Graphics, plus fixed padding and the image
 * size along the button's direction. Changing the caption or the text asks the parent to lay its
 * items out again. When Seal is on, each click flips the Sealed state and redraws.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace PelriDor
{
    public class UIToolButton : UIButtonBase
    {
        private System.ComponentModel.Container components = null;
        private string m_text = string.Empty;
        private bool m_showCaption = true;
        private Font m_font;
        private Bitmap m_image;
        private bool m_seal;
        private bool m_sealed = false;

        //////////
        public UIToolButton()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This constructor does not call InitializeComponent, so components stays null, which
        /// Dispose allows for.
        /// </summary>
        public UIToolButton(string text)
        {
            this.Text = text;
        }

        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
        }

        //////////
        public bool ShowCaption
        {
            get { return m_showCaption; }
            set 
            { 
                // Hiding or showing the caption changes the measured size, so the parent re-lays
                // its items.
                m_showCaption = value;
                if (Parent != null)
                    Parent.ResizeItems();
            }
        }
        public Bitmap Image
        {
            get { return m_image; }
            set { m_image = value; }
        }
        public bool Seal
        {
            get { return m_seal; }
            set { m_seal = value; }
        }
        public bool Sealed
        {
            get 
            {
                // Sealed reads false whenever Seal is off, but its setter still stores the value
                // and redraws.
                if (!m_seal) return false;
                return m_sealed; 
            }
            set 
            { 
                m_sealed = value;
                this.DrawItem();
            }
        }

        //////////
        public override void OnSetText()
        {
 	         // New text changes the measured size, so the parent resizes its items before the
 	         // button redraws.
 	         base.OnSetText();

             if (Parent != null)
                 Parent.ResizeItems();

             this.DrawItem();
        }

        //////////
        protected override void Dispose(bool disposing)
        {
            // The container and the font are disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                if (m_font != null)
                    m_font.Dispose();
            }
            base.Dispose(disposing);
        }

        //////////
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // The shared draw manager paints the button after the base class has drawn.
            TzUIDrawManager.DrawManager.DrawBarButtonBase(this, g);
        }

        //////////
        public override void MeasureItem()
        {
            // The measuring Graphics comes from the parent, so Parent must be set; it is
            // disposed once the text is measured.
            System.Drawing.Graphics g = Parent.CreateGraphics();
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // Vertical buttons measure the text as vertical; horizontal ones keep it on one line.
            if (IsVertical)
                sf.FormatFlags = StringFormatFlags.DirectionVertical;
            else
                sf.FormatFlags = StringFormatFlags.NoWrap;

            Size size = new Size(0, 0);
            if (ShowCaption)
            {
                // The text is measured within the parent's item-area width, and a hidden caption
                // keeps a size of zero.
                size = g.MeasureString(Text, this.Font, Parent.ItemsRectangle.Width, sf).ToSize();
            }
            sf.Dispose();
            g.Dispose();


            // Padding goes along the button's direction. Horizontally, text 40 wide plus an image
            // 16 wide gives 40 + 10 + 16 + 5 = 71; with no caption it gives 0 + 5 + 21 = 26.
            if (IsVertical)
            {
                if (Text != string.Empty && ShowCaption)
                    size.Height += 10;
                else
                    size.Height += 5;
                if (m_image != null)
                    size.Height += (this.Image.Height + 5);
            }
            else
            {
                if (Text != string.Empty && ShowCaption)
                    size.Width += 10;
                else
                    size.Width += 5;
                if (m_image != null)
                    size.Width += (this.Image.Width + 5);
            }

            Size = size;
        }

        //////////
        public override void PerformClick(EventArgs e)
        {
            base.PerformClick(e);

            // The toggle goes through the Sealed property, so it redraws. With Seal off the getter
            // reads false, so each click stores true without changing what Sealed reports.
            Sealed = !Sealed;
        }
    }
}
