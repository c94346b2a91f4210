using System; 
using System.ComponentModel; 
using System.Windows.Forms; 
using System.Drawing; 
using IxtaVik; 
namespace PelriDor
{
	/// <summary>
	/// Check box localized through TextID, built like TzRadioButton.
	/// </summary>
	public class TzCheckBox : CheckBox 
	{
		#region Members

		private System.ComponentModel.Container components = null; 
		private System.Windows.Forms.ToolTip tooltip=null;
		private TzLocalizationString m_Text;
		#endregion 

		#region Properties
		public int TextID
		{
			get
			{
				return m_Text.LocalizationID;
			}
			set
			{
				m_Text.LocalizationID = value;
			}
		}
		#endregion 

		#region Constructor

		public TzCheckBox() : base()
		{
			InitializeComponent();
			InitControl(); 
		}

		private void InitControl() 
		{
			tooltip = new ToolTip(); 
			this.TabStop = false; 
			m_Text = new TzLocalizationString(this.Text); 
			m_Text.LocalizeString += 
				new TzLocalizeStringEventHandler(this.Text_LocalizeString); 
			m_Text.UpdateBoundsRequired += 
				new TzLocalizeStringEventHandler(this.Text_UpdateBoundsRequired); 
		}

		private void DoneControl()
		{
			if (tooltip != null)
			{
				tooltip.Dispose();
				tooltip = null;
			}
			if (m_Text != null)
			{
				m_Text.LocalizeString -=
					new TzLocalizeStringEventHandler(this.Text_LocalizeString);
				m_Text.UpdateBoundsRequired -=
					new TzLocalizeStringEventHandler(this.Text_UpdateBoundsRequired);
				m_Text.Dispose();
				m_Text = null;
			}

			if (components != null)
			{    
				components.Dispose();
				components = null;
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
        #endregion Constructor

        #region Overrides
        protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e); 
			if(!this.AutoEllipsis)
				SetTooltip(m_Text.ToolTipText); 
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e); 
			if(!this.AutoEllipsis)
				DelTooltip(); 
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) 
				DoneControl();
			base.Dispose(disposing);
		}

		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args) 
		{
			this.Text = args.Text;
		}

		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args) 
		{
			args.Bounds = new Rectangle(this.PointToScreen(Point.Empty), this.Size); 
		}
        #endregion Overrides

        #region Implementation
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion 
    }
}
