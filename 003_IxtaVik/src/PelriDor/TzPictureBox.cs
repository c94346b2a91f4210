/*
 * Control that draws its image scaled to fit its bounds, keeping the aspect ratio and centring it
 * along the spare axis. Setting Image or resizing invalidates the control. Drawing happens in
 * OnPaintBackground, with double-buffered user painting turned on by InitControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	public class TzPictureBox : System.Windows.Forms.Control
	{
		#region Members
		private Image m_Image;
		#endregion // Members

		#region Properties
		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; Invalidate(); }
		}
		#endregion // Properties

		#region Constructors
		public TzPictureBox()
			: base()
		{
			InitControl();
		}
		#endregion // Constructors
        
		#region Event Handlers
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
			// Nothing is drawn when there is no image or the control has zero width or height.
			if (Image != null && Height != 0 && Width != 0)
			{
				float imageWidth  = Image.Width;
				float imageHeight = Image.Height;
				float widthRatio  = Width / imageWidth;
				float heightRatio = Height / imageHeight;
				Rectangle rect;
				
				// The smaller ratio decides the fit. For example, a 200x100 control with a 400x100
				// image gives widthRatio 0.5 and heightRatio 1.0, so the image is drawn 200x50 at
				// y=25.
				if (widthRatio < heightRatio)
				{
					rect = new Rectangle(0, (int)(Height - imageHeight * widthRatio) / 2, Width, (int)(imageHeight * widthRatio));
				}
				else
				{
					rect = new Rectangle((int)(Width - imageWidth * heightRatio) / 2, 0, (int)(imageWidth * heightRatio), Height);
				}

				pevent.Graphics.DrawImage(Image, rect);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DoneControl();
			base.Dispose (disposing);
		}
		#endregion // Event Handlers

		#region Private Member Functions
		void InitControl()
		{
			SetStyle(ControlStyles.UserPaint
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer,
				true);
		}

		void DoneControl()
		{
		}
		#endregion // Private Member Functions
	}
}
