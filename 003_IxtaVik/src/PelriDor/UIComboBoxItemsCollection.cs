using System;
using System.Collections;

namespace PelriDor {
	#region UIComboBoxItemsCollection class
	/// <summary>
	/// Strongly typed collection for items of UIToolComboBox
	/// </summary>
	[Serializable]
	public class UIComboBoxItemsCollection : CollectionBase {
		#region UIComboBoxItemsCollection class: private variables
		private UIToolComboBox m_owner;
		#endregion
		#region UIComboBoxItemsCollection class: constructor
		public UIComboBoxItemsCollection(UIToolComboBox owner)
		{
			m_owner = owner;
		}
		#endregion
		#region UIComboBoxItemsCollection class: default indexer property
		/// <summary>
		/// Searches for UIComboBoxItem by given index
		/// </summary>
		/// <param name="index">Index of requested UIComboBoxItem</param>
		/// <returns>Returns the tag of the requested UIComboBoxItem</returns>
		public object this[int index]
		{
			// The indexer exposes the wrapped Tag, not the UIComboBoxItem; use GetComboBoxItem for
			// the wrapper.
			get { return ((UIComboBoxItem) List[index]).Tag; }
			set { List[index] = new UIComboBoxItem(m_owner, value); }
		}
		#endregion
		#region UIComboBoxItemsCollection class: public methods
		public UIComboBoxItem GetComboBoxItem(int index)
		{
			// A negative index gives null, matching SelectedIndex -1 meaning no selection.
			if (index < 0) return null;
			return (UIComboBoxItem) List[index];
		}
		public int Add(object obj)
		{
			int result = List.Add(new UIComboBoxItem(m_owner, obj));
			m_owner.RelocateItems();
			return result;
		}
		public void AddRange(object[] objs)
		{
			for (int i = 0; i < objs.Length; i++)
			{
				// Each Add calls RelocateItems, so a range of n objects relocates n times.
				Add(objs[i]);
			}
		}
		public void Remove(object obj)
		{
			for (int i = 0; i < List.Count; i++)
			{
				// Only the first item whose Tag equals obj is removed; a null Tag throws here.
				if (((UIComboBoxItem) List[i]).Tag.Equals(obj))
				{
					List.Remove(List[i]);
					break;
				}
			}
			m_owner.RelocateItems();
		}
		public int IndexOf(object obj)
		{
			// The list holds UIComboBoxItem wrappers, so a raw tag passed here is compared against
			// each wrapper's Tag.
			for (int i = 0; i < List.Count; i++)
			{
				UIComboBoxItem item = (UIComboBoxItem) List[i];
				if (item == obj || object.Equals(item.Tag, obj)) return i;
			}
			return -1;
		}
		#endregion
		#region UIComboBoxItemsCollection class: protected methods
		protected override void OnClear()
		{
			base.OnClear();
			// Clearing the list also drops the owner's selection.
			m_owner.SelectedIndex = -1;
		}
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
		}
		#endregion
	}
	#endregion
}
