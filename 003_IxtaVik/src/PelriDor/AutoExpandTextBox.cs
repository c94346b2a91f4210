using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	public class AutoExpandTextBox : TzTextBox
	{
		/// <summary>
		/// Pairs each expand with one shrink: OnGotFocus expands only at 0 and OnLostFocus shrinks
		/// only at 1, so the default size is saved once per focus cycle.
		/// </summary>
		private int intSchetchikLeaveEnter;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;



		#region Public Data Members

		/// <summary>
		/// Dialog that hides instead of closing, so one instance per text box is shown again on
		/// every PerformClick.
		/// </summary>
		public class EditForm : TzForm
		{
			Panel panel_Buttons = new Panel();
			public TzTextBox edit = new TzTextBox();
			public DialogResult Result = DialogResult.OK;
			TzButton btn_OK = new TzButton();
			TzButton btn_Cancel = new TzButton();
			bool m_bAuto = true;

			public EditForm()
			{
				// Set form size
				Size = new Size(400,200);

				// Set form properties
				TopMost = true;
				MaximizeBox = false;
				MinimizeBox = false;
				ShowInTaskbar = false;
				ShowIcon = false;
				FormBorderStyle = FormBorderStyle.FixedDialog;
				StartPosition  = FormStartPosition.CenterScreen;
				AcceptButton = btn_OK;
				CancelButton = btn_Cancel;

				// Add custom controls
				SetupControls();

				// Add controls to form
				panel_Buttons.Controls.Add(btn_OK);
				panel_Buttons.Controls.Add(btn_Cancel);
				Controls.Add(edit);
				Controls.Add(panel_Buttons);

				// Add event handlers
				btn_OK.Click += new EventHandler(btn_OK_Click);
				btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
			}

			#region Protected Functions

			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				switch (keyData)
				{
					case Keys.Escape:
					{
						// Cleared so OnClosing keeps Cancel instead of overwriting Result with OK.
						m_bAuto = false;
						this.Result = DialogResult.Cancel;
						Close();
						break;
					}
				}
			
				return base.ProcessCmdKey (ref msg, keyData);
			}

			protected override void Localization()
			{
				base.Localization ();
				btn_OK.TextID = 252005;
				btn_Cancel.TextID = 252006;
			}

			/// <summary>
			/// While the dialog is shown, focus is sent back to the edit box.
			/// </summary>
			protected override void OnLostFocus(EventArgs e)
			{
				base.OnLostFocus (e);
				if (Visible)
					edit.Focus();			
			}


			/// <summary>
			/// Closing is cancelled and the form hidden, so it is never disposed and can be reused.
			/// Unless Escape or Cancel cleared m_bAuto, Result becomes OK here. The flag is then reset for
			/// the next showing.
			/// </summary>
			protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
			{
				e.Cancel = true;
				if (m_bAuto)
					Result = DialogResult.OK;
				m_bAuto = true;
				Hide();
			}
			protected override void OnFormClosing(FormClosingEventArgs e)
			{
				// The application exit and a Windows shutdown are let through.
				if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
					e.Cancel = false;
				base.OnFormClosing(e);
			}
			#endregion


			#region Private Functions


			void btn_OK_Click(object sender, EventArgs args)
			{
				Result = DialogResult.OK;
				Close();
			}

			void btn_Cancel_Click(object sender, EventArgs args)
			{
				m_bAuto = false;
				Result = DialogResult.Cancel;
				Close();
			}

			void SetupControls()
			{
				// Setup edit box
				edit.ScrollBars = ScrollBars.Both;
				edit.Multiline = true;
				edit.AcceptsReturn = true;
				edit.Dock = DockStyle.Fill;
				edit.Location = new Point (0, 0);
				edit.Size = new Size(ClientRectangle.Width, ClientRectangle.Height - 40);

				// Setup panel
				panel_Buttons.Dock = DockStyle.Bottom;
				panel_Buttons.Location = new Point (0, ClientRectangle.Height - 40);
				panel_Buttons.Size = new Size(ClientRectangle.Width, 40);

				// Setup buttons
				btn_OK.Location = new Point(panel_Buttons.Width-180, 8);
				btn_OK.Size = new Size(80,24);
				btn_OK.Text = "OK";
				btn_OK.FlatStyle = FlatStyle.System;
				btn_Cancel.Location = new Point(panel_Buttons.Width-90, 8);
				btn_Cancel.Size = new Size(80,24);
				btn_Cancel.Text = "Cancel";
				btn_Cancel.FlatStyle = FlatStyle.System;		
			}
			#endregion			
		}
		
	
		/// <summary>
		/// Height used while focused. It is not checked against the default height, so a smaller
		/// value shrinks the box on focus.
		/// </summary>
		int m_iMaxExpandHeight = 100;
		/// <summary>
		/// "Max Expand Height"
		/// </summary>
		/// <value>
		/// The max height in pixels.
		/// </value>
		[Description("Max Expand Height")]
		[Category("Behavior")]
		[DefaultValue(100)]
		[Browsable(true)]
		public int MaxExpandHeight
		{
			get{ return m_iMaxExpandHeight;}
			set{ m_iMaxExpandHeight = value;}
		}

		bool m_bExpanded = false;
		/// <summary>
		/// "Control must expand down for viewing all text"
		/// </summary>
		/// <value>
		/// True if can max expand text box
		/// </value>
		[Description("Control must expand down for viewing all text")]
		[Category("Behavior")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool Expanded
		{
			get{ return m_bExpanded;}
			set{ m_bExpanded = value;}
		}

		#endregion	// Public Data Members

		Size m_szDefaultSize = Size.Empty;

		EditForm editForm = new EditForm();

	
		#region Protected Functions

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);

			if (intSchetchikLeaveEnter == 0)
			{
				// Saved before the height changes so OnLostFocus can restore it.
				m_szDefaultSize = Size;
				Height =m_iMaxExpandHeight;
				intSchetchikLeaveEnter++;
			}			
		}


		/// <summary>
		/// Shrink back to the default height on Focus Lost
		/// </summary>
		/// <param name="e">
		/// Event arguments
		/// </param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);

			if (intSchetchikLeaveEnter == 1)
			{
				// Scrolls first so the caret line stays in view after the box shrinks.
				ScrollToCaret();
				Height =m_szDefaultSize.Height;			
				intSchetchikLeaveEnter--;
			}			
		}


		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			PerformClick();
		}


		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				// F5 opens the editor and is still passed on to the base handler.
				case Keys.F5:
				{
					PerformClick();
					break;
				}
			}
			
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#endregion


		#region public Functions
		public AutoExpandTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Multiline = true;
			// Enter is not taken by the box; line breaks are entered through the dialog, whose
			// edit box accepts Return.
			AcceptsReturn = false;
			AcceptsTab = false;
			editForm.Text = "Text";
		}
		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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

		/// <summary>
		/// Copies the text into the dialog and shows it modally; hiding the dialog ends ShowDialog.
		/// The text is copied back only when Result is OK.
		/// </summary>
		public void PerformClick()
		{
			editForm.edit.Text = Text;
			editForm.ShowDialog();
			if (editForm.Result == DialogResult.OK)
				Text = editForm.edit.Text;
		}
	}
}
