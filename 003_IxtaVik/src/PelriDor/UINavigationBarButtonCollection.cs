using System;
using System.Collections;

namespace PelriDor {
	/// <summary>
	/// Flat navigation bar button collection
	/// </summary>
	public class UINavigationBarButtonCollection : System.Collections.CollectionBase {
		private UINavigationBar m_Parent;

		/// <summary>
		/// UINavigationButtonCollection constructor
		/// </summary>
		public UINavigationBarButtonCollection() {
		}
		
		/// <summary>
		/// UINavigationButton parent property
		/// </summary>
		public UINavigationBar Parent {
			get {
				return this.m_Parent;
			}
			set {
				this.m_Parent = value;
			}
		}
		
		/// <summary>
		/// UINavigationButton array accessor
		/// </summary>
		public UINavigationBarButton this[int index] {
			get  { 
				return (UINavigationBarButton)this.List[index]; 
			}
		}
		
		/// <summary>
		/// UINavigationButton string accessor
		/// </summary>
		public UINavigationBarButton this[string name] {
			get {
				foreach (UINavigationBarButton Button in this) {
					if (Button.Name == name)
						return Button;
				}
				return null; 
			}
		}
		
		/// <summary>
		/// UINavigationBarButton add
		/// </summary>
		public UINavigationBarButton Add(UINavigationBarButton button) {
			return this.Add(button, true);		
		}
		
		/// <summary>
		/// UINavigationBarButton add (with ordering)
		/// </summary>
		public UINavigationBarButton Add(UINavigationBarButton button, bool withOrdering) {
			// The button takes the collection's parent before it is listed, so the insert hooks
			// already see it attached.
			button.Parent = this.m_Parent;
			this.List.Add(button);
			// With ordering, OrderIndex is the button's position at the end of the list, e.g. the
			// third button added gets 2.
			if (withOrdering)
				button.OrderIndex = this.Count - 1;
			return button;	
		}
		
		/// <summary>
		/// UINavigationBarButton insert
		/// </summary>
		private void Insert(int index, UINavigationBarButton button) {
			this.List.Insert(index, button);
		}
		
		/// <summary>
		/// UINavigationBarButton remove
		/// </summary>
		private void Remove(UINavigationBarButton button) {
			this.List.Remove(button);
		}
		
		/// <summary>
		/// UINavigationBarButton index of
		/// </summary>
		public int IndexOf(UINavigationBarButton button) {
			return this.List.IndexOf(button);
		}
		
		/// <summary>
		/// Swap between two UINavigationBarButton
		/// </summary>
		public void Swap(UINavigationBarButton first, UINavigationBarButton second) {
			// Both indexes are read before any move. Removing second and then reinserting it at
			// first's index keeps first at its original index, so it can then be moved to second's
			// old index.
			int FirstIndex = this.IndexOf(first);
			int SecondIndex = this.IndexOf(second);
			
			// Size, location and state are swapped along with the list positions, so each button
			// takes over the other's slot on screen.
			System.Drawing.Size FirstSize = first.Size;
			System.Drawing.Point FirstOrigin = first.Location;
			UINavigationBarButtonState FirstState = first.State;
			
			first.Size = second.Size;
			first.Location = second.Location;
			first.State = second.State;
			
			second.Size = FirstSize;
			second.Location = FirstOrigin;
			second.State = FirstState;
			
			this.Remove(second);
			this.Insert(FirstIndex, second);
			
			this.Remove(first);
			this.Insert(SecondIndex, first);
			
			this.m_Parent.UpdateControl();
			
			// The selection follows the moved button, so the same button stays selected after the
			// swap.
			if (this.m_Parent.SelectedButton == first)
				this.m_Parent.SetIndex(SecondIndex);
			else if (this.m_Parent.SelectedButton == second)
				this.m_Parent.SetIndex(FirstIndex);
		}
		
		/// <summary>
		/// Protected function called when an item is inserted into the list
		/// </summary>
		protected override void OnInsertComplete(int index, object value) {
			base.OnInsertComplete(index, value);
			this.m_Parent.Parent.UpdateControl();
		}

		/// <summary>
		/// Protected function called when the UINavigationBarButton list is cleared
		/// </summary>
		protected override void OnClearComplete() {
			base.OnClearComplete();
			// Clearing leaves nothing to select, so the selected index is reset to -1.
			this.m_Parent.SelectedIndex = -1;
			this.m_Parent.Parent.UpdateControl();
		}
		
		/// <summary>
		/// Protected function called when an item is removed from the list
		/// </summary>
		protected override void OnRemoveComplete(int index, object value) {
			base.OnRemoveComplete(index, value);
			this.m_Parent.Parent.UpdateControl();
		}
		
		/// <summary>
		/// ToString() implementation
		/// </summary>
		public override string ToString() {
			return "Buttons";
		}
	}
}
