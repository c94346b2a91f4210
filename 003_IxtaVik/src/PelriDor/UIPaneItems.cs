using System;
using System.Collections;
#if	FRAMEWORK2
using System.Linq;
#endif

namespace PelriDor
{
	public class UIPaneItems : CollectionBase {

		public event EventHandler ItemResize;

		private UIPane m_XPPane;

		public UIPane XPPane {
			get { return m_XPPane; }
			set { m_XPPane = value; }
		}

		public UIPaneItem this[int index] {
			get { return List[index] as UIPaneItem; }
			set { List[index] = value; }
		}

		public void Add(UIPaneItem item) {
			item.Index = List.Add(item);
		}

		public void Remove(UIPaneItem item) {
			int index = List.IndexOf(item);
			List.RemoveAt(index);
			item.Index = -1;
		}

		public int IndexOf(UIPaneItem item) {
			if (!List.Contains(item)) return -1;
			return List.IndexOf(item);
		}
	
		protected override void OnClear() {
			m_XPPane.SelectedIndex = -1;
			base.OnClear ();
		}
		
		protected override void OnClearComplete() {
			foreach(UIPaneItem item in this) {
				item.Resize -= new EventHandler(item_Resize);
			}
			XPPane.ClearItems();
			base.OnClearComplete ();
		}

		protected override void OnInsertComplete(int index, object value) {
			UIPaneItem item = value as UIPaneItem;
			item.Resize += new EventHandler(item_Resize);
			XPPane.AddItem(item);
			base.OnInsertComplete (index, value);
		}
	
		protected override void OnRemoveComplete(int index, object value) {
			UIPaneItem item = value as UIPaneItem;
			item.Resize -= new EventHandler(item_Resize);
			XPPane.RemoveItem(item);
			base.OnRemoveComplete (index, value);
		}

		private void item_Resize(object sender, EventArgs e) {
			if (ItemResize != null) ItemResize(sender, e);
		}
	}
}
