/*
 * Measures text size with a Graphics made from one screen-sized Bitmap, which the static
 * constructor builds once from the primary screen bounds, so measuring works without a visible
 * control. Each call creates and disposes its own Graphics.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
    public class UIUtils
    {
        static public SizeF TextSizeF(string text, Font font, int width, StringFormat format)
        {
            Graphics graph = Graphics.FromImage(m_Bitmap);
            // width is the maximum layout width, so longer text wraps and the height grows.
            SizeF s = graph.MeasureString(text, font, width, format);
            graph.Dispose();
            return s;
        }
        static public Size TextSize(string text, Font font, int width, StringFormat format)
        {
            SizeF s = UIUtils.TextSizeF(text, font, width, format);
            // Truncates and adds one pixel, so the result is never smaller than the measured size:
            // 12.3 by 15.9 gives 13 by 16.
            return new Size((int)s.Width + 1, (int)s.Height + 1);
        }
        static public Size TextSize(string text, Font font)
        {
            Graphics graph = Graphics.FromImage(m_Bitmap);
            SizeF s = graph.MeasureString(text, font);
            graph.Dispose();
            return new Size((int)s.Width + 1, (int)s.Height + 1);
        }
        static UIUtils()
        {            
            m_Width = Screen.PrimaryScreen.Bounds.Width;
            m_Height = Screen.PrimaryScreen.Bounds.Height;

            m_Bitmap = new Bitmap(m_Width, m_Height);
        }
        
        #region Atributes
        static private int m_Width;
        static private int m_Height;
        static private Bitmap m_Bitmap;
        #endregion
    }
}
