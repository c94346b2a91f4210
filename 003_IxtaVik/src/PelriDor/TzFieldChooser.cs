/*
 * Shows a small tool window listing grid columns that were moved into a TzGridFieldListBox, with a
 * Restore button in a panel below it. The grid and its TzGridDraw are handed in at construction
 * and passed on to the list box, which does all drawing and drag work. This form only lays the
 * list box out, localizes its texts and manages visibility. Closing is turned into hiding, so the
 * same instance can be shown again at a new point with Show(Point), except when the application
 * exits or Windows shuts down.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using IxtaVik;

namespace PelriDor {
	internal class TzFieldChooser : TzForm {
		public const int WS_CHILDWINDOW = 0x40000000;
		private TzGrid gridParent;
		private TzGridDraw gridDraw;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel pnl_Actions;
		private TzGridFieldListBox lb_Fields;
		private TzButton btn_Restore;
		private TzLocalizationString str_Caption;
		public TzGridFieldListBox ListBox {
			get {
				return lb_Fields;
			}
		}
		
		private System.Drawing.Size MovingSize = System.Drawing.Size.Empty;
		private System.Drawing.Rectangle m_labelRect = new System.Drawing.Rectangle(4, 2, 100, 15),
				m_labelRect1 = new System.Drawing.Rectangle(5, 3, 100, 15);
		private Font m_labelFont = new Font("Arial", 10, FontStyle.Bold);
		internal TzFieldChooser(TzGrid grid, TzGridDraw gridDraw) : base(false, true) {
			gridParent = grid;
			this.gridDraw = gridDraw;
			// InitForm runs only after both fields are stored, because it passes them to the new
			// list box.
			InitForm();
		}
		public void Show(Point p) {
			this.Location = p;
			ListBox.gridDraw = gridDraw;
			// Redraws the list box buffer so it reflects the current fields before the form
			// becomes visible.
			lb_Fields.Draw();
			this.Show();
		}
		protected override void InitForm() {
			base.InitForm();
			this.Name = "TzFieldChooser";
			this.Text = "Choose Columns";
			this.Size = new Size(200, 350);
			this.MinimumSize = new Size(200, 300);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			
			lb_Fields = new TzGridFieldListBox(gridParent, gridDraw);
			lb_Fields.Location = new System.Drawing.Point(0, 0);
			// The list box is first sized 26 pixels short of the client height, and the panel
			// below takes exactly that remainder; docking then keeps the split when the window is
			// resized.
			lb_Fields.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - 26);
			lb_Fields.Dock = DockStyle.Fill;

			this.pnl_Actions = new System.Windows.Forms.Panel();
			this.pnl_Actions.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - lb_Fields.Height);
			this.pnl_Actions.Location = new System.Drawing.Point(0, lb_Fields.Bottom);
			this.pnl_Actions.Dock = DockStyle.Bottom;

			btn_Restore = new TzButton();
			btn_Restore.Text = "Restore";
			btn_Restore.Size = new Size(100, 20);
			// Placed 4 pixels from the panel's right edge; anchoring to Right only keeps it there
			// as the panel widens.
			btn_Restore.Location = new System.Drawing.Point(this.pnl_Actions.Width - btn_Restore.Width - 4, 3);
			btn_Restore.Anchor = AnchorStyles.Right;
			btn_Restore.Click += new System.EventHandler(this.btn_Restore_Click);
			this.pnl_Actions.Controls.Add(this.btn_Restore);



			// The fill-docked list box is added before the bottom-docked panel because WinForms
			// docks later-added controls first, so the panel claims its strip and the list box
			// gets the rest.
			this.Controls.Add(lb_Fields);
			this.Controls.Add(this.pnl_Actions);

			// The caption string gets text ID 520011 with the current title as its default; its
			// LocalizeString event replaces the form title with the localized text.
			str_Caption = new TzLocalizationString(520011, this.Text);
			str_Caption.LocalizeString += new TzLocalizeStringEventHandler(str_Caption_LocalizeString);
		}
		protected override void DoneForm() {
			if (lb_Fields != null) {
				lb_Fields.Dispose();
				lb_Fields = null;
			}
			if (this.pnl_Actions != null) {
				pnl_Actions.Dispose();
				pnl_Actions = null;
			}
			if (btn_Restore != null) {
				btn_Restore.Dispose();
				btn_Restore = null;
			}
			if (str_Caption != null) {
				// The handler is detached before disposal, so the string no longer refers back to
				// this form.
				str_Caption.LocalizeString -= new TzLocalizeStringEventHandler(str_Caption_LocalizeString);
				str_Caption.Dispose();
				str_Caption = null;
			}
			if (m_labelFont != null) {
				m_labelFont.Dispose();
				m_labelFont = null;
			}
			if( components != null )
				components.Dispose();
			base.DoneForm();
		}
		protected override void Localization() {
			base.Localization();
			btn_Restore.TextID = 520012;			
			this.TextID = 520011;
		}
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Escape closes the window, and OnClosing turns that close into hiding.
			if (keyData == Keys.Escape) {
				this.Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		protected override void OnClosing(CancelEventArgs e) {
			// Every close request is cancelled and the form is only hidden, so its controls and
			// the listed fields survive for the next Show.
			this.Hide();
			e.Cancel = true;
			base.OnClosing(e);
		}
		protected override void OnFormClosing(FormClosingEventArgs e) {
			// The application exit and a Windows shutdown are let through.
			if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
				e.Cancel = false;
			base.OnFormClosing(e);
		}
		private void btn_Restore_Click(object sender, EventArgs e) {
			// Calls the grid's RestoreRequired, then hides this window through the usual close
			// path.
			gridParent.RestoreRequired();
			this.Close();
		}

		private void str_Caption_LocalizeString(object sender, TzLocalizeEventArgs args) {
			this.Text = args.Text;
		}
	}
}
