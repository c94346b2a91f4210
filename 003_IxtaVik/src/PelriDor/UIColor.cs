/*
 * Wraps a Color and caches a Pen and a SolidBrush built from it on first use. Setting Color,
 * calling Reset or finalizing disposes them, so a later access rebuilds them with the current
 * color.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelriDor
{
	public class UIColor
	{
		private Color m_Color;
		private Pen m_Pen;
		private Brush m_Brush;

		public UIColor()
		{
			m_Color = Color.Empty;
		}
		public UIColor(Color color)
		{
			m_Color = color;
		}
		/// <summary>
		/// Converting a null UIColor throws NullReferenceException here.
		/// </summary>
		public static implicit operator Color(UIColor color)
		{
			return color.Color;
		}

		public static explicit operator UIColor(Color color)
		{
			return new UIColor(color);
		}

		~UIColor()
		{
			Reset();
		}

		public Color Color
		{
			get
			{
				return m_Color;
			}
			set
			{
				m_Color = value;
				Reset();
			}
		}
		
		public Brush Brush
		{
			get
			{
				if(m_Brush == null)
					m_Brush = new SolidBrush(m_Color);
				return m_Brush;
			}
		}
		
		public Pen Pen
		{
			get
			{
				if(m_Pen == null)
					m_Pen = new Pen(m_Color);
				return m_Pen;
			}
		}

		/// <summary>
		/// A width or height of zero becomes 1 because LinearGradientBrush rejects an empty
		/// rectangle. Each call returns a new brush that the caller must dispose.
		/// </summary>
		public LinearGradientBrush GetVGBrush(Color toColor, Rectangle rect)
		{
			if(rect.Width == 0)
			{rect = new Rectangle(rect.Location, new Size(1, rect.Height));}
			if(rect.Height == 0)
			{rect = new Rectangle(rect.Location, new Size(rect.Width, 1));}
			return new 
				LinearGradientBrush(rect, Color, toColor, LinearGradientMode.Vertical);
		
		}

		public LinearGradientBrush GetHGBrush(Color toColor, Rectangle rect)
		{
			if(rect.Width == 0)
			{rect = new Rectangle(rect.Location, new Size(1, rect.Height));}
			if(rect.Height == 0)
			{rect = new Rectangle(rect.Location, new Size(rect.Width, 1));}
			return new 
				LinearGradientBrush(rect, Color, toColor, LinearGradientMode.Horizontal);
		
		}

		/// <summary>
		/// Pens and brushes already returned by Pen or Brush become disposed, so callers must not
		/// keep them across a color change.
		/// </summary>
		public void Reset()
		{
			if(m_Pen != null)
			{
				m_Pen.Dispose();
				m_Pen = null;
			}
			if(m_Brush != null)
			{
				m_Brush.Dispose();
				m_Brush = null;
			}
		}
	}
}
