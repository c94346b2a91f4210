/*
 * Dialog for editing the ordered list of bank synchronization URLs, which are persisted as one
 * ';'-joined string in the UrlLinks config item. At init, the designer's default URLs are copied
 * into UrlLinks and the saved configuration is then loaded over them. On the first activation of
 * each showing, the list box is refilled from UrlLinks. Edits stay in the list box until OK writes
 * them back and saves, while Cancel leaves UrlLinks unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;

namespace IxtaVik
{
    [TzCustomConfigClass]
    public partial class TzURLForm : TzForm
    {
        [TzConfigItem]
        public string UrlLinks = string.Empty;
        private const string urlSeparator = ";";
        private bool urlListFilled;

        public TzURLForm()
        {
        }

        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();
            // This must run after InitializeComponent, which fills the list with defaults, and
            // before LoadItem, so saved links replace the defaults.
            FillUrlString();
            TzConfigManager.Instance.LoadItem(this);
        }

        protected override void Localization()
        {
            base.Localization();

            TextID = 282103;
            btn_Add.TextID = 282104;
            btn_OK.TextID = 520005;
            btn_Cancel.TextID = 520001;
            moveUpTzMenuItem.TextID = 282105;
            moveDownTzMenuItem.TextID = 282106;
            removeTzMenuItem.TextID = 282107;
        }

        protected override void DoneForm()
        {
            base.DoneForm();
        }

        protected override void OnActivated(EventArgs e)
        {
            // The list box is rebuilt from UrlLinks on the first activation after the form is shown.
            // Edits live only in the list box until OK copies them back.
            if (!urlListFilled)
            {
                FillUrlListBox();
                urlListFilled = true;
            }
            base.OnActivated(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!Visible)
            {
                // Clearing the flag on hide makes the next showing drop unsaved list edits and
                // reload from UrlLinks.
                urlListFilled = false;
            }
            base.OnVisibleChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FillUrlString()
        {
            UrlLinks = string.Empty;

            foreach (string link in chlb_URL.Items)
            {
                // Joins the entries with ';' and no leading separator, so A and B give "A;B".
                UrlLinks += (UrlLinks == string.Empty ? string.Empty : urlSeparator) + link;
            }
        }

        private void FillUrlListBox()
        {
            chlb_URL.Items.Clear();

            foreach (string link in Links)
            {
                chlb_URL.Items.Add(link);
            }
        }

        public string[] Links
        {
            get
            {
                // Empty entries are dropped, so an empty UrlLinks gives no links. The string is
                // split at every ';', so a URL cannot contain one.
                return UrlLinks.Split(new string[] { urlSeparator }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private void MoveDown()
        {
            if (chlb_URL.SelectedIndex != -1 && chlb_URL.SelectedIndex != chlb_URL.Items.Count - 1)
            {
                // The target index is taken before removal: for A,B,C with B selected, removing B
                // and inserting at 2 gives A,C,B.
                int iSelIndex = chlb_URL.SelectedIndex + 1;
                string sSelItem = chlb_URL.SelectedItem as string;
                chlb_URL.Items.Remove(chlb_URL.SelectedItem);
                chlb_URL.Items.Insert(iSelIndex, sSelItem);
                chlb_URL.SelectedIndex = iSelIndex;
            }
        }

        private void MoveUp()
        {
            if (chlb_URL.SelectedIndex != -1 && chlb_URL.SelectedIndex != 0)
            {
                // For A,B,C with B selected, B is reinserted at 0, giving B,A,C.
                int iSelIndex = chlb_URL.SelectedIndex - 1;
                string sSelItem = chlb_URL.SelectedItem as string;
                chlb_URL.Items.Remove(chlb_URL.SelectedItem);
                chlb_URL.Items.Insert(iSelIndex, sSelItem);
                chlb_URL.SelectedIndex = iSelIndex;
            }
        }

        private void Remove()
        {
            if (chlb_URL.SelectedItem != null)
            {
                // Removing by value takes the first equal string; Add keeps entries unique, so
                // that string is the selected one.
                chlb_URL.Items.Remove(chlb_URL.SelectedItem);
            }
        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            if (tb_addURL.Text != string.Empty && !chlb_URL.Items.Contains(tb_addURL.Text))
            {
                // New URLs go to the top, and an exact duplicate is skipped, but the text box is
                // cleared either way. The text is not trimmed here.
                chlb_URL.Items.Insert(0, tb_addURL.Text);
            }
            tb_addURL.Text = string.Empty;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            FillUrlString();
            TzConfigManager.Instance.SaveItem(this);
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tb_addURL_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text leaves the Add button disabled.
            btn_Add.Enabled = tb_addURL.Text.Trim() != string.Empty;
        }

        private void moveUpTzMenuItem_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void moveDownTzMenuItem_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        private void removeTzMenuItem_Click(object sender, EventArgs e)
        {
            Remove();
        }

        private void chlb_URL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection the whole menu is disabled; otherwise Move Up is off at the top
            // and Move Down at the bottom.
            contextMenu.Enabled = chlb_URL.SelectedIndex != -1;
            moveUpTzMenuItem.Enabled = chlb_URL.SelectedIndex != 0;
            moveDownTzMenuItem.Enabled = chlb_URL.SelectedIndex != chlb_URL.Items.Count - 1;
        }

    }
}
