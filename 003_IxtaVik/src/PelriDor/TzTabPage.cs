/*
 * A tab page whose caption and tooltip are held in a TzLocalizationString built from the page's
 * initial Text. That object calls back to replace Text with a localized string, and asks for the
 * page's screen bounds when it needs them. A tooltip is shown on hover and removed on leave.
 * Disposal unhooks both callbacks and releases the tooltip and the localization object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
	public class TzTabPage : System.Windows.Forms.TabPage
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip tooltip;

		private TzLocalizationString m_Text;

		public TzTabPage()
		{
			InitControl();
		}

		public string TooltipText
		{
			get { return m_Text.ToolTipText; }
			set { m_Text.ToolTipText = value; }
		}
		public int TextID
		{
			set { m_Text.LocalizationID = value; }
		}

		private void InitControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.BackColor = Color.Transparent;
			tooltip = new ToolTip();

			// localization
			m_Text = new TzLocalizationString(this.Text);
			m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
			m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
		}

		/// <summary>
		/// Runs from Dispose(true); each field is nulled after release so a second call skips it.
		/// </summary>
		private void DoneControl()
		{
			if (tooltip != null)
			{
				tooltip.Dispose();
				tooltip = null;
			}
			if (m_Text != null)
			{
				// Unsubscribing first leaves the localization object holding no reference back to
				// this page.
				m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
				m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
				m_Text.Dispose();
				m_Text = null;
			}
		}

		public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
		}

		public void DelTooltip()
		{
			tooltip.RemoveAll();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			// While LocalizationID is 0 the TabPage's own ToolTipText is used; otherwise the
			// localized tooltip text.
			SetTooltip(m_Text.LocalizationID==0 ? ToolTipText : m_Text.ToolTipText);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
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

		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
		}
		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// Bounds are given in screen coordinates: the page's client origin converted to the
			// screen, with the page's size.
			args.Bounds = new Rectangle(this.PointToScreen(Point.Empty), this.Size);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
