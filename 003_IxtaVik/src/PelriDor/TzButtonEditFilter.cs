/*
 * Filter control that uses two button-edit boxes, cloned from a supplied edit, as the lower and
 * upper bound of a filter. The inherited selection mode decides which box feeds SingleValue,
 * FirstValue and LastValue. A mode change or a filtered change empties the boxes that mode does
 * not use. Each of these changes sets the inherited locker flag around its edits to the boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using IxtaVik;
using System.Windows.Forms;

namespace PelriDor
{
	public class TzButtonEditFilter : TzFilterControl
	{
		private TzButtonEdit be_To;
		private TzButtonEdit be_From;

		public TzButtonEditFilter( TzButtonEdit edit )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The copies must come after InitializeComponent, because be_From and be_To are only
			// created there.
			edit.CopyTo(be_From);
			edit.CopyTo(be_To);

			be_From.SelectedItemChanged += new EventHandler(control_From_ValueChanged);
			be_To.SelectedItemChanged	+= new EventHandler(control_To_ValueChanged);
		}

		#region Properties
		public override object SingleValue
		{
			// Single mode reads be_From, since FromToChanged clears only be_To for Single.
			get{ return IsSingle && Filtered ? be_From.EditText : null; }
		}
		public override object FirstValue
		{
			get
			{
				// Only From, FromTo and Greater return be_From's text; for example, mode Less
				// returns null here even if be_From still holds text.
				if (Filtered)
					if (this.SelectionMode == TzSelectionMode.From || 
						this.SelectionMode == TzSelectionMode.FromTo ||
						this.SelectionMode == TzSelectionMode.Greater)
						return be_From.EditText;
				return null;
			}
		}
		public override object LastValue
		{
			get
			{
				if (Filtered)
					if (this.SelectionMode == TzSelectionMode.To || 
						this.SelectionMode == TzSelectionMode.FromTo ||
						this.SelectionMode == TzSelectionMode.Less)
						return be_To.EditText;
				return null;
			}
		}
		#endregion Properties

		protected override void FilteredChanged(bool filtered)
		{
			locker = true;
			base.FilteredChanged(filtered);

			// Turning the filter off empties both boxes. Turning it on with mode None switches to
			// Single so that SingleValue has a box to read.
			if (!filtered)
			{
				be_From.SelectedItem = null;
				be_To.SelectedItem	= null;
			}
			else if (this.SelectionMode==TzSelectionMode.None)
				this.SelectionMode = TzSelectionMode.Single;

			locker = false;
		}

		protected override void FromToChanged(TzSelectionMode selectionMode)
		{
			locker = true;

			// Clears the box the new mode does not use: None clears both, Single/From/Greater keep
			// only be_From, and To/Less keep only be_To; FromTo matches no case and keeps both.
			switch (selectionMode)
			{
				case TzSelectionMode.None:
					be_From.SelectedItem = null;
					be_To.SelectedItem	= null;
					break;
				case TzSelectionMode.Single:
				case TzSelectionMode.From:
				case TzSelectionMode.Greater:
					be_To.SelectedItem	= null;
					break;
				case TzSelectionMode.To:
				case TzSelectionMode.Less:
					be_From.SelectedItem = null;
					break;
			}

			locker = false;
		}

		protected override void Dispose( bool disposing )
		{
			// Both boxes are disposed before the base and set to null, so a repeated call skips
			// them.
			if( disposing )
			{
				if (be_From!=null)
				{
					be_From.Dispose();
					be_From = null;
				}
				if (be_To!=null)
				{
					be_To.Dispose();
					be_To = null;
				}
			}
			base.Dispose( disposing );
		}

		public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
		{
			base.SetValues (singleValue, firstValue, lastValue, isEqual, isInvert);

			// A non-null singleValue wins, and firstValue and lastValue are then ignored.
			// Otherwise a bound is written only when it is non-null, so a null bound leaves that
			// box as it was.
			if (singleValue!=null)
				be_From.SetValue(singleValue);
			else
			{
				if (firstValue!=null)
					be_From.SetValue(firstValue);
				if (lastValue!=null)
					be_To.SetValue(lastValue);
			}
			
			locker = false;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.be_From = new TzButtonEdit();
			this.be_To = new TzButtonEdit();
			this.SuspendLayout();
			// 
			// be_From
			// 
			this.be_From.AutoComplete = true;
			this.be_From.ButtonText = "...";
			this.be_From.ButtonWidth = 27;
			this.be_From.ButtonWidthPercent = 20;
			this.be_From.Caption = "TzForm";
			this.be_From.DefaultColumnIndex = -1;
			this.be_From.DefaultValue = null;
			this.be_From.EditStyle = TzButtonEditStyle.ButtonRight;
			this.be_From.EditText = "";
			this.be_From.FixedButton = false;
			this.be_From.FlatStyle = FlatStyle.System;
			this.be_From.Location = new Point(6, 13);
			this.be_From.Name = "be_From";
			this.be_From.ReadOnly = false;
			this.be_From.SelectedItem = null;
			this.be_From.Size = new Size(139, 20);
			this.be_From.TabIndex = 11;
			this.be_From.Value = null;
			//
			// be_To
			// 
			this.be_To.AutoComplete = true;
			this.be_To.ButtonText = "...";
			this.be_To.ButtonWidth = 27;
			this.be_To.ButtonWidthPercent = 20;
			this.be_To.Caption = "TzForm";
			this.be_To.DefaultColumnIndex = -1;
			this.be_To.DefaultValue = null;
			this.be_To.EditStyle = TzButtonEditStyle.ButtonRight;
			this.be_To.EditText = "";
			this.be_To.FixedButton = false;
			this.be_To.FlatStyle = FlatStyle.System;
			this.be_To.Location = new Point(157, 13);
			this.be_To.Name = "be_To";
			this.be_To.ReadOnly = false;
			this.be_To.SelectedItem = null;
			this.be_To.Size = new Size(135, 20);
			this.be_To.TabIndex = 12;
			this.be_To.Value = null;
			// 
			// TzButtonEditFilter
			// 
			this.Controls.Add(this.be_To);
			this.Controls.Add(this.be_From);
			this.Name = "TzButtonEditFilter";
			this.Controls.SetChildIndex(this.cmb_Selection, 0);
			this.Controls.SetChildIndex(this.be_From, 0);
			this.Controls.SetChildIndex(this.chb_Filtered, 0);
			this.Controls.SetChildIndex(this.be_To, 0);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
