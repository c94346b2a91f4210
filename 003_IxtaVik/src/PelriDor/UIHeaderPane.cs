/*
 * A non-selectable header strip that paints a vertical gradient with its caption on the left,
 * taking colours, text font and starting height from the current UISchema. The caption is a
 * localizable string: its localize event writes the new text back through Caption, and that
 * repaints the control. Font changes, resizes and schema changes also repaint it. DoneControl
 * removes the event hooks that InitControl adds, and it runs on dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using IxtaVik;

namespace PelriDor
{
	public class UIHeaderPane : Control
	{
		private TzLocalizationString m_Caption;
		private Container components = null;

		public UIHeaderPane()
		{
			InitControl();
			InitializeComponent();
		}

		public string Caption
		{
			get { return m_Caption.Text; }
			set 
			{	
				m_Caption.Text = value;
				UpdateControl();
			}
		}
		
		public int CaptionID
		{
			get { return m_Caption.LocalizationID; }
			set { m_Caption.LocalizationID = value; }
		}

		public override Font Font
		{
			get { return base.Font; }
			set 
			{	
				base.Font = value; 
				UpdateControl();
			}
		}

		private void InitControl()
		{
			SuspendLayout();
	
			// Panel
			Name = "UIHeaderPane";
			TabStop = false;
			SetStyle(ControlStyles.Selectable, false);
			ForeColor = Color.White;
			// The height is read from the schema only here, so a later schema change repaints the
			// strip but does not resize it.
			Size = new Size(200, UISchema.Current.HeaderHeight);
		
			ResumeLayout(false);

			m_Caption = new TzLocalizationString("");
			m_Caption.LocalizeString += new TzLocalizeStringEventHandler(Caption_LocalizeString);
			m_Caption.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Caption_UpdateBoundsRequired);

			// UISchema.SchemaChanged is reached through the type, so it is a static event and
			// keeps this control reachable until DoneControl unhooks it.
			UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
		}
		
		private void DoneControl()
		{
			if (m_Caption != null)
			{
				// Removing with a new delegate works because delegates to the same method on the
				// same target compare equal.
				m_Caption.LocalizeString -= new TzLocalizeStringEventHandler(Caption_LocalizeString);
				m_Caption.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Caption_UpdateBoundsRequired);
				m_Caption.Dispose();
				m_Caption = null;
			}

			UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
			if (components != null) 
			{
				components.Dispose();
				components = null;
			}
		}

		private void UpdateControl()
		{
			Invalidate();
		}

		/// <summary>
		/// All drawing happens here: the gradient and the caption go into an off-screen bitmap,
		/// which is copied to the screen in one DrawImage call. Zero width or height is skipped
		/// because a Bitmap cannot have a zero size.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{ 
			if (Width > 0 && Height > 0)
			{	
				Rectangle rect = new Rectangle(0, 0, Width, Height);
				LinearGradientBrush brush = new LinearGradientBrush(rect,
					UISchema.Current.HeaderBeginColor,  UISchema.Current.HeaderEndColor, LinearGradientMode.Vertical);
				SolidBrush textBrush = new SolidBrush(ForeColor);
		
				// Create an off-screen bitmap and draw into it
				Bitmap offScreenBmp = new Bitmap(Width, Height);
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				sf.FormatFlags = StringFormatFlags.NoWrap;
				sf.Trimming = StringTrimming.EllipsisCharacter;

				// The text starts 4 pixels from the left edge. With NoWrap and EllipsisCharacter,
				// a caption too long for one line is cut with an ellipsis.
				Rectangle textRectangle = new Rectangle(4, 0, Width, Height);

				Graphics offScreenDC = Graphics.FromImage(offScreenBmp);
				offScreenDC.FillRectangle(brush, rect);
				offScreenDC.DrawString(Caption, UISchema.Current.HeaderTextFont, textBrush, textRectangle, sf);

				pevent.Graphics.DrawImage(offScreenBmp, 0, 0);

				brush.Dispose();
				textBrush.Dispose();
				offScreenBmp.Dispose();
				sf.Dispose();
				offScreenDC.Dispose();
			}
		}
		
		/// <summary>
		/// A resize repaints the whole strip, since the gradient is laid out over the full width
		/// and height.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			UpdateControl();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DoneControl();
			
			base.Dispose ( disposing );
		}
		
		/// <summary>
		/// The localized text goes through the Caption setter, so it is stored and repainted in one
		/// step.
		/// </summary>
		private void Caption_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			Caption = args.Text;
		}
		
		private void Caption_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
		}
		
		private void UISchema_SchemaChanged()
		{
			UpdateControl();
		}
		
		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
