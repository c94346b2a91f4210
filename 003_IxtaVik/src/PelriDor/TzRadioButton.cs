/*
 * Radio button with a localizable caption and a tooltip shown while the pointer is over it.
 * InitControl wires a localization string that writes translated text into Text and reports the
 * control's screen bounds. The mouse-enter and mouse-leave overrides set and clear the tooltip
 * unless AutoEllipsis is on. Dispose goes through DoneControl, which unhooks the handlers and
 * releases the tooltip, the localization string and the component container.
 */
using System; 
using System.ComponentModel; 
using System.Windows.Forms; 
using System.Drawing; 
using IxtaVik; 
namespace PelriDor
{
	public class TzRadioButton : RadioButton 
	{
		#region Members

		private System.ComponentModel.Container components = null; 
		private System.Windows.Forms.ToolTip tooltip=null;
		private TzLocalizationString m_Text;
		#endregion 

		#region Properties
		/// <summary>
		/// The setter ignores the assigned value and always stores Standard, so the System assigned
		/// in InitControl also ends up as Standard.
		/// </summary>
		public new FlatStyle FlatStyle
		{
			get
			{
				return base.FlatStyle;
			}
			set
			{
				base.FlatStyle = FlatStyle.Standard;
			}
		}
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

		public TzRadioButton() : base()
		{
			InitializeComponent();
			InitControl(); 
		}

		private void InitControl() 
		{
			InitializeComponent(); 
			tooltip = new ToolTip(); 
			this.FlatStyle = FlatStyle.System;
			this.TabStop = false; 
			// UserMouse makes the control do its own mouse processing; OnMouseDown then checks the
			// button itself.
			this.SetStyle(ControlStyles.UserMouse, true); 
			this.UpdateStyles(); 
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

		/// <summary>
		/// Needs the tooltip created in InitControl; after Dispose the field is null.
		/// </summary>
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

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press checks the button only while it is Enabled and Visible.
			base.OnMouseDown (e);
			if (Enabled && Visible)
				this.Checked = true;
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged (e);
			// A checked button is taken out of the tab order.
			if (Checked)
				TabStop = false;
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
