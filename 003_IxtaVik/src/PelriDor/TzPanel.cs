/*
 * Panel whose Clone returns a new TzPanel copying only location, size and border style.
 */
using System;
using System.Windows.Forms;

namespace PelriDor
{
	public class TzPanel : Panel, ICloneable
	{
		#region ICloneable Members

		public object Clone()
		{
			TzPanel panel = new TzPanel();
			panel.Location = Location;
            panel.Size = Size;
			panel.BorderStyle = this.BorderStyle;
			return panel;
		}

		#endregion
	}
}
