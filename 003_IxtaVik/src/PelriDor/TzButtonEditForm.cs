/*
 * A picker dialog that borrows the parent TzButtonEdit's grid, docks it over the form and adds a
 * bottom panel with a find box, OK and Cancel. Typing in the find box is passed to the parent's
 * ProcessFoundText, while a grid selection change writes the selected row's default-column value
 * back into the box. A shared lock stops these two paths from triggering each other. Navigation
 * keys typed in the box are forwarded to the grid. The parent must be set through Init before
 * InitForm runs, and DoneForm hands the grid back by removing and unhooking it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using IxtaVik;

namespace PelriDor 
{
	public class TzButtonEditForm : TzForm      
	{
		/// <summary>
		/// Supplies the grid, the edit text, the selected item and the find handling; the grid
		/// belongs to the parent and is only hosted here.
		/// </summary>
		protected TzButtonEdit		m_Parent;
		Panel						panelButtons;
		bool						activeForm;
		private TzButton			btnOK, btnCancel;
		private TzLabel				lblFind;
		private TzTextBox			tbFind;
		/// <summary>
		/// Shared by EditText and tb_Find_TextChanged: while either holds it, the other does
		/// nothing, so a programmatic text change does not start a search and a search cannot
		/// overwrite the box.
		/// </summary>
		TzEventLocker				m_LockEdit = new TzEventLocker();

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string EditText
		{
			get { return tbFind.Text; }
			// When the lock is held, the assigned value is dropped without notice.
			set 
			{
				if (m_LockEdit.Unlocked) 
				{
					m_LockEdit.Lock(); 
					tbFind.Text = value; 
					m_LockEdit.Unlock();
				}
			}
		}

		/// <summary>
		/// InitForm, ProcessCmdKey and DoneForm all check this; when false, no grid, panel or key
		/// handling is set up.
		/// </summary>
		protected bool isUsualForm = true;

		/// <summary>
		/// Does not call Init, so m_Parent stays null until a subclass calls Init; InitForm
		/// dereferences m_Parent.Grid while isUsualForm is true.
		/// </summary>
		public TzButtonEditForm():base(false, true)
		{
		}

		public TzButtonEditForm(TzButtonEdit parent):base(false, true)
		{
			Init(parent);
		}

		protected void Init(TzButtonEdit parent)
		{
			m_Parent = parent;
			InitForm();
		}

		/// <summary>
		/// Writes the box directly rather than through EditText, so the lock is free and the
		/// resulting TextChanged runs ProcessFoundText.
		/// </summary>
		public virtual void Prepare()
		{
			if (tbFind != null) tbFind.Text = m_Parent.EditText;
		}

		/// <summary>
		/// Without a grid the box is left unchanged; with no selected row it is cleared. Otherwise
		/// it gets the trimmed value of the default column. Writing through EditText keeps the lock
		/// held, so no new search starts.
		/// </summary>
		private void SetText()
		{
			TzRow row;

			if (m_Parent.Grid != null) 
			{
				row = m_Parent.Grid.SelectedRow;
				if (row == null)
				{
					EditText = "";
					return;
				}
				EditText = row[m_Parent.DefaultColumn.Name].StringTrimValue;
			}
		}

		protected override void InitForm()
		{
			base.InitForm();

			this.Name = "TzButtonEditBoxForm";
			Size = new Size(480,400);
			MinimumSize = new Size(480,400);
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;

			if (isUsualForm) 
			{
				m_Parent.Grid.Dock = DockStyle.Fill;
				m_Parent.Grid.Location = new Point(0,0);

				m_Parent.Grid.ReadOnly = true;
				m_Parent.Grid.CanAddNewRow = false;

				m_Parent.Grid.SelectedIndexChanged += new RowEventHandler(Grid_SelectedIndexChanged);
				m_Parent.Grid.MouseDoubleClicked += new EventHandler(Grid_MouseDoubleClicked);

				this.Controls.Add(m_Parent.Grid);

				panelButtons = new Panel();
				panelButtons.Name = "PanelButtons";
				panelButtons.Dock = DockStyle.Bottom;
				// The find box and buttons are placed from the panel width and then held by
				// anchors. For example, a 464-wide panel gives a box from x 70 to 274, OK from 284
				// to 364 and Cancel from 374 to 454.
				panelButtons.Location = new Point(0, this.ClientRectangle.Height - 40);
				panelButtons.Size = new Size(this.ClientRectangle.Width, 40);

				lblFind = new TzLabel();
				lblFind.Name = "lblFind";
				lblFind.Location = new Point(10, 10);
				lblFind.Size = new Size(60, 20);
				lblFind.Text = "Find";
				lblFind.TextID = TzTextID.Find;

				tbFind = new TzTextBox();
				tbFind.Text = "tbFind";
				tbFind.Location = new Point(70, 10);
				tbFind.Size = new Size(panelButtons.Width - 260, 20);
				tbFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

				// The handlers are attached after the initial text is set, so that assignment
				// calls no handler.
				tbFind.TextChanged += new EventHandler(tb_Find_TextChanged);
				tbFind.LostFocus += new EventHandler(tbFind_LostFocus);
				tbFind.MouseWheel += new MouseEventHandler(tbFind_MouseWheel);

				btnOK = new TzButton();
				btnOK.Name = "btnOK";
				btnOK.Location = new Point(panelButtons.Width - 180, 8);
				btnOK.Size = new Size(80, 24);
				btnOK.Text = "OK";
				btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
				btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				btnOK.TextID = TzTextID.OK;

				btnOK.Click += new EventHandler(btn_OK_Click);
			
				btnCancel = new TzButton();
				btnCancel.Name = "btnCancel";
				btnCancel.Location = new Point(panelButtons.Width - 90, 8);
				btnCancel.Size = new Size(80, 24);
				btnCancel.Text = "Cancel";
				btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
				btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				btnCancel.TextID = TzTextID.Cancel;

				btnCancel.Click += new EventHandler(btn_Cancel_Click);

				panelButtons.Controls.Add(lblFind);
				panelButtons.Controls.Add(tbFind);
				panelButtons.Controls.Add(btnOK);
				panelButtons.Controls.Add(btnCancel);

				AcceptButton = btnOK;
				CancelButton = btnCancel;

				this.Controls.Add(panelButtons);
			}
		}

		/// <summary>
		/// The grid is removed and unhooked but not disposed, because it belongs to the parent. The
		/// form's own buttons, label and panel are disposed and cleared.
		/// </summary>
		protected override void DoneForm()
		{
			if (isUsualForm) 
			{
				if (m_Parent.Grid != null) 
				{
					this.Controls.Remove(m_Parent.Grid);

					m_Parent.Grid.SelectedIndexChanged -= new RowEventHandler(Grid_SelectedIndexChanged);
					m_Parent.Grid.MouseDoubleClicked -= new EventHandler(Grid_MouseDoubleClicked);
				}

				if (btnOK != null) 
				{
					btnOK.Click -= new EventHandler(btn_OK_Click);
					btnOK.Dispose();
					btnOK = null;
				}
				if (btnCancel != null) 
				{
					btnCancel.Click -= new EventHandler(btn_Cancel_Click);
					btnCancel.Dispose();
					btnCancel = null;
				}
				if (lblFind != null) 
				{
					lblFind.Dispose();
					lblFind = null;
				}
				if (tbFind != null) 
				{
					tbFind.TextChanged -= new EventHandler(tb_Find_TextChanged);
					tbFind.LostFocus -= new EventHandler(tbFind_LostFocus);
					tbFind.MouseWheel -= new MouseEventHandler(tbFind_MouseWheel);
					tbFind = null;
				}
				if (panelButtons != null) 
				{
					panelButtons.Dispose();
					panelButtons = null;
				}
			}

			base.DoneForm();
		}

		/// <summary>
		/// Every key except Delete and Back sets the parent's isAutoComplete to true. Enter and
		/// Escape click OK or Cancel and return before the navigation block.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (isUsualForm) 
			{
				m_Parent.isAutoComplete = true;

				switch (keyData)
				{
				case Keys.Enter:
					if (!btnOK.Focused)
						btnOK.PerformClick();

					return false;
				case Keys.Escape:
					if (!btnCancel.Focused)
						btnCancel.PerformClick();
					return false;
				case Keys.Delete:
				case Keys.Back:
					m_Parent.isAutoComplete = false;
					break;					
				}

				if (keyData == (Keys.Control | Keys.Home) 
					|| keyData == (Keys.Control | Keys.End) 
					|| keyData == Keys.Up || keyData == Keys.Down
					|| keyData == Keys.PageDown || keyData == Keys.PageUp
					|| keyData == Keys.Enter
					)
				{
					// Only when the grid used the key is the base still run, for its side effects.
					// Focus then returns to the find box with its text selected, and true stops
					// further handling.
					if (m_Parent.Grid.ProcessKeys(ref msg, keyData))
					{
						base.ProcessCmdKey(ref msg, keyData);
						
						tbFind.Focus(); tbFind.SelectAll(); tbFind.HideSelection = false;
						return true;
					}
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// tbFind_LostFocus reads this flag, so it pulls focus back only while the form is
			// active.
			activeForm = true;
			if (tbFind != null)
			{
				tbFind.Focus();
				tbFind.SelectAll();
			}
		}
		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			activeForm = false;
		}

		private void Grid_SelectedIndexChanged(TzRow row)
		{
			SetText();
		}

		/// <summary>
		/// Closes with OK even when the parent has no selected item, unlike the OK button.
		/// </summary>
		private void Grid_MouseDoubleClicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Returns null here; subclasses may override it.
		/// </summary>
		public virtual TzDataRow SelectedRow
		{
			get { return null; }
		}

		/// <summary>
		/// OK ends with Cancel when the parent has no selected item.
		/// </summary>
		private void btn_OK_Click(object sender, EventArgs args)
		{
			if (m_Parent.SelectedItem != null)
				DialogResult = DialogResult.OK;
			else
				DialogResult = DialogResult.Cancel;
		}

		private void btn_Cancel_Click(object sender, EventArgs args)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tb_Find_TextChanged(object sender, EventArgs args)
		{
			if (m_LockEdit.Unlocked) 
			{
				m_LockEdit.Lock(); 
				m_Parent.ProcessFoundText(tbFind); 
				m_LockEdit.Unlock();
			}            
		}

		private void tbFind_LostFocus(object sender, EventArgs e)
		{
			if (this.Visible && activeForm) tbFind.Focus();
		}

		/// <summary>
		/// The wheel over the find box scrolls the grid instead.
		/// </summary>
		private void tbFind_MouseWheel(object sender, MouseEventArgs e)
		{
			m_Parent.Grid.ProcessMouseWheel(e);
		}
	}
}
