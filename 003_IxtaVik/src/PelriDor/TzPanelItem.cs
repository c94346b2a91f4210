using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// One page of a TzPanelContainer. On Next and Back the page tells the container which page
	/// comes after it (its neighbour by default); derived pages override the hooks.
	/// </summary>
	[Designer(typeof(TzPanelItemDesigner))]
	[ToolboxItem(false)]
	public class TzPanelItem : UserControl
	{
		public virtual int OnCloseFromNext(TzPanelContainer container)
		{
			return container.Items.IndexOf(this) + 1;
		}

		public virtual int OnCloseFromBack(TzPanelContainer container)
		{
			return container.Items.IndexOf(this) - 1;
		}

		public virtual void OnShowFromNext(TzPanelContainer container)
		{
		}

		public virtual void OnShowFromBack(TzPanelContainer container)
		{
		}

		/// <summary>
		/// Focuses the page's child with the lowest TabIndex that can take the focus.
		/// </summary>
		public void FocusFirstTabIndex()
		{
			Control first = null;
			foreach (Control c in Controls)
			{
				if (c.CanSelect && (first == null || c.TabIndex < first.TabIndex))
					first = c;
			}
			if (first != null)
				first.Focus();
		}
	}
}
