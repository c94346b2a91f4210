using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Handler of a page event; setting e.Tag to false keeps the wizard on the page.
	/// </summary>
	public delegate void PageEventHandler(object sender, PageEventArgs e);

	/// <summary>
	/// Arguments of a page event. A handler sets Tag to false to keep the wizard on its page.
	/// </summary>
	public class PageEventArgs : EventArgs
	{
		private object tag;

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}
	}

	/// <summary>
	/// One page of a TzWizard. On Next the wizard raises BeforeCloseFromNext and CloseFromNext on
	/// the page it leaves and ShowFromNext on the page it shows; Next on a finish page closes the
	/// form with OK.
	/// </summary>
	[Designer(typeof(TzWizardPageDesigner))]
	[ToolboxItem(false)]
	public class TzWizardPage : Panel
	{
		private bool isFinishPage;

		public event PageEventHandler BeforeCloseFromNext;
		public event PageEventHandler CloseFromNext;
		public event EventHandler ShowFromNext;

		[Category("Wizard"), DefaultValue(false)]
		public bool IsFinishPage
		{
			get { return isFinishPage; }
			set { isFinishPage = value; }
		}

		internal void OnBeforeCloseFromNext(PageEventArgs e)
		{
			if (BeforeCloseFromNext != null)
				BeforeCloseFromNext(this, e);
		}

		internal void OnCloseFromNext(PageEventArgs e)
		{
			if (CloseFromNext != null)
				CloseFromNext(this, e);
		}

		internal void OnShowFromNext(EventArgs e)
		{
			if (ShowFromNext != null)
				ShowFromNext(this, e);
		}
	}
}
