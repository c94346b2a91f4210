/*
 * Dialog where the user types a date joker, or picks one from a list, and sees the date it
 * resolves to before confirming. The fiscal-year constructor builds a TzDateTimeJockerManager and
 * fills the grid with predefined jokers. Picking a row copies its text into the joker box. Each
 * text change asks the manager to resolve the text, enabling OK and updating the read-only preview
 * only on success. Joker and Value give the caller the typed text and the previewed date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class TzDateTimeJokerForm : TzForm
	{
		private System.Windows.Forms.Panel pnl_Main;
		private TzDateTimePicker dtp_Preview;
		private TzButton btn_Cancel;
		private TzButton btn_OK;
		private TzGrid grid;
		private TzTextBox tb_Joker;
		private TzLabel lbl_Joker;
		private TzLabel lbl_Preview;
		private TzLabel tzLabel4;
		private TzLabel lbl_Predefined;
		private System.Windows.Forms.Panel pnl_Bottom;
		/// <summary>
		/// Turns joker text into a date using the fiscal-year bounds it was built with.
		/// </summary>
		public TzDateTimeJockerManager jokerManager;

		/// <summary>
		/// Leaves jokerManager null and the grid without columns or rows; only the fiscal-year
		/// constructor sets them up.
		/// </summary>
		public TzDateTimeJokerForm()
		{
		}

		public TzDateTimeJokerForm(DateTime beginFiscalYear, DateTime endFiscalYear)
		{
			jokerManager = new TzDateTimeJockerManager(beginFiscalYear, endFiscalYear);
			// InitGrid adds to grid, which InitializeComponent creates from InitForm, so the grid
			// must already exist when this line runs.
			InitGrid();
		}

		public string Joker
		{
			get
			{
				return tb_Joker.Text;
			}
			set
			{
				tb_Joker.Text = value;
			}
		}

		public DateTime Value
		{
			get
			{
				return dtp_Preview.Value;
			}
			set
			{
				dtp_Preview.Value = value;
			}
		}

		protected override void InitForm()
		{
			base.InitForm ();

			// init graph
			InitializeComponent();
		}

		protected override void Localization()
		{
			base.Localization();
			this.TextID = 274500;
			this.lbl_Joker.TextID 		= 274501;
			this.lbl_Predefined.TextID 	= 274502;
			this.lbl_Preview.TextID 	= 274503;
			this.tzLabel4.TextID 		= 274504;
			this.btn_OK.TextID 			= 520000;
			this.btn_Cancel.TextID 		= 520001;
		}

		private void InitGrid()
		{
			TzColumn colD = new TzColumn("Description", "Description");
			colD.CaptionID = 274505;
			TzColumn colT = new TzColumn("Text", "Text");
			colT.CaptionID = 274506;	
			colD.Width = 200;
			grid.Columns.Add(colD);
			colT.Width = 70;
			grid.Columns.Add(colT);

			TzRow row = grid.NewRow();

			// Each row keeps its joker in both the Text cell and the row Tag; the selection
			// handler reads the cell.
			string joker = "1/1/2005";
			row[colD.Name].Value = TzLocalization.CreateText(274507, "Strong date");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);

			row = grid.NewRow();
			joker = "//";
			row[colD.Name].Value = TzLocalization.CreateText(274508, "Current Day");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);

			row = grid.NewRow();
			joker = "1//";
			row[colD.Name].Value = TzLocalization.CreateText(274509, "First day of current month");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);

			row = grid.NewRow();
			joker = "31//";
			row[colD.Name].Value = TzLocalization.CreateText(274510, "Last day of current month");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);

			row = grid.NewRow();
			joker = "31/-1/";
			row[colD.Name].Value = TzLocalization.CreateText(274511, "Last day of previous month");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);
			
			row = grid.NewRow();
			joker = "1/-1/";
			row[colD.Name].Value = TzLocalization.CreateText(274512, "First day of previous month");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);
			
			row = grid.NewRow();
			joker = "</</<";
			row[colD.Name].Value = TzLocalization.CreateText(274513, "Lower bound of the fiscal year");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);
			
			row = grid.NewRow();
			joker = ">/>/>";
			row[colD.Name].Value = TzLocalization.CreateText(274514, "Upper bound of the fiscal year");
			row[colT.Name].Value = joker;
			row.Tag = joker;
			grid.Rows.Add(row);

			grid.SelectedIndexChanged += new PelriDor.RowEventHandler(this.grid_SelectedIndexChanged);
		}

		private void grid_SelectedIndexChanged(TzRow row)
		{
			// A null row is ignored. Setting Joker changes the text box, which raises
			// tb_Joker_TextChanged and resolves the new joker.
			if (row != null)
				Joker = row["Text"].Value.ToString();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzDateTimeJokerForm));
			this.pnl_Bottom = new System.Windows.Forms.Panel();
			this.lbl_Joker = new TzLabel();
			this.lbl_Preview = new TzLabel();
			this.tb_Joker = new TzTextBox();
			this.dtp_Preview = new TzDateTimePicker();
			this.btn_Cancel = new TzButton();
			this.btn_OK = new TzButton();
			this.pnl_Main = new System.Windows.Forms.Panel();
			this.tzLabel4 = new TzLabel();
			this.lbl_Predefined = new TzLabel();
			this.grid = new TzGrid();
			this.pnl_Bottom.SuspendLayout();
			this.pnl_Main.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnl_Bottom
			// 
			this.pnl_Bottom.Controls.Add(this.tzLabel4);
			this.pnl_Bottom.Controls.Add(this.lbl_Joker);
			this.pnl_Bottom.Controls.Add(this.lbl_Preview);
			this.pnl_Bottom.Controls.Add(this.tb_Joker);
			this.pnl_Bottom.Controls.Add(this.dtp_Preview);
			this.pnl_Bottom.Controls.Add(this.btn_Cancel);
			this.pnl_Bottom.Controls.Add(this.btn_OK);
			this.pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_Bottom.Location = new System.Drawing.Point(0, 254);
			this.pnl_Bottom.Name = "pnl_Bottom";
			this.pnl_Bottom.Size = new System.Drawing.Size(338, 158);
			this.pnl_Bottom.TabIndex = 0;
			// 
			// lbl_Joker
			// 
			this.lbl_Joker.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lbl_Joker.Location = new System.Drawing.Point(7, 62);
			this.lbl_Joker.Name = "lbl_Joker";
			this.lbl_Joker.Size = new System.Drawing.Size(179, 23);
			this.lbl_Joker.TabIndex = 5;
			this.lbl_Joker.Text = "Joker";
			this.lbl_Joker.TooltipText = "";
			// 
			// lbl_Preview
			// 
			this.lbl_Preview.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lbl_Preview.Location = new System.Drawing.Point(195, 63);
			this.lbl_Preview.Name = "lbl_Preview";
			this.lbl_Preview.Size = new System.Drawing.Size(129, 22);
			this.lbl_Preview.TabIndex = 4;
			this.lbl_Preview.Text = "Preview";
			this.lbl_Preview.TooltipText = "";
			// 
			// tb_Joker
			// 
			this.tb_Joker.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tb_Joker.Location = new System.Drawing.Point(10, 89);
			this.tb_Joker.Name = "tb_Joker";
			this.tb_Joker.Size = new System.Drawing.Size(179, 20);
			this.tb_Joker.TabIndex = 3;
			this.tb_Joker.TextChanged += new System.EventHandler(this.tb_Joker_TextChanged);
			// 
			// dtp_Preview
			// 
			this.dtp_Preview.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.dtp_Preview.Enabled = false;
			this.dtp_Preview.Location = new System.Drawing.Point(195, 88);
			this.dtp_Preview.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.dtp_Preview.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtp_Preview.Name = "dtp_Preview";
			this.dtp_Preview.ReadOnly = false;
			this.dtp_Preview.Size = new System.Drawing.Size(129, 20);
			this.dtp_Preview.TabIndex = 2;
			this.dtp_Preview.Value = new System.DateTime(2006, 5, 2, 16, 2, 35, 873);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Cancel.Location = new System.Drawing.Point(251, 123);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 1;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
			this.btn_OK.Enabled = false;
			this.btn_OK.Location = new System.Drawing.Point(170, 123);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "OK";
			this.btn_OK.TooltipText = "";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// pnl_Main
			// 
			this.pnl_Main.Controls.Add(this.lbl_Predefined);
			this.pnl_Main.Controls.Add(this.grid);
			this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnl_Main.Location = new System.Drawing.Point(0, 0);
			this.pnl_Main.Name = "pnl_Main";
			this.pnl_Main.Size = new System.Drawing.Size(338, 254);
			this.pnl_Main.TabIndex = 1;
			// 
			// tzLabel4
			// 
			this.tzLabel4.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tzLabel4.Location = new System.Drawing.Point(7, 13);
			this.tzLabel4.Name = "tzLabel4";
			this.tzLabel4.Size = new System.Drawing.Size(319, 37);
			this.tzLabel4.TabIndex = 2;
			this.tzLabel4.Text = "Description...( joker format is  DD/MM/YYYY or DD/MM/YY )";
			this.tzLabel4.TooltipText = "";
			// 
			// lbl_Predefined
			// 
			this.lbl_Predefined.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lbl_Predefined.Location = new System.Drawing.Point(10, 9);
			this.lbl_Predefined.Name = "lbl_Predefined";
			this.lbl_Predefined.Size = new System.Drawing.Size(316, 23);
			this.lbl_Predefined.TabIndex = 1;
			this.lbl_Predefined.Text = "Choose Predefined Joker";
			this.lbl_Predefined.TooltipText = "";
			// 
			// grid
			// 
			this.grid.ActivateFirstCellOnEnter = false;
			this.grid.AllowDelete = false;
			this.grid.AllowDrop = true;
			this.grid.AllowFiltering = false;
			this.grid.AllowMultiSelect = false;
			this.grid.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grid.BackColor = System.Drawing.Color.White;
			this.grid.CanAddNewRow = false;
			this.grid.CanSearch = false;
			this.grid.ColumnBackColor = System.Drawing.Color.LightGray;
			this.grid.ConfigActive = true;
			this.grid.ConfirmDelete = false;
			this.grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this.grid.FirstVisibleRowNumber = 0;
			this.grid.LineColor = System.Drawing.Color.LightGray;
			this.grid.Location = new System.Drawing.Point(10, 35);
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.RowsCount = 0;
			this.grid.RowsCountToSendRequest = 5;
			this.grid.Size = new System.Drawing.Size(316, 213);
			this.grid.Sortable = true;
			this.grid.TabIndex = 0;
			this.grid.UnFocusedSelectedColor = System.Drawing.Color.Gray;
			this.grid.VirtualSorting = false;
			// 
			// TzDateTimeJokerForm
			// 
			this.ClientSize = new System.Drawing.Size(338, 412);
			this.Controls.Add(this.pnl_Main);
			this.Controls.Add(this.pnl_Bottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "TzDateTimeJokerForm";
			this.NormalLocation = new System.Drawing.Point(15, 15);
			this.NormalSize = new System.Drawing.Size(346, 438);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set Joker Value for Date";
			this.pnl_Bottom.ResumeLayout(false);
			this.pnl_Bottom.PerformLayout();
			this.pnl_Main.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Grid and preview are disposed whatever the disposing flag, then set to null so a
		/// repeated call skips them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (grid != null)
			{
				grid.Dispose();
				grid = null;
			}
			if (dtp_Preview != null)
			{
				dtp_Preview.Dispose();
				dtp_Preview = null;
			}
			base.Dispose (disposing);
		}

		private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void btn_OK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void tb_Joker_TextChanged(object sender, System.EventArgs e)
		{
			DateTime d = dtp_Preview.Value;

			// OK is enabled only when the manager resolves the text. On failure the preview keeps
			// its last resolved date, which Value still returns.
			btn_OK.Enabled = jokerManager.GetDate(tb_Joker.Text, out d);

			if (btn_OK.Enabled)
			{
				dtp_Preview.Value = d;
			}
		}
	}
}
