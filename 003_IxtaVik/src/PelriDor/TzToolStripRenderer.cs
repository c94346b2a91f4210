/*
 * Paints tool strip backgrounds with gradients from the current UI schema: horizontal bar-manager
 * colours for menu strips, vertical bar colours for every other strip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PelriDor
{
    public class TzToolStripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Matches MenuStrip itself and any type derived from it; every other strip takes the
            // else branch.
            if (e.ToolStrip.GetType().IsSubclassOf(typeof(MenuStrip)) || e.ToolStrip.GetType().Equals(typeof(MenuStrip)))
            {
                // Colours are read from UISchema.Current on every paint, so a repaint is enough
                // after a schema change; the using block disposes the brush.
                using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.AffectedBounds, UISchema.Current.BarManagerBeginColor, UISchema.Current.BarManagerEndColor,
                    System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }
            else
            {
                using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.AffectedBounds, UISchema.Current.BarBeginColor, UISchema.Current.BarEndColor,
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }
        }
    }
}
