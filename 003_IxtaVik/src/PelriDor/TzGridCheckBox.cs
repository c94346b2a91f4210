/*
 * Check box used as a grid cell editor and painter: as a control it starts hidden, toggles on a
 * left click or Space and raises ValueChanged, while through IControlsInfo the grid can paint any
 * bool with Draw without the control being shown. Painting fills the rectangle with the back
 * color, outlines a 12x12 box and stretches a bitmap from the assembly resources into it, the
 * resource name built from the checked, red and editable state. Values pass through
 * IsCorrectValue, which accepts only non-null bools, ParseFilter turns filter text into a bool,
 * and the lazily created TzBoolFilter serves as the filter editor.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Data;

namespace PelriDor
{
    public class TzGridCheckBox : System.Windows.Forms.Control, IControlsInfo
    {
        /// <summary>
        /// Fixed 12x12 box size used by BoxRectangle; assigned once in the constructor.
        /// </summary>
        private readonly Size sizeBox;

        private bool m_checked;
        /// <summary>
        /// Only changes the bitmap chosen for a checked box; setting it does not repaint, so the
        /// new look appears at the next paint.
        /// </summary>
        public bool Red
        {
             get { return m_red; }
             set { if (value != m_red)
                   {
                       m_red = value;           
                   }
                 }
        }

        private bool m_red;
        
        /// <summary>
        /// Assigning the current value does nothing; a change repaints and raises ValueChanged,
        /// including changes made through Value.
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_checked;

            }

            set
            {
                if (value != m_checked)
                {
                    m_checked = value;
                    Invalidate();
                    if (valueChangedHandlers != null)
                        valueChangedHandlers(this, EventArgs.Empty);

                }
            }
        }

        /// <summary>
        /// Converted to StringFormat alignments in BoxRectangle to place the box within its drawing
        /// strip.
        /// </summary>
        public ContentAlignment CheckAlign = ContentAlignment.MiddleCenter;
        
        /// <summary>
        /// Reused across paints; ChangeColor retints them instead of allocating new brushes each
        /// time.
        /// </summary>
        private SolidBrush backBrush = new SolidBrush(Color.White);
        private SolidBrush foreBrush = new SolidBrush(Color.Black);
        private bool defaultValue;

        public TzGridCheckBox()
        {
            sizeBox = new Size(12, 12);			
	        BackColor = Color.White;
            Visible = false;
        }

        /// <summary>
        /// Paints as an editable control; the isControl flag shifts the box one pixel to the right.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            DrawCheck(pevent.Graphics, Checked, ClientRectangle, ForeColor, BackColor, Font, true, true);
        }

        /// <summary>
        /// Space toggles through Checked, so the repaint and ValueChanged happen there.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                Checked = !Checked;
        }

        /// <summary>
        /// Only the left button toggles; other buttons pass straight to the base handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Checked = !Checked;
                Invalidate();
            }

            base.OnMouseDown(e);

        }

        protected override void Dispose(bool disposing)
        {
             if (disposing)
			{
			
				if (foreBrush != null)
					foreBrush.Dispose();

                if (backBrush != null)
					backBrush.Dispose();

                if (boolFilter != null)
                {
                   boolFilter.Dispose();
                   boolFilter=null;
                }
			}
			 base.Dispose(disposing);
        }

        private void ChangeColor(Color foreColor, Color backColor)
        {
            Color check = foreBrush.Color;
            
            // update only if necessary
            if (!check.Equals(foreColor))
                foreBrush.Color=foreColor;
                
            if (!backBrush.Color.Equals(backColor))
                backBrush.Color=backColor;
        }

        /// <summary>
        /// When the format has Center alignment both ways, a 16x20 strip gives x = (16-12)/2 = 2
        /// and y = (20-12)/2 - 1 = 3, so the box sits at (left+2, top+3). The Far cases leave a
        /// 1-pixel right and 2-pixel bottom margin.
        /// </summary>
        protected Rectangle BoxRectangle(Rectangle rect)
        {
            StringFormat format = TzControlPaint.GetStringFormat(CheckAlign);
            
            int xCoord = 0;
            int yCoord = 0;

            if (format.Alignment==StringAlignment.Near)
	            xCoord = 0;
            else if (format.Alignment==StringAlignment.Center)
                xCoord = (rect.Width - sizeBox.Width)/2;
            else
                xCoord = rect.Width - sizeBox.Width - 1;

            switch (format.LineAlignment)
            {
                case StringAlignment.Center:
                    yCoord = (rect.Height - sizeBox.Height)/2 - 1;
                    break;
                case StringAlignment.Near:
                    yCoord = 0;
                    break;
                case StringAlignment.Far:
                    yCoord = rect.Height - sizeBox.Height -2;
                    break;
            }

            return new Rectangle(rect.Left + xCoord, rect.Top + yCoord, sizeBox.Width, sizeBox.Height);
        }

        /// <summary>
        /// Only the background is drawn when value is null or the rectangle is narrower than 16
        /// pixels. The box is placed within a 16-pixel strip centred horizontally in rect and inset
        /// one pixel top and bottom.
        /// </summary>
        private void DrawCheck(Graphics g, object value, Rectangle rect, Color foreColor, Color backColor, Font font, bool isControl, bool editable)
        {
            ChangeColor(foreColor, backColor);
            g.FillRectangle(backBrush, rect);

            if (value!=null && rect.Width>=16)
            {              
                // The cast assumes a bool; Checked and values vetted by IsCorrectValue are what
                // reach here.
                bool bVal = (bool)value;

                int width = 16;
                // Example: rect.Left 100 and Width 40 give left = 100 + 20 - 8 = 112; isControl
                // makes it 113.
                int left = rect.Left + rect.Width/2 - 8;
                if (isControl) left++; 

                Rectangle rectangle = new Rectangle(left, rect.Top + 1, width, rect.Height-2);
                Rectangle rectBox = BoxRectangle(rectangle);

                Pen p;
                if (editable)
                    p = new Pen(TzControlPaint.ButtonBorderColor, 0);
                else
                    p = new Pen(TzControlPaint.DisabledButtonBorderColor, 0);

                g.DrawRectangle(p, rectBox);
                p.Dispose();
               
                // The resource name is the prefix, then Checked or Unchecked, then Red, Normal or
                // Disabled, then .bmp; Red applies only when checked, so an unchecked box uses
                // Normal or Disabled even if Red is set.
                StringBuilder location = new StringBuilder("IxtaVik.Resources.Graphics.CheckBox - ", 68);

                if (bVal)
                    location.Append("Checked ");
                else
                    location.Append("Unchecked ");

                if (bVal && Red)
                    location.Append("Red");
                else
                    if (editable)
                       location.Append("Normal");
                    else
                       location.Append("Disabled");

                location.Append(".bmp");

                // A bitmap is loaded and disposed on every paint; it is drawn one pixel inside the
                // outline so the border stays visible.
                Image im = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream(location.ToString()));
                
                g.DrawImage(im, rectBox.X + 1, rectBox.Y + 1, rectBox.Width - 1, rectBox.Height - 1);
                im.Dispose();
            }


        }

        #region IControlsInfo Implementation
        /// <summary>
        /// The setter ignores its value; the getter is always false.
        /// </summary>
        public bool IsBindingGrid
        {
            get { return false; }
            set {}
        }

        public bool EmulateMouseClick
        {
            get { return true; }
        }

        /// <summary>
        /// Empty text means no filter and succeeds without touching value. Otherwise only
        /// bool.TryParse spellings are accepted ("true" or "false", any case, surrounding
        /// whitespace allowed); anything else shows a localized message box and returns false.
        /// minValue, maxValue, isEqual and isInvert are never set here.
        /// </summary>
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
        {   
            if (text==String.Empty) 
                   return true;
                   
            bool v = false;
             
            if (!bool.TryParse(text, out v))
            {
				MessageBox.Show(IxtaVik.TzLocalization.CreateText(520037, "Can't interprete this string!", new object[0]));
                
                return false;
            }
            value = v;
            
            return true;
        }

        /// <summary>
        /// Handlers are kept in a private delegate field so the Checked setter can invoke them
        /// directly.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { valueChangedHandlers += value; }
            remove { valueChangedHandlers -= value; }
        }

        /// <summary>
        /// Created on first access, reused afterwards and disposed in Dispose.
        /// </summary>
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

        public bool GenerateValueChangedOnLeaving
        {
            get { return false; }
        }

        /// <summary>
        /// The setter throws for null or non-bool values via IsCorrectValue before Checked changes.
        /// </summary>
        public object Value
        {
            get
            {
              return Checked; 
            }

            set
            {
              Checked=(bool)IsCorrectValue(value);
              Invalidate();
            }
        }
        
        public bool IsDefaultDrawing
        {
            get { return false; }
        }
        
        /// <summary>
        /// Non-bool values, null included, are ignored and the previous default is kept.
        /// </summary>
        public object DefaultValue
        {
            set 
            {
               if (value!=null && value.GetType()==typeof(bool))
                 defaultValue = (bool)value;
            }
            get 
            {
               return defaultValue;
            }
        }
        
        /// <summary>
        /// Returns the same object unchanged; the exact type check means only a boxed bool passes,
        /// so a string "true" or an int 1 throws.
        /// </summary>
        public object IsCorrectValue(object value)
        { 
            if (value==null) 
                throw new Exception ("Value of TzGridCheckBox can not be null !");
                
            if (value.GetType()!=typeof(bool)) 
                throw new Exception ("Value of TzGridCheckBox must be boolean !");
                
            return value;
        }
        
        public string TextValue(object value)
        {
            bool checkedValue = (bool)IsCorrectValue(value);
            
            return checkedValue ? "true" : "false";
        }
        

        /// <summary>
        /// Draws as a grid cell: no one-pixel shift, and editable chooses between the normal and
        /// disabled border color and bitmap.
        /// </summary>
        public void Draw(Graphics g, Rectangle DisplayRectangle, Object value, Font font, Color foreColor, Color backColor, bool editable)
        { 
            bool checkedValue = (bool)IsCorrectValue(value);
            DrawCheck(g, checkedValue, DisplayRectangle, foreColor, backColor, font, false, editable);                      
        }
        
        public void Filtering(TzGrid grid, TzColumn column)
        {}

        public void ImportFromTable(System.Data.DataTable dt)
        {}
		#endregion
        
        private TzBoolFilter boolFilter; 
        private EventHandler valueChangedHandlers;
    }
}
