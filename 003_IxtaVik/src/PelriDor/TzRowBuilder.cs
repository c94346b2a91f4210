using System;

namespace PelriDor {
	/// <summary>
	/// Holds the grid's column-change events and raises them on request; it keeps a reference to
	/// the grid but does not subscribe to anything itself.
	/// </summary>
	internal class TzRowBuilder {
		private ColumnDeleteEventHandler co;
		private ColumnEventHandler cp;
		private System.EventHandler cq;
		private TzGrid grid;
		internal event ColumnDeleteEventHandler RemoveColumn {
			// Synchronized accessors lock on this instance, so adding and removing handlers from
			// different threads cannot lose a subscription.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				co += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				co -= value;
			}
		}
		internal event ColumnEventHandler AddColumn {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				cp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				cp -= value;
			}
		}
		internal event System.EventHandler ClearColumns {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				cq += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				cq -= value;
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
		public TzRowBuilder(TzGrid grid) {
			this.grid = grid;
		}
		internal void InvokeColumnClearEvent() {
			// The null check skips raising when nobody subscribed; the sender passed is always
			// null, so handlers cannot rely on it.
			if (cq != null) {
				cq(null, System.EventArgs.Empty);
			}
		}
		internal void InvokeColumnAddEvent(TzColumn column) {
			if (cp != null) {
				cp(column);
			}
		}
		/// <summary>
		/// The index is passed through unchanged, so handlers receive whatever position the caller
		/// reports.
		/// </summary>
		internal void InvokeColumnDeleteEvent(TzColumn column, int index) {
			if (co != null) {
				co(column, index);
			}
		}
	}
}
