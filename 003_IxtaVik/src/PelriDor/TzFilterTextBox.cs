/*
 * A grid text editor that limits its text either to an allowed character set (Filter) or away from
 * a forbidden one (DisAllowFilter). Each change is checked against the whole text. Rejected text
 * is rolled back to the last accepted value, and the caret goes after the last acceptable
 * character before the edit point.
 */
using System;
using System.Windows.Forms;

namespace PelriDor
{
	public class TzFilterTextBox : TzGridEdit
    {
		private string filter = string.Empty;
		private string disAllowFilter = string.Empty;
		private string oldValue = string.Empty;

		private int lastCursorPosition;
		private bool block;

		public string Filter
		{
			get { return filter; }
			set
			{
				// The two filters exclude each other: each setter does nothing while the other is
				// non-empty. Setting Filter also strips the current text, so "a1b2" with Filter
				// "0123456789" becomes "12".
				if (DisAllowFilter != string.Empty) return;

				filter = value;
				if (filter.Length > 0)
				{
					System.String tempText	= string.Empty;
					foreach(char char1 in this.Text.ToCharArray())	
					{
						if (Filter.IndexOf(char1) != -1)
							tempText += char1.ToString(); 
					}
					Text = tempText;
				}
			}
		}

		public string DisAllowFilter
		{
			get { return disAllowFilter; }
			set
			{
				if (Filter != string.Empty) return;
				disAllowFilter = value;
			}
		}

        public TzFilterTextBox()
        {
        }

		protected override void OnTextChanged(EventArgs e)
		{
			// Cursor position
			if (!block)
			{
				lastCursorPosition = this.SelectionStart;
				if(filter.Length > 0)
				{
					// Go backwards along the string and check
					// for valid input.
					for (int i = lastCursorPosition; i > 0; i--)
					{
						if (filter.IndexOf(this.Text[i - 1]) != -1)
							break;
     
						lastCursorPosition--;
					}
				}
				else if(disAllowFilter.Length > 0)
				{
					for (int i = lastCursorPosition; i > 0; i--)
					{
						if (disAllowFilter.IndexOf(this.Text[i - 1]) == -1)
							break;
					
						lastCursorPosition--;
					}
				}

				if (lastCursorPosition < 0)
					lastCursorPosition = 0;
			}

			// Base runs before the rollback, so TextChanged handlers see the rejected text first
			// and then the restored one.
			base.OnTextChanged(e);
			
			string checkString = this.Text;
			bool conditionCheck = true;
			if(filter.Length > 0)
			{
				foreach(char char1 in checkString.ToCharArray())	
				{
					if (filter.IndexOf(char1) == -1)
					{
						conditionCheck = false;
						break;
					}
				}
			}
			else if(disAllowFilter.Length > 0)
			{
				foreach(char char1 in checkString.ToCharArray())
				{
					if (disAllowFilter.IndexOf(char1) != -1)
					{
						conditionCheck = false;
						break;
					}
				}
			}

			if(!conditionCheck)
			{
				// block stops the nested OnTextChanged, raised by the Text assignment, from
				// recomputing the caret. With digits only, typing "x" into "12" gives "12x" with
				// the caret at 3. The walk back stops at 2, the text returns to "12" and the caret
				// is set to 2.
				block = true;

				this.Text = oldValue;
				this.SelectionStart = lastCursorPosition;

				block = false;
			}
			else
			{
				oldValue = this.Text;
			}
		}
    }
}
