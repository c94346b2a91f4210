using System.Drawing;

namespace PelriDor
{
	/// <summary>
	/// Shared painting helpers of the controls: button border colours, the StringFormat of a
	/// ContentAlignment and the flat control border.
	/// </summary>
	public static class TzControlPaint
	{
		public static Color ButtonBorderColor = SystemColors.ControlDarkDark;
		public static Color DisabledButtonBorderColor = SystemColors.ControlDark;

		public static StringFormat GetStringFormat(ContentAlignment alignment)
		{
			StringFormat format = new StringFormat();
			switch (alignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					format.Alignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					format.Alignment = StringAlignment.Center;
					break;
				default:
					format.Alignment = StringAlignment.Far;
					break;
			}
			switch (alignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					format.LineAlignment = StringAlignment.Center;
					break;
				default:
					format.LineAlignment = StringAlignment.Far;
					break;
			}
			return format;
		}

		public static void DrawBorder(Graphics g, int x, int y, int width, int height)
		{
			using (Pen pen = new Pen(ButtonBorderColor))
				g.DrawRectangle(pen, x, y, width, height);
		}
	}
}
