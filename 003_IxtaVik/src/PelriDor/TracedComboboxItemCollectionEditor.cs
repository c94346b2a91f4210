/*
 * Designer collection editor for combo box items that only ever adds strings. Apart from the
 * new-item type list and CreateInstance, every override just defers to CollectionEditor.
 * TracedComboboxItemsCollectionEditor binds it to UIComboBoxItemsCollection.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;

namespace PelriDor
{
   public class UIComboboxItemCollectionEditor : CollectionEditor
   {
      Type ItemBaseType;
      public UIComboboxItemCollectionEditor(Type collectionType, Type itemBaseType) : base(collectionType)
      {
         ItemBaseType = itemBaseType;
      }
      protected override Type[] CreateNewItemTypes()
      {
         ArrayList items = new ArrayList();
			// String is the only type the editor offers for new items.
			items.Add(typeof(System.String));
         Type[] types = new Type[items.Count];
         items.CopyTo(types);
         return types;
      }

		protected override Type CreateCollectionItemType()
		{
			return base.CreateCollectionItemType();
		}

		protected override object CreateInstance(Type itemType)
		{
			// String has no parameterless constructor, so each new item is returned directly as an
			// empty string.
			return "";
		}

		protected override object SetItems(object editValue, object[] value)
		{
			return base.SetItems (editValue, value);
		}

		protected override object[] GetItems(object editValue)
		{
			return base.GetItems (editValue);
		}

		protected override void DestroyInstance(object instance)
		{
			base.DestroyInstance (instance);
		}

		protected override CollectionForm CreateCollectionForm()
		{
			return base.CreateCollectionForm ();
		}
	}

   public class TracedComboboxItemsCollectionEditor : UIComboboxItemCollectionEditor
   {
		public TracedComboboxItemsCollectionEditor() : 
			base(typeof(UIComboBoxItemsCollection), typeof(UIComboBoxItem))
      {
      }
   }
}
