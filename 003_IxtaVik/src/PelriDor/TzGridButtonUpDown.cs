/*
 * A hand-drawn up/down button: a filled, bordered face with ImageUp in the top half and ImageDown
 * in the bottom half. A left press captures the mouse, and the release raises Click with up set
 * when the release point lies in the upper half. It also implements IControlsInfo, so a grid can
 * paint the same face into a cell through Draw; most of the other interface members return fixed
 * values or do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PelriDor
{
	public class TzGridButtonUpDown : System.Windows.Forms.Control, IControlsInfo
	{
		public delegate void UpDownClickEventHandler(object sender, bool up);
		/// <summary>
		/// Backing field for the Click event below, which hides the inherited Click and also tells
		/// which half was hit.
		/// </summary>
		private UpDownClickEventHandler UpDownClick;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components;
        private System.Drawing.Image imageUp;
        private System.Drawing.Image imageDown;
        
        public event UpDownClickEventHandler Click
		{
			add { UpDownClick += value; }
			remove { UpDownClick -= value; }
		}
		public System.Drawing.Image ImageUp 
		{
			get { return this.imageUp;}
			set { this.imageUp = value;}
		}
		public System.Drawing.Image ImageDown 
		{
			get { return this.imageDown;}
			set { this.imageDown = value;}
		}

		Color m_normalBorderLineColor = Color.FromArgb(100, 120, 156);
		Color m_normalBorderPointColor = Color.FromArgb(230, 238, 252);


		public TzGridButtonUpDown()
		{
			InitControl();
		}

		protected override void Dispose(bool disposing) 
		{
				if(disposing && (components != null)) {
						components.Dispose();
				}
				base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// One pixel less each way because DrawRectangle covers width + 1 by height + 1 pixels,
			// so the border stays inside the client area.
			Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width-1, this.ClientSize.Height-1);
			System.Drawing.Graphics g = pe.Graphics;

			DrawButtonFace(g, rect, this.BackColor, m_normalBorderLineColor, m_normalBorderPointColor);
			
			base.OnPaint(pe);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The face depends on the size, so any resize forces a repaint.
			this.Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button starts a press, so other buttons never raise Click.
			if(e.Button == MouseButtons.Left)
			{
				this.Capture = true;
				this.Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Only a press that captured the mouse raises Click; while captured, a release outside
			// the control still counts.
			if(this.Capture)
			{
				this.Capture = false;
				this.Invalidate();
				if (UpDownClick != null)
				{
					// For example, with Height 20 the split is at 10: Y of 10 or less, including a
					// negative Y above the control, means up, and 11 or more means down.
					UpDownClick(this, e.Y <= this.Height/2);
				}
				
			}
		}

		void InitControl()
		{
			// With StandardClick off, the framework does not raise the inherited Click by itself,
			// which leaves OnMouseUp as the source of clicks.
			this.SetStyle(ControlStyles.StandardClick, false);
		}

		private void DrawButtonFace(System.Drawing.Graphics g, Rectangle rc, Color fillColor, Color borderLineColor, Color borderPointColor)
		{
			using (Brush brush = new System.Drawing.SolidBrush(fillColor))
			{
				using (Pen borderLinePen = new Pen(borderLineColor))
				using (Pen borderPointPen = new Pen(borderPointColor))
				{
				

					g.FillRectangle(brush, rc);

					g.DrawRectangle(borderLinePen, rc);

					// The images are drawn only when both are set.
					if(this.ImageUp != null && this.ImageDown != null)
					{

						// Each image gets half the height minus one; for example, a face 19 high
						// gives 8.
						int height = rc.Height/2-1;
						// An image wider than the face starts at its left edge; otherwise it is
						// centred, so a face 15 wide with an image 7 wide gives x = 7 - 3 = 4.
						Rectangle rectangle = this.imageUp.Width > rc.Width?
							new Rectangle(rc.X, rc.Y, rc.Width-1, height):
							new Rectangle(rc.X+rc.Width/2-this.imageUp.Width/2, 
							rc.Y-1, this.imageUp.Width-1, height);
						g.DrawImageUnscaled(this.ImageUp, rectangle);
	
	
						// The down image starts one image-height lower, at rc.Y + height.
						rectangle = this.ImageDown.Width > rc.Width?
						new Rectangle(rc.X, rc.Y+height, rc.Width-1, height):
						new Rectangle(rc.X+rc.Width/2-this.ImageDown.Width/2, 
							rc.Y+height-1, this.ImageDown.Width-1, height);
						g.DrawImageUnscaled(this.imageDown, rectangle);

					}
				}
			}
		}
		#region interface members
		public void RePaint()
		{
			Invalidate();
		}

		private void locCaption_LocalizeString(object sender, IxtaVik.TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
		}

		private void locCaption_UpdateBoundsRequired(object sender, IxtaVik.TzLocalizeEventArgs args)
		{
			Rectangle bounds = new Rectangle(this.PointToScreen(Point.Empty), Size);
			args.Bounds = bounds;
		}
		#endregion

		#region IControlsInfo Members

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

		public bool EmulateMouseClick
		{
			get
			{
				return true;
			}
		}

		public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
		{
			return false;
		}

		public event EventHandler ValueChanged;

		public TzFilterControl FilterControl
		{
			get
			{
				return null;
			}
		}

		public bool GenerateValueChangedOnLeaving
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Kept in the value field and returned as is; nothing else here reads it.
		/// </summary>
		public object Value
		{
			set
			{
                this.value = value;
			}
			get
			{
                return value;
			}
		}

		public bool IsDefaultDrawing
		{
			get
			{
				return false;
			}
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
			return value;
		}

		public string TextValue(object value)
		{
			return string.Empty;
		}

		/// <summary>
		/// Paints only the face into the grid's rectangle with the cell's back colour; value, font,
		/// fore colour and editable are ignored.
		/// </summary>
		public void Draw(Graphics g, Rectangle DisplayRectangle, object value, 
			Font font, Color foreColor, Color backColor, bool editable)
		{
			this.DrawButtonFace(g, DisplayRectangle, backColor, m_normalBorderLineColor, m_normalBorderPointColor);

		}

		public void Filtering(TzGrid grid, TzColumn column)
		{
		}

		public void ImportFromTable(DataTable dt)
		{
		}
        object value;
        #endregion
    }
}
