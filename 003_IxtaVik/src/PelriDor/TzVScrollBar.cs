/*
 * A vertical scroll bar that swallows the base value-changed notification and raises ValueChanged
 * only from its own Value setter and when a scroll ends or moves by one small step, holding the
 * thumb still while Locked is set from outside.
 */
using System;
using System.Windows.Forms;

namespace PelriDor
{
	public class TzVScrollBar : System.Windows.Forms.VScrollBar
	{
		bool afterScroll;
		bool locked;

		public TzVScrollBar()
		{
		}

		public bool Locked
		{
			get{ return this.locked;}
			set { this.locked= value;}
		}

		public new int Value
		{
			get{ return base.Value;}
			set 
			{ 
				if(Value != value && !this.locked && value >= this.Minimum && value <= this.Maximum)
				{
					base.Value = value;
					base.OnValueChanged(EventArgs.Empty);
				}
			}
		}
		

		protected override void OnScroll(ScrollEventArgs se)
		{
			// A lock set from outside (afterScroll false) undoes the move by restoring the old
			// value, while a lock this method set itself lets the rest of the same drag through.
			if(!this.Locked || this.afterScroll)
			{
				afterScroll = this.Locked = true;
				if(se.Type ==ScrollEventType.EndScroll || 
					se.Type==ScrollEventType.SmallDecrement || 
					se.Type==ScrollEventType.SmallIncrement)
				{
					afterScroll = this.Locked = false;
					base.OnValueChanged(EventArgs.Empty);
				}
				base.OnScroll (se);
			}
			else
				se.NewValue = se.OldValue;
		}

		protected override void OnValueChanged ( EventArgs e )
		{
		}
	}
}
