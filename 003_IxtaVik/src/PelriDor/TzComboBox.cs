/*
 * Combo box that re-reads its item texts when TzLocalization signals the end of localization,
 * provided IsLocalizableItems is true. The constructor subscribes to the TzLocalization events and
 * Dispose(true) removes them, so until then the control stays reachable from TzLocalization.
 * UpdateItems rebuilds the item list while SelectedIndexChanged is held back, and WndProc clears
 * any text selection shown while the control lacks focus.
 */
using System;
using System.Timers;
using System.Collections;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Threading;

using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// Содержит методы перевода и перевода. У данного компонента имеется свойство IsLocalizableItems, 
	/// определяющее необходимость перевода подписей в выпадающем списке. 
	/// </summary>
	public class TzComboBox: ComboBox
	{
		private bool isDisposed = false;
		private bool isLocalizableItems = true;
		/// <summary>
		/// Subclasses set this to false to turn off the selection clearing in WndProc.
		/// </summary>
		protected bool isHighlightFix = true;
		/// <summary>
		/// Locked by UpdateItems; while locked, OnSelectedIndexChanged does not pass the event on.
		/// </summary>
		private TzEventLocker lockItems = new TzEventLocker();
		/// <summary>
		/// Held while WndProc resets the selection, so nested WndProc calls made during that reset
		/// skip the block.
		/// </summary>
		private TzEventLocker lockTask = new TzEventLocker();

		public TzComboBox()
		{
			InitControl();
		}


		#region Events handlers

		private void InitControl()
		{
			TzLocalization.BeginLocalization += new EventHandler(TzLocalization_BeginLocalization);
			TzLocalization.EndLocalization += new EventHandler(TzLocalization_EndLocalization);
		}

		private void DoneControl()
		{
			// Removing a newly created delegate works because delegates compare equal by target
			// and method.
			TzLocalization.BeginLocalization -= new EventHandler(TzLocalization_BeginLocalization);
			TzLocalization.EndLocalization -= new EventHandler(TzLocalization_EndLocalization);
			isDisposed = true;
		}


		/// <summary>
		/// Принудительное обновление элементов 
		/// </summary>
		public void UpdateItems()
		{
			lockItems.Lock();
			int si = SelectedIndex;
			ArrayList list = new ArrayList(Items.Count);
			foreach(object item in Items )
			{
				list.Add(item);
			}
			// Clearing and re-adding each item makes the list show current item texts; the saved
			// index is then restored, and the lock keeps these index changes from raising
			// SelectedIndexChanged.
			Items.Clear();
			foreach(object item in list)
			{
				Items.Add(item);
			}
			SelectedIndex = si;
			lockItems.Unlock();
		}



		#endregion Events handlers
		
		/// <summary>
		/// Данное свойство определяет необходимость перевода подписей 
		/// в выпадающем списке. 
		/// </summary>
		public bool IsLocalizableItems
		{
			get { return this.isLocalizableItems; }
			set { this.isLocalizableItems = value; }
		}
	
	

		
		
		#region Overriden methods

		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);
			if (isHighlightFix && !this.Focused && !isDisposed && lockTask.Unlocked)
			{
				try
				{
					lockTask.Lock();
					if (this.SelectionLength>0 )
					{
						this.SelectionStart=0;
						this.SelectionLength = 0;
					}
				}
				catch (Exception) {}
				finally
				{
					lockTask.Unlock();
				}
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (lockItems.Unlocked)
			{
				base.OnSelectedIndexChanged(e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DoneControl();
			}
			base.Dispose(disposing);
		}


		#endregion

		// language handling
		private void TzLocalization_BeginLocalization(object sender, EventArgs e)
		{

		}

		private void TzLocalization_EndLocalization(object sender, EventArgs e)
		{
			if (this.IsLocalizableItems)
			{
				this.RefreshItems();
			}
		}


	}
}
