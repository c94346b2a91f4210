/*
 * Event argument types for grid events: two carry a Cancel flag that starts false, one of them
 * also carries a Rows array that stays null until set, and one carries a caption and message as
 * public fields.
 */
using System;

namespace PelriDor
{
	public class GridEventArgs:EventArgs
	{
		private bool m_Cancel;
				
		public bool Cancel
		{
			get{ return m_Cancel;}
			set
			{
				if(m_Cancel != value)
				{
					m_Cancel = value;
				}
			}
		}

		public GridEventArgs()
		{
		}
	}
	public class GridRowsEventArgs:EventArgs
	{
		private bool m_Cancel;
		private TzRow[] rows;
		public TzRow[] Rows{get{return rows;} set{rows = value;}}

		public bool Cancel
		{
			get{ return m_Cancel;}
			set
			{
				if(m_Cancel != value)
				{
					m_Cancel = value;
				}
			}
		}

		public GridRowsEventArgs()
		{
		}
	}
	
	public class GridDeleteMessageEventArgs : EventArgs
	{
		public string caption = string.Empty;
		public string message = string.Empty;

		public GridDeleteMessageEventArgs(string caption, string message)
		{
			this.caption = caption;
			this.message = message;
		}
	}
}
