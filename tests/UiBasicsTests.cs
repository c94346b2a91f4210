using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The basic dialogs and localized controls of 003, shown non-modally (under Xvfb) and read
    /// back through their own properties.
    /// </summary>
    [Collection("WinForms")]
    public class UiBasicsTests
    {
        /// <summary>
        /// Reads a private instance field by name; if the field is renamed, GetField returns null
        /// and the call throws.
        /// </summary>
        private static T Part<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static object[] ItemsOf(ListBox list)
        {
            object[] items = new object[list.Items.Count];
            list.Items.CopyTo(items, 0);
            return items;
        }

        /// <summary>
        /// Keeps the message loop running for the given time so that timers fire; the 20 ms sleep
        /// keeps the loop from spinning at full speed.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void FormMessageShowsThenHidesAfterASecond()
        {
            using (TzFormMessage form = new TzFormMessage())
            {
                form.Caption = "Import";
                form.Message = "Please wait";
                form.ID = 1;
                form.Show();
                Assert.True(form.Visible);
                Assert.Equal("Please wait", form.Message);

                // Hiding is delayed: the window is still visible right after Hide and gone within
                // 1.5 seconds.
                form.Hide();
                Assert.True(form.Visible);
                Pump(1500);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void FormMessageHideIsCancelledWhenTheIdChanges()
        {
            using (TzFormMessage form = new TzFormMessage())
            {
                form.ID = 1;
                form.Show();
                form.Hide();
                // Changing ID before the delay runs out cancels the pending hide.
                form.ID = 2;
                Pump(1500);
                Assert.True(form.Visible);
                // Closing only hides the reusable window.
                form.Close();
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);
            }
        }

        [Fact]
        public void URLFormAddsMovesRemovesAndSavesTheList()
        {
            TzURLForm form = new TzURLForm();
            form.Show();
            Pump(100);
            ListBox list = Part<ListBox>(form, "chlb_URL");
            TzTextBox address = Part<TzTextBox>(form, "tb_addURL");
            TzButton add = Part<TzButton>(form, "btn_Add");
            // Cleared so that entries saved by an earlier run do not change the expected list.
            list.Items.Clear();

            // Entries come back sorted, the duplicate is added only once, and the address box is
            // emptied after each add.
            foreach (string url in new[] { "http://c.test", "http://b.test", "http://a.test", "http://a.test" })
            {
                address.Text = url;
                add.PerformClick();
            }
            Assert.Equal(new object[] { "http://a.test", "http://b.test", "http://c.test" }, ItemsOf(list));
            Assert.Equal(string.Empty, address.Text);

            // Starting from a, b, c: moving a down gives b, a, c; moving c up gives b, c, a;
            // removing b leaves c, a.
            list.SelectedIndex = 0;
            Part<TzMenuItem>(form, "moveDownTzMenuItem").PerformClick();
            Assert.Equal(1, list.SelectedIndex);
            list.SelectedIndex = 2;
            Part<TzMenuItem>(form, "moveUpTzMenuItem").PerformClick();
            list.SelectedIndex = 0;
            Part<TzMenuItem>(form, "removeTzMenuItem").PerformClick();
            Assert.Equal(new object[] { "http://c.test", "http://a.test" }, ItemsOf(list));

            Part<TzButton>(form, "btn_OK").PerformClick();
            // OK stores the list joined with ';' in the configuration, and a new form reads it
            // back from there.
            Assert.Contains("http://c.test;http://a.test", TzConfigManager.Instance.XmlString);

            using (TzURLForm reopened = new TzURLForm())
                Assert.Equal(new[] { "http://c.test", "http://a.test" }, reopened.Links);
        }

        [Fact]
        public void CreateDBReturnsNameAndOptions()
        {
            using (TzFormCreateDB form = new TzFormCreateDB(true))
            {
                form.Show();
                TzTextBox location = Part<TzTextBox>(form, "tb_Location");
                TzCheckBox defPath = Part<TzCheckBox>(form, "chb_DefPath");
                Assert.True(defPath.Enabled);

                defPath.Checked = false;
                Assert.True(location.Enabled);
                // Unchecking the default path fills the location with the application path;
                // checking it again empties the location and disables both it and the choose
                // button.
                Assert.Equal(TzTypesSettings.AppPath, location.Text);
                defPath.Checked = true;
                Assert.False(location.Enabled);
                Assert.Equal(string.Empty, location.Text);
                Assert.False(Part<TzButton>(form, "btn_ChoicePath").Enabled);

                // The database name is trimmed on create.
                Part<TzTextBox>(form, "tb_DataBase").Text = "  Firm 2024 ";
                Part<TzRadioButton>(form, "rb_Script").Checked = true;
                Part<TzButton>(form, "btn_Create").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Firm 2024", form.DB);
                Assert.Equal(string.Empty, form.Path);
                Assert.True(form.IsDefPath);
                Assert.True(form.WithData);
                Assert.True(form.FromScript);

                // Without data the script option is hidden.
                Part<TzCheckBox>(form, "chb_WithData").Checked = false;
                Assert.False(form.WithData);
                Assert.False(Part<TzRadioButton>(form, "rb_Script").Visible);
            }
        }

        [Fact]
        public void CreateDBOnAServerLocksTheDefaultPath()
        {
            // With false the default path is forced and the check box cannot be changed.
            using (TzFormCreateDB form = new TzFormCreateDB(false))
            {
                Assert.True(form.IsDefPath);
                Assert.False(Part<TzCheckBox>(form, "chb_DefPath").Enabled);
            }
        }

        /// <summary>
        /// Returns the location the form actually kept, which may differ from the one asked for.
        /// </summary>
        private static Point ShowMoveAndClose(Point location)
        {
            TzForm form = new TzForm();
            form.StartPosition = FormStartPosition.Manual;
            form.Show();
            form.Location = location;
            Point saved = form.Location;
            form.Close();
            form.Dispose();
            return saved;
        }

        private static Point Reopen()
        {
            using (TzForm form = new TzForm())
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Show();
                return form.Location;
            }
        }

        [Fact]
        public void FormPositionIsSavedAndRestored()
        {
            Point saved = ShowMoveAndClose(new Point(40, 50));
            Assert.Equal(saved, Reopen());
        }

        [Fact]
        public void FormPositionIsClampedIntoTheWorkingArea()
        {
            Rectangle area = SystemInformation.WorkingArea;
            // The saved position lies past the right edge and above the top; the reopened form
            // ends flush with the right edge at y 0, so a working area 1024 wide and a form 300
            // wide give x 724.
            ShowMoveAndClose(new Point(area.Width + 100, -30));
            using (TzForm form = new TzForm())
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Show();
                Assert.Equal(new Point(area.Width - form.Width, 0), form.Location);
            }
        }

        [Fact]
        public void TextBoxKeepsOnlyTextOfItsInputType()
        {
            using (TzTextBox box = new TzTextBox())
            {
                box.InputType = TzInputType.Integer;
                // Integer input starts at "0", and non-numeric text is rejected and the previous
                // value kept.
                Assert.Equal("0", box.Text);
                box.Text = "abc";
                Assert.Equal("0", box.Text);
                box.Text = "42";
                Assert.Equal(42, box.IntValue);
                Assert.True(box.IsNumberControl);

                box.InputType = TzInputType.Percent;
                // Percent accepts 99.5 but not 150.
                Assert.False(box.IsValidateText("150"));
                Assert.True(box.IsValidateText("99.5"));

                box.InputType = TzInputType.Text;
                Assert.False(box.IsNumberControl);
                box.Text = "abc";
                Assert.Equal("abc", box.Text);
            }
        }

        [Fact]
        public void EnumControlsCarryTheirValueAndRelayFilterChanges()
        {
            using (TzEnumCheckBox check = new TzEnumCheckBox("Left", AnchorStyles.Left))
            using (TzEnumRadioButton radio = new TzEnumRadioButton("Right", AnchorStyles.Right))
            using (TzEnumGroupBox group = new TzEnumGroupBox("Amount", AnchorStyles.Top, null))
            {
                Assert.Equal(AnchorStyles.Left, check.Enum);
                Assert.Equal("Right", radio.Text);
                Assert.Equal(AnchorStyles.Right, radio.Enum);

                TzDecimalFilter filter = new TzDecimalFilter();
                group.FilterControl = filter;
                // The group sizes itself 15 pixels wider and 20 pixels taller than the filter it
                // holds.
                Assert.Equal(new Size(filter.Width + 15, filter.Height + 20), group.Size);
                Assert.Same(group, filter.Parent);

                int changes = 0;
                object sender = null;
                group.ValueChanged += (s, e) => { changes++; sender = s; };
                ((TzTextBox)filter.Controls.Find("de_From", true)[0]).Text = "12";
                Assert.Equal(1, changes);
                Assert.Same(group, sender);

                group.DoneFiler();
                Assert.Null(group.FilterControl);
                Assert.Null(filter.Parent);
            }
        }
    }
}
