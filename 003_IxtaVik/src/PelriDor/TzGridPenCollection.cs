/*
 * Caches pens keyed by ARGB color and dash style, so repeated drawing reuses one Pen per pair.
 * Dispose releases every cached pen.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelriDor
{
	// collection pens
	class TzGridPenCollection
	{
		private Hashtable collection = new Hashtable();

		public Pen this[Color color] { get { return this[color, DashStyle.Solid]; } }
		/// <summary>
		/// Creates the pen on the first request for a color and style pair. Later calls return that
		/// same shared instance, so callers must not dispose it.
		/// </summary>
		public Pen this[Color color, DashStyle dashStyle]
		{
			get
			{
				int id = (int)dashStyle;
				string key = color.ToArgb().ToString() + id.ToString();

				if (!collection.ContainsKey(key))
				{
					Pen pen = new Pen(color);
					pen.DashStyle = dashStyle;
					collection.Add(key, pen);
				}

				return (Pen)collection[key];
			}
		}

		public void Dispose()
		{
			foreach (string key in collection.Keys)
			{
				Pen pen = (Pen)collection[key];
				pen.Dispose();
				pen = null;
			}
		}
	}
}
