/*
 * Caches one SolidBrush per color so drawing code reuses brushes instead of creating new ones;
 * Dispose releases every cached brush.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
    internal class TzGridBrushCollection
    {
        #region Atributes
        private Hashtable collection = new Hashtable();
        public SolidBrush this[Color color]
        {
            get
            {
                // Brushes are keyed by the ARGB integer, so two Color values with the same
                // components share one brush. The first request for a color creates its brush.
                if (!collection.ContainsKey((color.ToArgb())))
                {
                    SolidBrush brush = new SolidBrush(color);
                    collection.Add((color.ToArgb()), brush);
                }

                return (SolidBrush)collection[(color.ToArgb())];
            }
        }
        #endregion Atributes
        #region Constructor
        public TzGridBrushCollection()
        {
        }
        #endregion Constructor
        #region Functions
        public void Dispose()
        {
            foreach (int key in collection.Keys)
            {
                SolidBrush brush = (SolidBrush)collection[key];
                brush.Dispose();
                brush = null;
            }
        }
        #endregion Functions
    }             

}
