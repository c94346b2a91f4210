/*
 * Draws a boolean as a radio-button image and also serves as a grid column's editor and painter
 * through IControlsInfo. The control's own painting and the grid's Draw call both go through
 * DrawRadio. DrawRadio fills the background, places a 12 by 12 box by CheckAlign, and draws an
 * ellipse border plus a GIF from the assembly's resources chosen by checked and enabled state.
 * Click and Space only turn the button on; setting Checked raises ValueChanged and repaints. Value
 * and TextValue throw for anything but a bool.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using IxtaVik;

namespace PelriDor
{
    public class TzGridRadioButton : Control, IControlsInfo
    {
        /// <summary>
        /// Size of the drawn box in pixels; all alignment offsets are computed from it.
        /// </summary>
        readonly Size sizeBox;
        bool isChecked;
        ContentAlignment checkAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// One brush is kept for the background and recolored by ChangeBrush instead of being
        /// created per paint; it is disposed in Dispose.
        /// </summary>
        SolidBrush backBrush = new SolidBrush(Color.White);
        /// <summary>
        /// Created on first access to FilterControl and disposed with the control.
        /// </summary>
        TzBoolFilter boolFilter;

        public TzGridRadioButton()
        {
            BackColor = Color.White;
            sizeBox = new Size(12, 12);
        }

        public ContentAlignment CheckAlign
        {
            get
            {
                return checkAlign;
            }
            set
            {
                checkAlign = value;
            }
        }

        public bool Checked
        {
            get
            {
                return isChecked;
            }
            // ValueChanged fires on every set, including one that keeps the same value.
            set
            {
                isChecked = value;

                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }

                Invalidate();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Space checks an unchecked button; a checked button cannot be turned off from the
            // keyboard or by clicking.
            if (e.KeyCode == Keys.Space && !Checked)
            {
                Checked = !Checked;
                Invalidate();
            }

        }
        protected override void OnClick(EventArgs e)
        {
            if (!Checked)
            {
                Checked = !Checked;
                Invalidate();
            }
            base.OnClick(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            // All drawing happens in the background pass, with isControl true so the box sits one
            // pixel to the right.
            DrawRadio(pevent.Graphics, ClientRectangle, Checked, BackColor, true, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (backBrush != null)
                    backBrush.Dispose();

                if (boolFilter != null)
                {
                    boolFilter.Dispose();
                    boolFilter = null;
                }

            }
            base.Dispose(disposing);
        }

        private void ChangeBrush(Color backColor)
        {
            if (!backBrush.Color.Equals(backColor))
                backBrush.Color = backColor;
        }

        /// <summary>
        /// isChecked is an object so that null draws only the background.
        /// </summary>
        private void DrawRadio(Graphics g, Rectangle rect, object isChecked, Color backColor, bool isControl, bool enabled)
        {
            ChangeBrush(backColor);

            g.FillRectangle(backBrush, rect);
            if (isChecked != null)
            {
                if (isControl)
                    rect.X += 1;
                bool isChk = (bool)isChecked;

                StringFormat strFormat = TzControlPaint.GetStringFormat(CheckAlign);

                int xShift = 0;
                int yShift = 0;

                // Horizontal offset from CheckAlign: a 40 pixel width with center alignment gives
                // (40 - 12) / 2 = 14.
                if (strFormat.Alignment == StringAlignment.Near)
                    xShift = 0;
                else if (strFormat.Alignment == StringAlignment.Center)
                    xShift = (rect.Width - sizeBox.Width) / 2;
                else
                    xShift = rect.Width - sizeBox.Width;

                switch (strFormat.LineAlignment)
                {
                    case (StringAlignment.Center):
                        yShift = (rect.Height - sizeBox.Height) / 2;
                        break;
                    case (StringAlignment.Near):
                        yShift = 0;
                        break;
                    case (StringAlignment.Far):
                        // Bottom alignment leaves two pixels below the box.
                        yShift = rect.Height - sizeBox.Height - 2;
                        break;
                }

                Rectangle rectBox = new Rectangle(
            rect.Left + xShift,
            rect.Top + yShift,
            sizeBox.Width,
            sizeBox.Height
            );

                Pen pen;

                // The border color follows the control's own Enabled, while the image below
                // follows the enabled argument.
                if (Enabled)
                {
                    pen = new Pen(TzControlPaint.ButtonBorderColor);
                }
                else
                {
                    pen = new Pen(TzControlPaint.DisabledButtonBorderColor);

                }
                SmoothingMode oldSmoothingMode = g.SmoothingMode;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Width and height are reduced by one so the ellipse's right and bottom edges stay
                // inside the 12 pixel box.
                g.DrawEllipse(
                    pen,
                    rectBox.X,
                    rectBox.Y,
                    rectBox.Width - 1,
                    rectBox.Height - 1);
                // The previous smoothing mode is restored so the caller's Graphics is left as it
                // was.
                g.SmoothingMode = oldSmoothingMode;
                pen.Dispose();

                // The resource name is the prefix plus Checked or Unchecked, Normal or Disabled,
                // and .gif, looked up in the assembly of this instance's type.
                System.Text.StringBuilder str = new System.Text.StringBuilder("IxtaVik.Resources.Graphics.RadioButton - ", 68);
                if (isChk)
                    str.Append("Checked ");
                else
                    str.Append("Unchecked ");
                if (enabled)
                    str.Append("Normal");
                else
                    str.Append("Disabled");

                str.Append(".gif");

                // A fresh Bitmap is loaded on every paint and disposed right after drawing.
                Image img = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(str.ToString()));
                g.DrawImage(img, rectBox);
                img.Dispose();
            }
        }

        //--------------------------------------
        //
        // IControlsInfo interface members
        //
        //--------------------------------------

        #region IControlsInfo Members

        public bool IsBindingGrid
        {
            // Always false; assignments are ignored.
            get
            {
                return false;
            }
            set
            {
            }
        }
        public bool EmulateMouseClick
        {
            get
            {
                return true;
            }
        }
        //--------------------------------------
        //
        // filtering section
        //
        //--------------------------------------
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
        {
            // Empty text means no filter, and text Boolean.TryParse rejects shows a localized
            // message and fails. On success only value is set; the range and flag arguments keep
            // what was passed.
            if (text == string.Empty)
                return false;

            bool bValue = false;
            if (!Boolean.TryParse(text, out bValue))
            {
                MessageBox.Show(TzLocalization.CreateText(520037, "Can't interprete this string!"));
                return false;
            }

            value = bValue;
            return true;
        }

        public TzFilterControl FilterControl
        {
            get
            {
                if (boolFilter == null)
                {
                    boolFilter = new TzBoolFilter();
                }
                return boolFilter;
            }
        }

        public event EventHandler ValueChanged;

        public bool GenerateValueChangedOnLeaving
        {
            get
            {
                return false;
            }
        }

        public Object Value
        {
            get
            {
                return this.Checked;
            }
            set
            {
                // IsCorrectValue throws for null or non-bool values before Checked is set.
                Checked = (bool)IsCorrectValue(value);
            }
        }
        public bool IsDefaultDrawing
        {
            get
            {
                return false;
            }
        }
        private bool defaultValue = false;
        public Object DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                // Non-bool values, including null, are ignored and the old default is kept.
                if (value != null && value.GetType() == typeof(bool))
                {
                    defaultValue = (bool)value;
                }
            }
        }
        public Object IsCorrectValue(Object value)
        {
            if (value == null)
                throw new Exception("Value of TzGridRadioButton can not be null !");

            if (value.GetType() != typeof(Boolean))
                throw new Exception("Value of TzGridRadioButton must be boolean !");

            return (bool)value;
        }

        public string TextValue(Object value)
        {
            if (value == null)
                throw new Exception("Value of TzGridRadioButton can not be null !");

            if (value.GetType() != typeof(Boolean))
                throw new Exception("Value of TzGridRadioButton must be boolean !");
            bool transValue = (bool)value;
            if (transValue)
                return "true";
            else
                return "false";

        }

        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
            if (value.GetType() != typeof(bool))
            {
                throw new Exception("Value of TzGridRadioButton must be boolean !");
            }


            // editable selects the image set, and isControl false leaves the box unshifted.
            DrawRadio(g, DisplayRectangle, value, backColor, false, editable);

        }

        public void Filtering(TzGrid grid, TzColumn column)
        {
            // Can't do some filtering !
        }
        public void ImportFromTable(DataTable dt)
        {
        }
        #endregion
    }
}
