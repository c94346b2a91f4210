/*
 * A filter on a person role. One list offers the creditor and debtor roles, and the mode list is
 * disabled because the Filtered check box alone decides between Single and None. A role change
 * goes through the base first-value handler, which switches filtering on and raises ValueChanged.
 * SingleValue returns the selected role as an int.
 */
namespace PelriDor
{
    using System;
    using System.Windows.Forms;
    using IxtaVik;

    public class TzFilterPersonRole : TzFilterControl
    {
        private TzComboBox cmb_To;

        public TzFilterPersonRole()
        {
            this.InitializeComponent();
            this.cmb_To.Items.Add(new TzPersonRoleSelector(TzPersonRole.CreditorPerson));
            this.cmb_To.Items.Add(new TzPersonRoleSelector(TzPersonRole.DebtorPerson));
            // Done before the handler is attached, so the initial pick raises nothing.
            this.cmb_To.SelectedIndex = 0;
            this.cmb_Selection.Enabled = false;
            this.cmb_To.SelectedIndexChanged += new EventHandler(this.control_From_ValueChanged);
        }

        /// <summary>
        /// Replaces rather than extends the base behaviour: checked means Single, unchecked means
        /// None.
        /// </summary>
        protected override void FilteredChanged(bool filtered)
        {
            if (filtered)
            {
                this.SelectionMode = TzSelectionMode.Single;
            }
            else
            {
                this.SelectionMode = TzSelectionMode.None;
            }
        }

        private void InitializeComponent()
        {
            this.cmb_To = new TzComboBox();
            base.SuspendLayout();
            this.cmb_To.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_To.FlatStyle = FlatStyle.System;
            this.cmb_To.FormattingEnabled = true;
            this.cmb_To.Location = new System.Drawing.Point(6, 12);
            this.cmb_To.Name = "cmb_To";
            this.cmb_To.Size = new System.Drawing.Size(0x86, 0x15);
            this.cmb_To.TabIndex = 13;
            base.Controls.Add(this.cmb_To);
            base.Name = "TzFilterPersonRole";
            base.Controls.SetChildIndex(this.cmb_Selection, 0);
            base.Controls.SetChildIndex(this.chb_Filtered, 0);
            base.Controls.SetChildIndex(this.cmb_To, 0);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// singleValue must be a boxed int; the loop counts items until one's Value matches and
        /// selects that index, leaving the current pick when none matches.
        /// </summary>
        public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
        {
            base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert);
            if (singleValue != null)
            {
                int num = 0;
                foreach (TzPersonRoleSelector selector in this.cmb_To.Items)
                {
                    if (selector.Value != ((int) singleValue))
                    {
                        num++;
                        continue;
                    }
                    this.cmb_To.SelectedIndex = num;
                    break;
                }
            }
            this.locker = false;
        }

        public override object SingleValue
        {
            get
            {
                if (this.Filtered && (this.cmb_To.SelectedIndex != -1))
                {
                    return (this.cmb_To.SelectedItem as TzPersonRoleSelector).Value;
                }
                return null;
            }
        }

        private class TzPersonRoleSelector
        {
            private TzPersonRole m_personRole;

            public TzPersonRoleSelector(TzPersonRole personRole)
            {
                this.m_personRole = personRole;
            }

            /// <summary>
            /// Display text for the list: the two known roles look up localized text, and any other
            /// role shows "All".
            /// </summary>
            public override string ToString()
            {
                string text = "All";
                switch (this.m_personRole)
                {
                    case TzPersonRole.DebtorPerson:
                        return TzLocalization.Instance.GetLocalization(0x3efd8).Text;

                    case TzPersonRole.CreditorPerson:
                        return TzLocalization.Instance.GetLocalization(0x3efd9).Text;
                }
                return text;
            }

            public int Value
            {
                get
                {
                    return (int) this.m_personRole;
                }
            }
        }
    }
}
