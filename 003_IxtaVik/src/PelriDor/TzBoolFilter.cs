/*
 * Narrows the generic filter control to a yes/no choice. Five range entries are dropped from the
 * selection list and two localized entries are appended, and the selected entry is read back as
 * true, false or null. Index 0 of the list means no filtering, and any other index means a
 * single-value filter.
 */
namespace PelriDor 
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using IxtaVik;

	public class TzBoolFilter : TzFilterControl
	{
		private IxtaVik.TzLocalizationString str_True;
		private IxtaVik.TzLocalizationString str_False;

		public TzBoolFilter()
		{
			InitializeComponent();
		
			str_True	= new IxtaVik.TzLocalizationString(520034, "Only");
			str_False	= new IxtaVik.TzLocalizationString(520035, "Exclusive");
			str_equalTo.Text = "Inclusive";
			str_equalTo.LocalizationID = 520036;
			lbl_Type.TextID = 520033;
			// Of the base entries only these five range choices are removed; the relabelled
			// equal-to entry stays in the list.
			cmb_Selection.Items.Remove(str_from);
			cmb_Selection.Items.Remove(str_fromTo);
			cmb_Selection.Items.Remove(str_to);
			cmb_Selection.Items.Remove(str_greaterThan);
			cmb_Selection.Items.Remove(str_lessThan);

			cmb_Selection.Items.Add(str_True);
			cmb_Selection.Items.Add(str_False);
		}

		public override bool Filtered
		{
			get
			{
				// This is derived only from the list: index 0 means unfiltered.
				return !(cmb_Selection.SelectedIndex == 0);		
			}
			set
			{
			}
		}

		public override object SingleValue
		{
			get
			{
				// This compares by reference against the two entries created in the constructor,
				// so any other entry, including the inclusive one, yields null.
				if (cmb_Selection.SelectedItem == str_True)
				{
					return true;
				}
				if (cmb_Selection.SelectedItem == str_False)
				{
					return false;
				}
				return null;
			}
		}

		protected override TzSelectionMode SelectionMode
		{
			get
			{
				// Same split as Filtered: index 0 maps to None, and any other index maps to
				// Single.
				int index = cmb_Selection.SelectedIndex;
				switch (index)
				{
				case 0 : 
					return TzSelectionMode.None;
				default : 
					return TzSelectionMode.Single;
				}
			}
			set
			{
				switch (value)
				{
				case TzSelectionMode.Single : 
					// Setting Single picks index 1, and any other mode picks index 0.
					cmb_Selection.SelectedIndex = 1;
					break;
				default : 
					cmb_Selection.SelectedIndex = 0;
					break;
				}
			}
		}

		protected override void FilteredChanged(bool filtered)
		{
			if (filtered)
			{
				SelectionMode = TzSelectionMode.Single;
			}
			else
			{
				SelectionMode = TzSelectionMode.None;
			}
		}

		public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
		{
			if (singleValue != null)
			{
				// Any non-null value goes through Convert.ToBoolean, so 1 or "True" selects the
				// Only entry and 0 selects Exclusive; null selects the inclusive entry.
				cmb_Selection.SelectedItem = (Convert.ToBoolean(singleValue)? str_True: str_False);
			}
			else
			{
				cmb_Selection.SelectedItem = str_equalTo;
			}
			locker = false;
		}

		public override void DoneControl()
		{
			base.DoneControl();
			// The two localization strings are owned here and are released after the base cleanup;
			// nulling them makes a second call skip them.
			if (str_True != null)
			{
				str_True.Dispose();
				str_True = null;
			}
			if (str_False != null)
			{
				str_False.Dispose();
				str_False = null;
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			
			// chb_Filtered
			chb_Filtered.Visible = false;
			// cmb_Selection
			cmb_Selection.Location = new System.Drawing.Point(73, 23);
			cmb_Selection.Size = new System.Drawing.Size(193, 21);
			// lbl_Type
			lbl_Type.Location = new System.Drawing.Point(3, 22);
			lbl_Type.Size = new System.Drawing.Size(64, 20);
			// chb_Inverted
			chb_Inverted.Visible = false;
			// 
			// TzBoolFilter
			// 
			this.Name = "TzBoolFilter";

			this.ResumeLayout(false);
		}
	}
}
