/*
 * A label whose text is supplied by a TzLocalizationString: on LocalizeString the label takes the
 * given text, and on UpdateBoundsRequired it reports its own rectangle in screen coordinates. The
 * tooltip text is also kept in that object; it is set on the ToolTip when the mouse enters and
 * removed when it leaves. Disposing detaches the handlers and disposes the tooltip, the
 * localization object and the container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
	public class TzLabel : System.Windows.Forms.Label
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ToolTip tooltip;
		private TzLocalizationString m_Text;

		/// <summary>
		/// TooltipText and TextID read and write m_Text directly, so they throw once disposal has
		/// set it to null.
		/// </summary>
		public string TooltipText 
		{
			get
			{ 
				return this.m_Text.ToolTipText; 
			}
			set
			{ 
				this.m_Text.ToolTipText = value; 
			}
		}

		public int TextID
		{
			get { return this.m_Text.LocalizationID; }
			set { this.m_Text.LocalizationID = value; }
		}
		
		public TzLabel()
		{
			InitControl();
		}

		#region IDisposable implementation

		void InitControl()
		{
			InitializeComponent();
			// This call is required by the Windows.Forms Designer.
			this.tooltip = new ToolTip();
			this.AutoSize = false;
			this.AutoEllipsis = true;
			// m_Text starts from the label's current text; AutoSize off with AutoEllipsis cuts
			// long text with an ellipsis.
			this.m_Text = new TzLocalizationString(this.Text);
			this.m_Text.LocalizeString += new TzLocalizeStringEventHandler(this.Text_LocalizeString);
			this.m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);

		}

		/// <summary>
		/// Each part is checked and then set to null, so a second call does nothing; the handlers
		/// are removed before m_Text is disposed.
		/// </summary>
		void DoneControl()
		{
			if(tooltip != null)
			{
				tooltip.Dispose();
				tooltip = null;
			}
			if(this.m_Text != null)
			{
				this.m_Text.LocalizeString -= new TzLocalizeStringEventHandler(this.Text_LocalizeString);
				this.m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
				this.m_Text.Dispose();
				this.m_Text = null;
			}

			if( components != null )
			{
				components.Dispose();
				components = null;
			}

		}
		#endregion

		public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
		}
		public void DelTooltip()
		{
			// RemoveAll clears every tooltip on this ToolTip, which only this label uses.
			tooltip.RemoveAll();
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			SetTooltip(this.m_Text.ToolTipText);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			DelTooltip();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				DoneControl();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
		}
		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// Screen coordinates, taken from the label's top-left corner and its size.
			args.Bounds = new Rectangle(this.PointToScreen(Point.Empty), this.Size);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
