using System;

namespace PelriDor
{
	/// <summary>
	/// Edge of the form a bar or bar container is docked to; None is a floating bar.
	/// </summary>
	public enum UIBarPosition
	{
		None,
		Top,
		Bottom,
		Left,
		Right
	}

	public enum UIStatusBarItemBorderStyle
	{
		Raised,
		Sunken,
		Line,
		Flat
	}

	public enum UINavigationBarButtonState
	{
		Large,
		Small
	}

	public class UIBarItemEventsArgs : EventArgs
	{
		private UIButtonBase m_item;

		public UIBarItemEventsArgs(UIButtonBase item)
		{
			m_item = item;
		}

		/// <summary>
		/// The item under the mouse; null for a click on empty bar space.
		/// </summary>
		public UIButtonBase Item
		{
			get { return m_item; }
		}
	}

	public delegate void UIBarItemClickEventHandler(object sender, UIBarItemEventsArgs e);

	/// <summary>
	/// The drawing parts TzUIDrawManager provides, one marker per family of elements.
	/// </summary>
	public interface ITzUIDrawMenuBarItem { }
	public interface ITzUIDrawBar { }
	public interface ITzUIDrawBarItem { }
	public interface ITZUIDrawMenuBar { }
	public interface ITZUIDrawFloatWindow { }
}
