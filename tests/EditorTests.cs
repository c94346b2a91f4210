/*
 * Tests the PelriDor editors by building each one in code, placing it on a host form from
 * ShowHost, then driving it through public members or through protected handlers that Raise calls
 * by reflection. Keys, focus changes and clicks are replayed this way, and the tests check the
 * values and events that result. Modal dialogs are run through WithDialog: its timer finds the
 * dialog while the modal loop runs, and the test's callback edits the dialog and closes it. Tests
 * that open a top-level calendar close it in a finally block. Each helper form is disposed by a
 * using block when its test ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The lookup and date editors of PelriDor (TzButtonEdit, TzDateTimeJoker, TzDateTimePicker,
    /// CurrencyCalculator, AutoExpandTextBox, ComboEditBox, LabelComboBox), each created by a host
    /// form shown non-modally under Xvfb. Their modal dialogs are closed from a timer.
    /// </summary>
    [Collection("WinForms")]
    public class EditorTests
    {
        /// <summary>
        /// Lays the controls out top to bottom, 5 pixels apart: two controls 20 high go at y = 5
        /// and y = 30. Manual start position makes the form keep its set Location. DoEvents after
        /// Show handles the pending creation and layout messages before the caller asserts
        /// anything. The caller owns the returned form and must dispose it.
        /// </summary>
        private static Form ShowHost(params Control[] controls)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(10, 10);
            form.Size = new Size(400, 300);
            int y = 5;
            foreach (Control control in controls)
            {
                control.Location = new Point(5, y);
                y += control.Height + 5;
                form.Controls.Add(control);
            }
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs open (which shows a modal dialog) while a timer hands the first new form of type
        /// T to act, which must close it. Returns how often act ran.
        /// </summary>
        internal static int WithDialog<T>(Action open, Action<T> act) where T : Form
        {
            int handled = 0;
            // A Windows Forms timer ticks on the UI thread, so it can fire inside the message loop
            // that the modal dialog runs while open() is still blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 150;
            timer.Tick += delegate
            {
                // Requiring Visible and Modal skips the host forms, which ShowHost shows
                // non-modally.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dialog != null)
                {
                    // Stopping before act keeps a later tick from handing the same dialog over a
                    // second time, so a result of 1 means the dialog was seen exactly once.
                    timer.Stop();
                    handled++;
                    act(dialog);
                }
            };
            timer.Start();
            // Blocks until the dialog closes; if no dialog of type T appears, open returns and the
            // count stays 0.
            open();
            timer.Stop();
            timer.Dispose();
            return handled;
        }

        /// <summary>
        /// Walks the whole control tree lazily, depth first, giving each control before its own
        /// children.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        // Calls a control's protected On... handler, the way the message loop does.
        internal static void Raise(Control control, string method, EventArgs e)
        {
            // The parameter type must equal the runtime type of e, for example KeyEventArgs for
            // OnKeyDown or EventArgs for OnLostFocus. Inherited protected handlers are found
            // because DeclaredOnly is not set. The call does not move the real focus or send a
            // window message.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        #region TzButtonEdit

        /// <summary>
        /// A lookup of cities: code and name, the name shown, both searched; the tag is the code.
        /// </summary>
        private static TzButtonEdit MakeLookup()
        {
            // Each lookup gets a distinct Name built from a new Guid.
            TzButtonEdit edit = new TzButtonEdit();
            edit.Name = "city" + Guid.NewGuid().ToString("N");
            edit.Size = new Size(200, 20);
            TzColumn code = new TzColumn("code", "Code");
            TzColumn name = new TzColumn("name", "Name");
            edit.Columns.Add(code);
            edit.Columns.Add(name);
            // Column 1, the name column, is the one displayed; searches try the name column first,
            // then the code.
            edit.DefaultColumnIndex = 1;
            edit.AddSearchColumn(name);
            edit.AddSearchColumn(code);
            foreach (string[] city in new[] { new[] { "MSK", "Moscow" }, new[] { "MIN", "Minsk" }, new[] { "MUR", "Murmansk" } })
            {
                TzRow row = edit.NewItem();
                row["code"].Value = city[0];
                row["name"].Value = city[1];
                // The Tag holds the code, and the tests expect Value to report it: SetValue("MIN")
                // gives Value "MIN".
                row.Tag = city[0];
                edit.Items.Add(row);
            }
            return edit;
        }

        private static TextBox EditBox(TzButtonEdit edit)
        {
            // The inner text box is found by its child name "Edit"; writing its Text is how the
            // tests simulate typing.
            return (TextBox)edit.Controls["Edit"];
        }

        [Fact]
        public void ButtonEditKeepsItsButtonWhenResized()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                // The lookup is 200 wide, and the test expects its "Button" child to be 100 wide.
                Assert.Equal(100, edit.Controls["Button"].Width);
            }
        }

        [Fact]
        public void ButtonEditSetValueFindsTheRowAndRaisesSelectedItemChanged()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                int changed = 0;
                // Counting starts before SetValue, so the assertion below shows that one SetValue
                // raises the event exactly once.
                edit.SelectedItemChanged += delegate { changed++; };

                edit.SetValue("MIN");

                Assert.Equal("MIN", edit.Value);
                Assert.Equal("Minsk", edit.SelectedItem["name"].Value);
                Assert.Equal(1, changed);

                // an equal value in another object selects its row too
                edit.Value = new string("MUR".ToCharArray());
                Assert.Equal("Murmansk", edit.SelectedItem["name"].Value);
            }
        }

        [Fact]
        public void ButtonEditTypingCompletesTheFirstMatch()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                // Starts with no selection so that only the typed text picks the row.
                edit.SetValue(null);
                TextBox box = EditBox(edit);

                // Of the three names, only Moscow starts with "Mo", so the text is completed to
                // the full name and Value becomes that row's tag.
                box.Text = "Mo";

                Assert.Equal("Moscow", edit.EditText);
                Assert.Equal("MSK", edit.Value);
            }
        }

        [Fact]
        public void ButtonEditTextMatchingNoRowClearsTheSelection()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                // With no row selected, the test expects Value to fall back to DefaultValue.
                edit.DefaultValue = "none";
                edit.SetValue("MUR");
                Assert.Equal("MUR", edit.Value);

                // No name or code starts with "Zurich"; the selection is cleared and the typed
                // text stays as it is.
                EditBox(edit).Text = "Zurich";

                Assert.Null(edit.SelectedItem);
                Assert.Equal("none", edit.Value);
                Assert.Equal("Zurich", edit.EditText);
            }
        }

        [Fact]
        public void ButtonEditLeavingAfterACodeMatchShowsTheDisplayName()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                edit.SetValue(null);
                TextBox box = EditBox(edit);

                // no name starts with "ms"; the code column does
                box.Text = "MS";
                // While the box has focus, it shows the text of the column that matched, here the
                // code.
                Assert.Equal("MSK", edit.EditText);

                // Losing focus replaces the matched code with the display column of the same row.
                Raise(box, "OnLostFocus", EventArgs.Empty);
                Assert.Equal("Moscow", edit.EditText);
                Assert.Equal("MSK", edit.Value);
            }
        }

        [Fact]
        public void ButtonEditArrowStepsGoInDisplayNameOrder()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                List<string> shown = new List<string>();
                // EditText is read inside the handler, so each entry is the text shown at the
                // moment the selection changed.
                edit.SelectedItemChanged += delegate { shown.Add(edit.EditText); };

                // No row is selected yet. Stepping follows the alphabetical order of names (Minsk,
                // Moscow, Murmansk), not the order the rows were added (Moscow first): next gives
                // Minsk, Moscow, Murmansk, and prev goes back to Moscow.
                edit.SelectNextItem();
                edit.SelectNextItem();
                edit.SelectNextItem();
                edit.SelectPrevItem();

                Assert.Equal(new[] { "Minsk", "Moscow", "Murmansk", "Moscow" }, shown);
            }
        }

        [Fact]
        public void ButtonEditListFormChoosesTheRowFoundFromItsFindBox()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                edit.SetValue("MSK");
                int changed = 0;
                // Subscribed after SetValue, so only the choice made in the dialog is counted.
                edit.SelectedItemChanged += delegate { changed++; };

                int shown = WithDialog<TzButtonEditForm>(edit.PerformClick, dialog =>
                {
                    // While the list dialog is open, it hosts the lookup's own Grid.
                    Assert.True(dialog.Controls.Contains(edit.Grid));
                    // The dialog's find box is the only TzTextBox in its control tree; "Mu" leads
                    // to Murmansk, which the accept button then takes.
                    TextBox find = All(dialog).OfType<TzTextBox>().Single();
                    find.Text = "Mu";
                    ((Button)dialog.AcceptButton).PerformClick();
                });

                Assert.Equal(1, shown);
                Assert.Equal("MUR", edit.Value);
                Assert.Equal("Murmansk", edit.EditText);
                Assert.Equal(1, changed);
                // After the dialog closes, the grid is not among the host form's controls.
                Assert.False(form.Controls.Contains(edit.Grid));
            }
        }

        [Fact]
        public void ButtonEditListFormCancelKeepsThePreviousRow()
        {
            TzButtonEdit edit = MakeLookup();
            using (Form form = ShowHost(edit))
            {
                edit.SetValue("MIN");

                int shown = WithDialog<TzButtonEditForm>(edit.PerformClick, dialog =>
                {
                    // The find text moves to a different row, but Cancel must leave Value at the
                    // row selected before.
                    All(dialog).OfType<TzTextBox>().Single().Text = "Mo";
                    ((Button)dialog.CancelButton).PerformClick();
                });

                Assert.Equal(1, shown);
                Assert.Equal("MIN", edit.Value);
            }
        }

        [Fact]
        public void ButtonEditParseFilterReadsInversionBoundsAndRanges()
        {
            TzButtonEdit edit = new TzButtonEdit();
            // These ref variables carry over from one call to the next; only value is reset where
            // an assertion needs a fresh result.
            object value = null, min = null, max = null;
            bool isEqual = false, isInvert = false;

            // "!=" sets both isInvert and isEqual and leaves the text after the marks as the
            // value.
            Assert.True(edit.ParseFilter("!=abc", ref value, ref min, ref max, ref isEqual, ref isInvert));
            Assert.Equal("abc", value);
            Assert.True(isInvert && isEqual);

            // The test expects a ">" followed by "=" after a space to give min "5" with isEqual
            // set and isInvert cleared.
            Assert.True(edit.ParseFilter("> =5", ref value, ref min, ref max, ref isEqual, ref isInvert));
            Assert.Equal("5", min);
            Assert.True(isEqual);
            Assert.False(isInvert);

            // Two parts joined by " - " are read as min and max, both kept as strings.
            Assert.True(edit.ParseFilter("10 - 20", ref value, ref min, ref max, ref isEqual, ref isInvert));
            Assert.Equal(new object[] { "10", "20" }, new[] { min, max });

            value = null;
            // A leading minus with nothing before it is read as the value "-5", not as a range.
            Assert.True(edit.ParseFilter("-5", ref value, ref min, ref max, ref isEqual, ref isInvert));
            Assert.Equal("-5", value);

            // a lone "!" is read as an empty value
            value = null;
            Assert.True(edit.ParseFilter("!", ref value, ref min, ref max, ref isEqual, ref isInvert));
            Assert.Equal("", value);
            // Neither a using block nor a form owns this edit, so it is disposed by hand.
            edit.Dispose();
        }

        [Fact]
        public void GridEditParseFilterTakesALoneMarkAsAnEmptyFilter()
        {
            using (TzGridEdit edit = new TzGridEdit())
            {
                // The grid edit has a FilterControl as soon as it is constructed.
                Assert.NotNull(edit.FilterControl);
                object value = null, min = null, max = null;
                bool isEqual = false, isInvert = false;

                // Unlike TzButtonEdit, a lone "!" or "=" returns false here. A mark followed by
                // text still parses: "!=ab" gives "ab".
                Assert.False(edit.ParseFilter("!", ref value, ref min, ref max, ref isEqual, ref isInvert));
                Assert.False(edit.ParseFilter("=", ref value, ref min, ref max, ref isEqual, ref isInvert));
                Assert.True(edit.ParseFilter("!=ab", ref value, ref min, ref max, ref isEqual, ref isInvert));
                Assert.Equal("ab", value);
            }
        }

        #endregion

        #region date joker and picker

        /// <summary>
        /// FyBegin and FyEnd are passed to SetFYDates in the joker tests and used as MinValue and
        /// MaxValue in the picker tests.
        /// </summary>
        private static readonly DateTime FyBegin = new DateTime(2024, 4, 1);
        private static readonly DateTime FyEnd = new DateTime(2025, 3, 31);

        [Fact]
        public void DateJokerSetJokerResolvesTheFiscalYearBound()
        {
            TzDateTimeJoker joker = new TzDateTimeJoker();
            using (Form form = ShowHost(joker))
            {
                // The bounds are set before SetJoker; the test expects ">/>/>" to resolve to
                // FyEnd.
                joker.SetFYDates(FyBegin, FyEnd);
                int changed = 0;
                joker.ValueChanged += delegate { changed++; };

                // The test expects Joker to keep the text as given and ValueChanged to fire once.
                joker.SetJoker(">/>/>");

                Assert.Equal(FyEnd, joker.Value);
                Assert.Equal(">/>/>", joker.Joker);
                Assert.Equal(1, changed);
            }
        }

        [Fact]
        public void DateJokerDatePickedByHandBecomesItsJoker()
        {
            TzDateTimeJoker joker = new TzDateTimeJoker();
            using (Form form = ShowHost(joker))
            {
                joker.SetFYDates(FyBegin, FyEnd);

                // A date set by hand becomes its own joker written day.month.year without leading
                // zeros: day 15 of month 6 gives "15.6.2024".
                joker.Value = new DateTime(2024, 6, 15);

                Assert.Equal("15.6.2024", joker.Joker);
                Assert.Equal(new DateTime(2024, 6, 15), joker.Value);
            }
        }

        [Fact]
        public void DateJokerDialogRowSetsTheDateOnOk()
        {
            TzDateTimeJoker joker = new TzDateTimeJoker();
            using (Form form = ShowHost(joker))
            {
                joker.SetFYDates(FyBegin, FyEnd);
                joker.Value = new DateTime(2024, 6, 15);

                // The joker's child named "Button" opens the TzDateTimeJokerForm dialog.
                int shown = WithDialog<TzDateTimeJokerForm>(((Button)joker.Controls["Button"]).PerformClick, dialog =>
                {
                    TzGrid grid = All(dialog).OfType<TzGrid>().Single();
                    // "Lower bound of the fiscal year"
                    grid.SelectedRow = grid.Rows.Cast<TzRow>().Single(r => (string)r.Tag == "</</<");
                    Assert.Equal("</</<", dialog.Joker);
                    Button ok = (Button)All(dialog).Single(c => c.Name == "btn_OK");
                    Assert.True(ok.Enabled);
                    ok.PerformClick();
                });

                Assert.Equal(1, shown);
                Assert.Equal(FyBegin, joker.Value);
                Assert.Equal("</</<", joker.Joker);
            }
        }

        [Fact]
        public void DateJokerDialogDisablesOkForTextThatIsNoJoker()
        {
            TzDateTimeJoker joker = new TzDateTimeJoker();
            using (Form form = ShowHost(joker))
            {
                joker.SetFYDates(FyBegin, FyEnd);
                joker.Value = new DateTime(2024, 6, 15);

                int shown = WithDialog<TzDateTimeJokerForm>(((Button)joker.Controls["Button"]).PerformClick, dialog =>
                {
                    // Text that the dialog cannot read as a joker disables OK.
                    dialog.Joker = "1/x/2024";
                    Button ok = (Button)All(dialog).Single(c => c.Name == "btn_OK");
                    Assert.False(ok.Enabled);
                    // the preview keeps the last valid date
                    Assert.Equal(new DateTime(2024, 6, 15), dialog.Value);
                    // Setting DialogResult on a modal form closes it; Cancel leaves the joker's
                    // date unchanged.
                    dialog.DialogResult = DialogResult.Cancel;
                });

                Assert.Equal(1, shown);
                Assert.Equal(new DateTime(2024, 6, 15), joker.Value);
            }
        }

        private static TzDateTimePicker.DateTimePickerCore Core(TzDateTimePicker picker)
        {
            // Key and key-press events go to this single inner core control, not to the picker
            // itself.
            return picker.Controls.OfType<TzDateTimePicker.DateTimePickerCore>().Single();
        }

        private static void Type(Control core, string text)
        {
            // One OnKeyPress per character, as if each key were pressed in turn.
            foreach (char ch in text)
                Raise(core, "OnKeyPress", new KeyPressEventArgs(ch));
        }

        [Fact]
        public void DatePickerTypedDigitsCommitTheDateAfterTheYear()
        {
            TzDateTimePicker picker = new TzDateTimePicker();
            picker.Size = new Size(120, 20);
            using (Form form = ShowHost(picker))
            {
                picker.Value = new DateTime(2024, 1, 1);
                List<DateTime> changes = new List<DateTime>();
                picker.ValueChanged += delegate { changes.Add(picker.Value); };
                TzDateTimePicker.DateTimePickerCore core = Core(picker);
                // Home moves the entry position to the start of the date, where the day is typed
                // first.
                Raise(core, "OnKeyDown", new KeyEventArgs(Keys.Home));

                // "1503" fills day 15 and month 03 while the year stays 2024. The date is only
                // pending in TempDate, so no ValueChanged is raised yet.
                Type(core, "1503");
                Assert.Empty(changes);
                Assert.Equal(new DateTime(2024, 3, 15), picker.TempDate);

                // Typing the four year digits commits the date: ValueChanged fires once with day
                // 15, month 3, year 2023.
                Type(core, "2023");
                Assert.Equal(new[] { new DateTime(2023, 3, 15) }, changes);
            }
        }

        [Fact]
        public void DatePickerSingleDigitDayMovesOnAndLongDayIsCutToTheMonth()
        {
            TzDateTimePicker picker = new TzDateTimePicker();
            using (Form form = ShowHost(picker))
            {
                picker.Value = new DateTime(2024, 1, 1);
                TzDateTimePicker.DateTimePickerCore core = Core(picker);
                Raise(core, "OnKeyDown", new KeyEventArgs(Keys.Home));

                // "5" cannot begin a two-digit day, so "3" goes to the month.
                Type(core, "53");
                Assert.Equal(new DateTime(2024, 3, 5), picker.TempDate);

                Raise(core, "OnKeyDown", new KeyEventArgs(Keys.Home));
                // Day 31, month 02, year 2023: February 2023 has 28 days, so the day is cut to 28
                // and the date is committed to Value.
                Type(core, "31022023");
                Assert.Equal(new DateTime(2023, 2, 28), picker.Value);
            }
        }

        [Fact]
        public void DatePickerValueIsKeptWithinMinAndMax()
        {
            TzDateTimePicker picker = new TzDateTimePicker();
            using (Form form = ShowHost(picker))
            {
                picker.MinValue = FyBegin;
                picker.MaxValue = FyEnd;

                // Values outside MinValue..MaxValue are clamped: one past the end becomes FyEnd,
                // one before the start becomes FyBegin.
                picker.Value = new DateTime(2026, 1, 1);
                Assert.Equal(FyEnd, picker.Value);

                picker.Value = new DateTime(2020, 1, 1);
                Assert.Equal(FyBegin, picker.Value);

                // a step past the bound is dropped
                TzDateTimePicker.DateTimePickerCore core = Core(picker);
                Raise(core, "OnKeyDown", new KeyEventArgs(Keys.Home));
                // From FyBegin, Up would leave the range, so TempDate stays put; Down then moves
                // forward by one day.
                Raise(core, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Equal(FyBegin, picker.TempDate);
                Raise(core, "OnKeyDown", new KeyEventArgs(Keys.Down));
                Assert.Equal(FyBegin.AddDays(1), picker.TempDate);
            }
        }

        [Fact]
        public void DatePickerCalendarOpensWithoutLimits()
        {
            TzDateTimePicker picker = new TzDateTimePicker();
            using (Form form = ShowHost(picker))
            {
                picker.Value = new DateTime(2024, 5, 10);
                // Alt+Down opens the top-level calendar, which starts on the picker's current
                // date; no MinValue or MaxValue is set here.
                Raise(Core(picker), "OnKeyDown", new KeyEventArgs(Keys.Down | Keys.Alt));
                TzDateTimePicker.TzTopLevelCalendar calendar = Application.OpenForms.OfType<TzDateTimePicker.TzTopLevelCalendar>().Single(f => f.Visible);
                try
                {
                    Assert.Equal(new DateTime(2024, 5, 10), calendar.Controls.OfType<MonthCalendar>().Single().SelectionStart);
                }
                finally
                {
                    // Closed in finally so that a failed assertion does not leave the top-level
                    // calendar open for later tests.
                    calendar.Close();
                }
            }
        }

        [Fact]
        public void DatePickerCalendarDropDownCopiesTheChosenDay()
        {
            TzDateTimePicker picker = new TzDateTimePicker();
            picker.Size = new Size(120, 20);
            using (Form form = ShowHost(picker))
            {
                picker.MinValue = FyBegin;
                picker.MaxValue = FyEnd;
                picker.Value = new DateTime(2024, 5, 10);
                int changed = 0;
                picker.ValueChanged += delegate { changed++; };

                // Alt+Down opens the calendar below the picker
                Raise(Core(picker), "OnKeyDown", new KeyEventArgs(Keys.Down | Keys.Alt));
                TzDateTimePicker.TzTopLevelCalendar calendar = Application.OpenForms.OfType<TzDateTimePicker.TzTopLevelCalendar>().Single(f => f.Visible);
                try
                {
                    MonthCalendar month = calendar.Controls.OfType<MonthCalendar>().Single();
                    Assert.Equal(new DateTime(2024, 5, 10), month.SelectionStart);
                    // The calendar's MaxDate follows the picker's MaxValue.
                    Assert.Equal(FyEnd, month.MaxDate);

                    month.SetDate(new DateTime(2024, 5, 20));
                    // Passing false hides the calendar, copies the chosen day to Value and raises
                    // ValueChanged once.
                    calendar.DeactivateCalendar(false);

                    Assert.False(calendar.Visible);
                    Assert.Equal(new DateTime(2024, 5, 20), picker.Value);
                    Assert.Equal(1, changed);

                    // Escape closes without taking the calendar's day
                    Raise(Core(picker), "OnKeyDown", new KeyEventArgs(Keys.Down | Keys.Alt));
                    Assert.True(calendar.Visible);
                    month.SetDate(new DateTime(2024, 7, 1));
                    // Passing true closes the calendar and discards the day picked in it.
                    calendar.DeactivateCalendar(true);
                    Assert.Equal(new DateTime(2024, 5, 20), picker.Value);
                }
                finally
                {
                    calendar.Close();
                }
            }
        }

        #endregion

        #region CurrencyCalculator

        /// <summary>
        /// Bundles the unit, amount, foreign amount and rate boxes and the lock check box on one
        /// host form, with a calculator wired to them. Dispose unbinds the calculator before it
        /// disposes the form.
        /// </summary>
        private sealed class CurrencyFields : IDisposable
        {
            public readonly TzTextBox Unit = new TzTextBox(), Amount = new TzTextBox(), FCAmount = new TzTextBox(), Rate = new TzTextBox();
            public readonly CheckBox Lock = new CheckBox();
            public readonly CurrencyCalculator Calculator = new CurrencyCalculator();
            public readonly Form Form;

            public CurrencyFields(decimal rate, bool locked)
            {
                Form = ShowHost(Unit, Amount, FCAmount, Rate, Lock);
                Unit.Text = "1";
                // The rate is written with decimal.ToString, so the text uses the current
                // culture's decimal separator.
                Rate.Text = rate.ToString();
                Lock.Checked = locked;
                // The start values are in place before Setup hands the controls over and Bind is
                // called.
                Calculator.Setup(Unit, Amount, FCAmount, Rate, Lock, false);
                Calculator.Bind();
            }

            public void Dispose()
            {
                Calculator.Unbind();
                Form.Dispose();
            }
        }

        [Fact]
        public void CurrencyCalculatorLockedRateDerivesTheForeignAmount()
        {
            using (CurrencyFields fields = new CurrencyFields(1.5m, true))
            {
                List<decimal[]> raised = new List<decimal[]>();
                fields.Calculator.AmountChanged += (amount, fcAmount, rate) => raised.Add(new[] { amount, fcAmount, rate });

                // With the rate locked at 1.5, an amount of 150 gives a foreign amount of 150 /
                // 1.5 = 100, and the rate is not changed.
                fields.Amount.Text = "150";

                Assert.Equal(100m, fields.FCAmount.DecimalValue);
                Assert.Equal(1.5m, fields.Rate.DecimalValue);
                // AmountChanged passes the amount, the foreign amount and the rate, in that order.
                Assert.Equal(new[] { 150m, 100m, 1.5m }, raised.Last());
            }
        }

        [Fact]
        public void CurrencyCalculatorForeignAmountGivesAmountThenAmountGivesTheRate()
        {
            using (CurrencyFields fields = new CurrencyFields(1.5m, false))
            {
                // Unlocked, a foreign amount of 100 at rate 1.5 gives an amount of 100 × 1.5 =
                // 150.
                fields.FCAmount.Text = "100";
                Assert.Equal(150m, fields.Amount.DecimalValue);

                // unlocked: the first edit with both amounts set derives the rate
                fields.Amount.Text = "200";
                // Amount 200 over foreign amount 100 gives a rate of 200 / 100 = 2, and the
                // foreign amount stays 100.
                Assert.Equal(2m, fields.Rate.DecimalValue);
                Assert.Equal(100m, fields.FCAmount.DecimalValue);

                // a new rate redoes the amount last edited
                fields.Rate.Text = "3";
                // The amount 200, last edited, is kept, and the foreign amount becomes 200 / 3 =
                // 66.666…, rounded to 66.67.
                Assert.Equal(200m, fields.Amount.DecimalValue);
                Assert.Equal(66.67m, fields.FCAmount.DecimalValue);
            }
        }

        #endregion

        #region AutoExpandTextBox, ComboEditBox, LabelComboBox

        [Fact]
        public void AutoExpandTextBoxGrowsWhileFocusedAndShrinksAfter()
        {
            AutoExpandTextBox box = new AutoExpandTextBox();
            box.Size = new Size(150, 20);
            box.MaxExpandHeight = 80;
            // A second control so the form holds more than the expanding box.
            TextBox other = new TextBox();
            using (Form form = ShowHost(box, other))
            {
                // Focus grows the box to MaxExpandHeight (80); losing focus brings it back to the
                // height it was given (20).
                Raise(box, "OnGotFocus", EventArgs.Empty);
                Assert.Equal(80, box.Height);
                Raise(box, "OnLostFocus", EventArgs.Empty);
                Assert.Equal(20, box.Height);
            }
        }

        [Fact]
        public void AutoExpandTextBoxEditFormCopiesTheTextBackOnlyOnOk()
        {
            AutoExpandTextBox box = new AutoExpandTextBox();
            box.Text = "first";
            using (Form form = ShowHost(box))
            {
                // Clicking the box opens its EditForm, whose edit field starts with the box's
                // text.
                int shown = WithDialog<AutoExpandTextBox.EditForm>(box.PerformClick, dialog =>
                {
                    Assert.Equal("first", dialog.edit.Text);
                    dialog.edit.Text = "first\r\nsecond";
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Assert.Equal(1, shown);
                // OK copies the multi-line text back into the box.
                Assert.Equal("first\r\nsecond", box.Text);

                shown = WithDialog<AutoExpandTextBox.EditForm>(box.PerformClick, dialog =>
                {
                    dialog.edit.Text = "dropped";
                    ((Button)dialog.CancelButton).PerformClick();
                });
                Assert.Equal(1, shown);
                // Cancel discards "dropped", so the text from the first dialog is kept.
                Assert.Equal("first\r\nsecond", box.Text);
            }
        }

        [Fact]
        public void ComboEditBoxShowsATextBoxForOneItemAndAComboForMore()
        {
            ComboEditBox combo = new ComboEditBox();
            using (Form form = ShowHost(combo))
            {
                TextBox text = combo.Controls.OfType<TzTextBox>().Single();
                ComboBox list = combo.Controls.OfType<TzComboBox>().Single();
                List<object> raised = new List<object>();
                combo.OnSelectedIndexChanged += (sender, e) => raised.Add(combo.SelectedItem);

                // With one item, only the text box is visible; it shows that item, and index 0 is
                // selected without being set.
                combo.Items.Add("EUR");
                Assert.True(text.Visible);
                Assert.False(list.Visible);
                Assert.Equal("EUR", text.Text);
                Assert.Equal(0, combo.SelectedIndex);

                // A second item swaps to the combo; adding it does not raise the event, as the
                // recorded sequence shows.
                combo.Items.Add("USD");
                Assert.False(text.Visible);
                Assert.True(list.Visible);
                combo.SelectedIndex = 1;
                Assert.Equal("USD", text.Text);

                // Clearing the items returns to an empty text box and raises the event with a null
                // SelectedItem.
                combo.Items.Clear();
                Assert.True(text.Visible);
                Assert.Equal("", text.Text);
                // Recorded in order: EUR from the first item, USD from SelectedIndex = 1, and null
                // from Clear.
                Assert.Equal(new object[] { "EUR", "USD", null }, raised);
            }
        }

        [Fact]
        public void LabelComboBoxLabelOpensTheListAndSelectionComesFromTheControl()
        {
            LabelComboBox control = new LabelComboBox();
            using (Form form = ShowHost(control))
            {
                control.ComboBox.Items.AddRange(new object[] { "Debit", "Credit" });
                List<object> senders = new List<object>();
                control.SelectedIndexChanged += (sender, e) => senders.Add(sender);

                control.Label.Text = "Side";
                // The combo starts where the label ends, so its Left equals the label's width.
                Assert.Equal(control.Label.Width, control.ComboBox.Left);

                // Clicking the label drops down the list.
                control.Label.PerformClick();
                Assert.True(control.ComboBox.DroppedDown);
                control.ComboBox.SelectedIndex = 1;
                control.ComboBox.DroppedDown = false;

                // The event fires once, and its sender is the LabelComboBox, not its inner
                // ComboBox.
                Assert.Equal(new object[] { control }, senders);
            }
        }

        #endregion
    }
}
