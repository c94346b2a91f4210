/*
 * Typed list of TzFieldInfo items owned by one TzGridFieldListBox. Add, AddRange, Remove and
 * RemoveAt call the owner's FieldResize so its scroll bar tracks the item count. Insert, the
 * indexer setter and the inherited Clear do not. The On* hooks reject any object whose exact type
 * is not TzFieldInfo, so derived types are refused as well.
 */
using System;
using System.Collections;

namespace PelriDor{
	internal class TzFieldInfoCollection : CollectionBase {
		private TzGridFieldListBox owner;
		public TzFieldInfoCollection(TzGridFieldListBox listBox) {
			owner = listBox;
		}

		public TzFieldInfo this[int index] {
			get {
				return (TzFieldInfo) List[index];
			}
			set {
				List[index] = value;
			}
		}

		public void Add(TzFieldInfo fieldInfo) {
			List.Add(fieldInfo);
			owner.FieldResize();
		}
		public void AddRange(TzFieldInfo[] values) {
			if (values != null) {
				// Items are added one at a time, so FieldResize runs once per item; a null array
				// is ignored.
				for (int i = 0; i < values.Length; i++) {
					this.Add(values[i]);
				}
			}
		}

		public int IndexOf(TzFieldInfo value) {
			return List.IndexOf(value);
		}

		public void Insert(int index, TzFieldInfo value) {
			List.Insert(index, value);
		}
		public void RemoveAt(int index) {
			List.RemoveAt(index);
			owner.FieldResize();
		}
		public void Remove(TzFieldInfo value) {
			List.Remove(value);		
			owner.FieldResize();	
		}

		public bool Contains(TzFieldInfo value) {
			return List.Contains(value);
		}

		protected override void OnInsert(int index, Object value) {
			if ( value.GetType() != typeof(TzFieldInfo) ) {
				throw new ArgumentException("1value must be of type TzFieldInfo.", "value");
			} 
		}
		protected override void OnRemove(int index, Object value) {
			if ( value.GetType() != typeof(TzFieldInfo) ) {
				throw new ArgumentException("2value must be of type TzFieldInfo.", "value");
			} 
		}
		
		protected override void OnSet(int index, Object oldValue, Object newValue) {
			if ( newValue.GetType() != typeof(TzFieldInfo) ) {
				throw new ArgumentException("3newValue must be of type TzFieldInfo.", "newValue");
			} 
		}
		
		protected override void OnValidate(Object value) {
			// CollectionBase calls OnValidate before the insert and set hooks; a null item fails
			// at GetType with a NullReferenceException.
			if (value.GetType() != typeof(TzFieldInfo)) {
				throw new ArgumentException("4value must be of type TzFieldInfo.");
			}
		}

	}
}
