/*
 * Holds a grid and relays column notifications. Callers raise remove, add and clear through the
 * Invoke methods, and subscribers attach through the three internal events. The event accessors
 * are marked Synchronized, so adding and removing handlers lock on this instance.
 */
using System;

namespace PelriDor {
	internal class TzRowBuilder {
		private ColumnDeleteEventHandler removeColumnHandlers;
		private ColumnEventHandler addColumnHandlers;
		private System.EventHandler clearColumnsHandlers;
		private TzGrid grid;
		internal event ColumnDeleteEventHandler RemoveColumn {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				removeColumnHandlers += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				removeColumnHandlers -= value;
			}
		}
		internal event ColumnEventHandler AddColumn {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				addColumnHandlers += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				addColumnHandlers -= value;
			}
		}
		internal event System.EventHandler ClearColumns {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				clearColumnsHandlers += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				clearColumnsHandlers -= value;
			}
		}
		public TzGrid Grid {
			get {
				return grid;
			}
		}
		public TzColumnCollection Columns {
			get {
				return grid.Columns;
			}
		}
		/// <summary>
		/// The grid is stored once, and both Grid and Columns read through it.
		/// </summary>
		public TzRowBuilder(TzGrid grid) {
			this.grid = grid;
		}
		internal void InvokeColumnClearEvent() {
			// Each Invoke method does nothing when no handler is attached; the clear event passes
			// a null sender and EventArgs.Empty.
			if (clearColumnsHandlers != null) {
				clearColumnsHandlers(null, System.EventArgs.Empty);
			}
		}
		internal void InvokeColumnAddEvent(TzColumn column) {
			if (addColumnHandlers != null) {
				addColumnHandlers(column);
			}
		}
		/// <summary>
		/// Handlers receive the removed column together with the index supplied by the caller.
		/// </summary>
		internal void InvokeColumnDeleteEvent(TzColumn column, int index) {
			if (removeColumnHandlers != null) {
				removeColumnHandlers(column, index);
			}
		}
	}
}
