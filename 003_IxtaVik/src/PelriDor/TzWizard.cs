using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// Pages of a TzWizard, in the order Next walks them.
	/// </summary>
	public class TzWizardPageCollection : CollectionBase
	{
		private TzWizard wizard;

		public TzWizardPageCollection(TzWizard wizard)
		{
			this.wizard = wizard;
		}

		public TzWizardPage this[int index]
		{
			get { return (TzWizardPage)List[index]; }
		}

		public int Add(TzWizardPage page)
		{
			return List.Add(page);
		}

		public void AddRange(TzWizardPage[] pages)
		{
			foreach (TzWizardPage page in pages)
				Add(page);
		}

		public void Remove(TzWizardPage page)
		{
			List.Remove(page);
		}

		public int IndexOf(TzWizardPage page)
		{
			return List.IndexOf(page);
		}

		/// <summary>
		/// The first page added is shown; later pages stay hidden until the wizard moves to them.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			if (wizard.SelectedPage == null)
				wizard.ActivatePage(index);
			else
				((TzWizardPage)value).Visible = false;
		}

		/// <summary>
		/// Removing the shown page shows the page now at its place, else the last one.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			if (wizard.SelectedPage == value)
				wizard.ActivatePage(Math.Min(index, Count - 1));
		}
	}

	/// <summary>
	/// A wizard: one TzWizardPage at a time above a bar with Back, Next (Finish on a finish page)
	/// and Cancel. Next asks the page first (BeforeCloseFromNext, then CloseFromNext; a handler that
	/// sets e.Tag to false keeps the page), then shows the following page and raises its
	/// ShowFromNext. On a finish page Next closes the form with OK; Cancel closes it with Cancel.
	/// </summary>
	public class TzWizard : UserControl
	{
		private TzWizardPageCollection pages;
		private TzWizardPage selectedPage;
		private Panel pnl_Buttons;
		private Line line;
		private TzButton btn_Back;
		private TzButton btn_Next;
		private TzButton btn_Cancel;

		public TzWizard()
		{
			pages = new TzWizardPageCollection(this);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pnl_Buttons = new Panel();
			this.line = new Line();
			this.btn_Back = new TzButton();
			this.btn_Next = new TzButton();
			this.btn_Cancel = new TzButton();
			this.pnl_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnl_Buttons
			// 
			this.pnl_Buttons.Controls.Add(this.line);
			this.pnl_Buttons.Controls.Add(this.btn_Back);
			this.pnl_Buttons.Controls.Add(this.btn_Next);
			this.pnl_Buttons.Controls.Add(this.btn_Cancel);
			this.pnl_Buttons.Dock = DockStyle.Bottom;
			this.pnl_Buttons.Name = "pnl_Buttons";
			this.pnl_Buttons.Size = new Size(444, 48);
			// 
			// line
			// 
			this.line.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.line.Location = new Point(0, 0);
			this.line.Name = "line";
			this.line.Size = new Size(444, 4);
			// 
			// btn_Back
			// 
			this.btn_Back.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btn_Back.Location = new Point(189, 13);
			this.btn_Back.Name = "btn_Back";
			this.btn_Back.Size = new Size(75, 23);
			this.btn_Back.TabIndex = 0;
			this.btn_Back.Text = "< Back";
			this.btn_Back.Click += new EventHandler(this.btn_Back_Click);
			// 
			// btn_Next
			// 
			this.btn_Next.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btn_Next.Location = new Point(270, 13);
			this.btn_Next.Name = "btn_Next";
			this.btn_Next.Size = new Size(75, 23);
			this.btn_Next.TabIndex = 1;
			this.btn_Next.Text = "Next >";
			this.btn_Next.Click += new EventHandler(this.btn_Next_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btn_Cancel.Location = new Point(357, 13);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new Size(75, 23);
			this.btn_Cancel.TabIndex = 2;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = TzTextID.Cancel;
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			// 
			// TzWizard
			// 
			this.Controls.Add(this.pnl_Buttons);
			this.Name = "TzWizard";
			this.Size = new Size(444, 272);
			this.pnl_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		[Category("Wizard"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TzWizardPageCollection Pages
		{
			get { return pages; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TzWizardPage SelectedPage
		{
			get { return selectedPage; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NextEnabled
		{
			get { return btn_Next.Enabled; }
			set { btn_Next.Enabled = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BackEnabled
		{
			get { return btn_Back.Enabled; }
			set { btn_Back.Enabled = value; }
		}

		/// <summary>
		/// The button bar stays last in Controls, so it is docked before the pages that fill the
		/// rest.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control != pnl_Buttons)
				pnl_Buttons.SendToBack();
		}

		/// <summary>
		/// Shows the page at index and hides the others. Back is possible from every page but the
		/// first; Next keeps the state its page code gave it.
		/// </summary>
		public void ActivatePage(int index)
		{
			if (index < 0 || index >= pages.Count)
			{
				selectedPage = null;
				return;
			}

			selectedPage = pages[index];
			foreach (TzWizardPage page in pages)
			{
				if (page != selectedPage)
					page.Visible = false;
			}
			if (selectedPage.Parent != this)
				Controls.Add(selectedPage);
			selectedPage.Visible = true;
			selectedPage.BringToFront();

			BackEnabled = index > 0;
			btn_Next.Text = selectedPage.IsFinishPage ? "Finish" : "Next >";
		}

		public void Next()
		{
			if (selectedPage == null || !NextEnabled)
				return;

			TzWizardPage page = selectedPage;
			PageEventArgs e = new PageEventArgs();
			page.OnBeforeCloseFromNext(e);
			if (false.Equals(e.Tag))
				return;
			page.OnCloseFromNext(e);
			if (false.Equals(e.Tag))
				return;

			if (page.IsFinishPage)
			{
				Form form = FindForm();
				if (form != null)
					form.DialogResult = DialogResult.OK;
				return;
			}

			int index = pages.IndexOf(page) + 1;
			if (index < pages.Count)
			{
				ActivatePage(index);
				selectedPage.OnShowFromNext(EventArgs.Empty);
			}
		}

		public void Back()
		{
			if (selectedPage != null && BackEnabled)
				ActivatePage(pages.IndexOf(selectedPage) - 1);
		}

		private void btn_Next_Click(object sender, EventArgs e)
		{
			Next();
		}

		private void btn_Back_Click(object sender, EventArgs e)
		{
			Back();
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			Form form = FindForm();
			if (form != null)
				form.DialogResult = DialogResult.Cancel;
		}
	}
}
