/*
 * List box that draws its own frame: after the default non-client paint it takes the window DC and
 * draws a TzControlPaint border around the whole control, plus a one-pixel rectangle in the back
 * color just inside it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PelriDor
{
    public class TzListBox : ListBox
    {
        public TzListBox()
            : base()
        {
            // The frame depends on Width and Height, so the control repaints on every resize.
            this.ResizeRedraw = true;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            const int WM_NCPAINT = 0x0085;
            if (m.Msg == WM_NCPAINT)
            {
                // The window DC covers the non-client area, so coordinates start at the outer
                // corner; the finally releases the DC even if drawing throws.
                IntPtr hdc = GetWindowDC(m.HWnd);
                try
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(hdc))
                    {
                        TzControlPaint.DrawBorder(g, 0, 0, Width - 1, Height - 1);
					    DrawInnerBorder(g);
                    }
                }
                finally
                {
                    ReleaseDC(m.HWnd, hdc);
                }
            }
        }

		private void DrawInnerBorder(System.Drawing.Graphics g)
		{
			g.DrawRectangle(new System.Drawing.Pen(BackColor, 0), 1, 1, Width - 3, Height - 3);
		}
    }
}
