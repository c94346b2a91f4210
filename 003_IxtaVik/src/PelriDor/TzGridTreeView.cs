/*
 * Draws one tree-node row inside a grid cell. The cell is filled, then an indent of six pixels per
 * level, a plus/minus box when the node has children, an optional square image and the node text
 * are laid out left to right, each only if it still fits. TzTreeNodeInfo carries the node's text,
 * image, level, expanded flag and child list. The control holds one node as its Value and paints
 * it in OnPaint through the same Draw the grid calls. Value, IsCorrectValue and TextValue all
 * apply the same null-or-TzTreeNodeInfo type test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms; 

namespace PelriDor
{
    public class TzGridTreeViewControl : Control, IControlsInfo
    {
        /// <summary>
        /// The node painted by OnPaint; it is set only through Value.
        /// </summary>
        TzTreeNodeInfo info;
        public TzGridTreeViewControl()
        { 
            // These settings hold until the first Draw, which resets both alignments to Near on
            // this shared stringFormat.
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;



        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Refresh repaints at once rather than waiting for an invalidation.
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Painting with a blue background makes Draw pick white text.
            Draw(e.Graphics, ClientRectangle, info, Font, ForeColor, Color.Blue, true);
        }

        StringFormat stringFormat = StringFormat.GenericTypographic;
        #region IControlsInfo Members

        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
            g.FillRectangle(new SolidBrush(backColor), DisplayRectangle);
            string Text = "";
            int Level = 0;
            Image Image = null;
            bool Expanded = true;
            bool ChildNodesFlag = false;
            // Any other value draws only the background: the text stays empty and no box or image
            // is drawn.
            if (value != null && value is TzTreeNodeInfo)
            {
                TzTreeNodeInfo info = (TzTreeNodeInfo)value;
                Text = info.Text;
                Image = info.Image;
                Level = info.Level;
                Expanded = info.Expanded;
                ChildNodesFlag = info.Nodes.Count > 0;
            }
            // Worked example: a level-2 node in a cell starting at x = 10 begins at 10 + 2 + 12 =
            // 24. The box spans 24..30 if 33 < Right, and the image starts at 33 either way. For a
            // 16-pixel-high cell the text then starts at 33 + 18 = 51.
            int left = DisplayRectangle.Left + 2 + Level * 6;
            if (ChildNodesFlag && left + 9 < DisplayRectangle.Right)
            {
                g.DrawRectangle(Pens.Gray, left, DisplayRectangle.Top + DisplayRectangle.Height / 2 - 3, 6, 6);
                // The horizontal stroke makes a minus; a collapsed node also gets the vertical
                // stroke, which turns it into a plus.
                g.DrawLine(Pens.Gray, left, DisplayRectangle.Top + DisplayRectangle.Height / 2, left + 6, DisplayRectangle.Top + DisplayRectangle.Height / 2);
                if (!Expanded)
                {
                    g.DrawLine(Pens.Gray, left + 3, DisplayRectangle.Top + DisplayRectangle.Height / 2 - 3, left + 3, DisplayRectangle.Top + DisplayRectangle.Height / 2 + 3);
                }
            }
            // The box column is reserved even for leaf nodes, so text at the same level lines up.
            left += 9;
            if (Image != null && left + DisplayRectangle.Height + 2 < DisplayRectangle.Right)
            {
                // The image is scaled to a square as tall as the cell.
                g.DrawImage(Image, left, DisplayRectangle.Top, DisplayRectangle.Height, DisplayRectangle.Height);
                left += DisplayRectangle.Height + 2;
            }
            if (left + 5 < DisplayRectangle.Right)
            {
                // The width is measured from left to the cell's right edge, so the text
                // rectangle stays inside the cell; the EllipsisCharacter trimming bounds it.
                RectangleF textRect = new RectangleF(left, DisplayRectangle.Top + 2, DisplayRectangle.Right - left - 2, DisplayRectangle.Height);
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Near;
                // A blue background gets white text; any other color gets black.
                Brush brush = backColor == Color.Blue ? Brushes.White : Brushes.Black;
                g.DrawString(Text, font, brush, textRect, stringFormat);
            }
        }

        public TzFilterControl FilterControl
        {
            get { return null; }
        }

        #endregion
        #region IControlsInfo Members


        public event EventHandler ValueChanged;

        public object Value
        {
            get
            {
                return info;
            }
            set
            {
                // Values of other types are ignored and the current node is kept.
                if(value==null || value is TzTreeNodeInfo)
                    this.info = (TzTreeNodeInfo)value;
            }
        }

        public bool GenerateValueChangedOnLeaving
        {
            get { return false; }
        }

        public bool IsDefaultDrawing
        {
            get { return false; }
        }

        public bool EmulateMouseClick
        {
            get { return true; }
        }

        public object DefaultValue
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public object IsCorrectValue(object value)
        {
            // Returns a boxed bool, true for null or a node and false otherwise, instead of a
            // corrected value.
            if (value == null)
            {
                return true;
            }
            if (value is TzTreeNodeInfo)
            {
                return true;
            }
            return false;
        }

        public string TextValue(object value)
        {
            // Returns the node's text, or an empty string for null and for other types.
            if (value == null)
            {
                return "";
            }
            if (value is TzTreeNodeInfo)
            {
                TzTreeNodeInfo valueInfo = (TzTreeNodeInfo)value;
                return valueInfo.Text;
            }
            return "";
        }

        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
        {
            return false;
        }

        public bool IsBindingGrid
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        #endregion
    }

    /// <summary>
    /// Data holder for one tree row; Draw uses Nodes only through its Count, to decide whether to
    /// draw the expand box.
    /// </summary>
    public class TzTreeNodeInfo
    {
        string text=string.Empty;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        Image image;
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }
        int level;
        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                // Negative levels are ignored and the previous level is kept (0 for a new node),
                // which keeps the indent in Draw non-negative.
                if (value >= 0)
                {
                    level = value;
                }
            }
        }
        bool expanded=true;
        public bool Expanded
        {
            get
            {
                return expanded;
            }
            set
            {
                this.expanded = value;
            }
        }
        /// <summary>
        /// Created once with the node and exposed without a setter, so callers add or remove
        /// children in place.
        /// </summary>
        List<TzTreeNodeInfo> nodes = new List<TzTreeNodeInfo>();
        public List<TzTreeNodeInfo> Nodes
        {
            get
            {
                return nodes;
            }
        }


        public TzTreeNodeInfo()
        {
        }
        public TzTreeNodeInfo(string text, Image image, int level, bool expanded)
        {
            this.Text = text;
            this.Image = image;
            this.Level = level;
            this.Expanded = expanded;
        }
        public override string ToString()
        {
            // Lets a node appear as its text wherever it is shown through ToString.
            return text;
        }
    }
}
