using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using ZenveRa;

namespace IxtaVikExample
{
    /// <summary>
    /// The one example of 003: a TzForm with the application shell UI, a menu and a tool bar
    /// from UIBarManager, a TzGrid with a lookup and a date column, and a TzDateTimeJoker.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Must run before any control is created, or those controls keep the classic style.
            Application.EnableVisualStyles();

            TzForm form = new TzForm();
            form.Text = "IxtaVik example";
            // Without Manual the default start position would replace Location.
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.Size = new Size(1000, 700);

            // The shell: two navigation buttons, each with one pane item.
            UI ui = new UI();
            ui.Dock = DockStyle.Fill;
            ui.AddButton(NavigationButton(ui, "Sales", "Invoices"));
            ui.AddButton(NavigationButton(ui, "Stock", "Articles"));
            // Index 0 is Sales, the first button added.
            ui.SelectButton(0);
            form.Controls.Add(ui);

            // Menu and tool bar, docked on top of the form, each on its own line.
            UIBarManager bars = new UIBarManager();
            bars.Parent = form;
            bars.TopContainer = new UIBarContainer(UIBarPosition.Top);
            bars.AddMenu();
            UIMenuButton file = new UIMenuButton("&File");
            bars.Menu.Items.Add(file);
            // The menu item and the Reports button open the same dialog, modal to the form.
            file.Items.Add("&Report management...", delegate { OpenReportManagement(form); });
            file.Items.Add("E&xit", delegate { form.Close(); });
            UIToolBar toolBar = new UIToolBar("Standard", UIBarPosition.Top);
            UIToolButton reports = new UIToolButton("Reports");
            reports.Click += delegate { OpenReportManagement(form); };
            toolBar.Items.Add(reports);
            toolBar.AddSeparator();
            toolBar.Items.Add(new UIToolButton("Print"));
            bars.AddBar(toolBar);
            // WinForms docks controls from the back of the z-order forward, so the filled shell,
            // brought to the front, takes only the space that edge-docked controls leave.
            ui.BringToFront();

            // The data pane: a period joker above the grid.
            TzDateTimeJoker joker = new TzDateTimeJoker();
            // The fiscal year is today's calendar year, 1 January to 31 December.
            joker.SetFYDates(new DateTime(DateTime.Today.Year, 1, 1), new DateTime(DateTime.Today.Year, 12, 31));
            joker.Location = new Point(4, 4);
            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 28;
            top.Controls.Add(joker);

            TzGrid grid = MakeGrid();
            grid.Dock = DockStyle.Fill;
            ui.DataControlAdd(grid);
            ui.DataControlAdd(top);
            ui.DataCaption = "Invoices";

            Application.Run(form);
        }

        private static UINavigationBarButton NavigationButton(UI ui, string text, string itemCaption)
        {
            UINavigationBarButton button = new UINavigationBarButton(text, null, null, null);
            UIPaneItem item = ui.NewItem();
            item.Caption = itemCaption;
            button.Items.Add(item);
            return button;
        }

        private static TzGrid MakeGrid()
        {
            TzGrid grid = new TzGrid();
            grid.Name = "exampleGrid";

            // The customer column looks its value up in a list (TzButtonEdit); the cell holds the
            // Tag of the chosen item.
            TzButtonEdit customers = new TzButtonEdit();
            TzColumn customerName = new TzColumn("name", "Customer");
            customers.Columns.Add(customerName);
            // Index 0 is customerName, the only column.
            customers.DefaultColumnIndex = 0;
            customers.AddSearchColumn(customerName);
            foreach (string name in new[] { "Alder AG", "Birch GmbH", "Cedar SA" })
            {
                TzRow item = customers.NewItem();
                item["name"].Value = name;
                // The Tag is the name itself, so choosing Birch GmbH puts the same string in the
                // cell as the rows below hold.
                item.Tag = name;
                customers.Items.Add(item);
            }

            TzColumn number = new TzColumn("number", "Number");
            TzColumn customer = new TzColumn("customer", "Customer");
            customer.Width = 140;
            customer.EditControl = customers;
            TzColumn date = new TzColumn("date", "Date");
            date.Width = 90;
            date.EditControl = new TzGridDatePicker();
            TzColumn amount = new TzColumn("amount", "Amount");
            amount.TextAlign = HorizontalAlignment.Right;
            grid.Columns.Add(number);
            grid.Columns.Add(customer);
            grid.Columns.Add(date);
            grid.Columns.Add(amount);

            // Values follow the column order number, customer, date, amount; amounts are decimal.
            object[][] rows =
            {
                new object[] { 1001, "Alder AG", new DateTime(2024, 1, 15), 1250.00m },
                new object[] { 1002, "Birch GmbH", new DateTime(2024, 2, 3), 480.50m },
                new object[] { 1003, "Cedar SA", new DateTime(2024, 2, 28), 3100.00m },
                new object[] { 1004, "Alder AG", new DateTime(2024, 3, 9), 72.80m },
            };
            foreach (object[] values in rows)
            {
                TzRow row = grid.NewRow();
                // These keys are the names the columns were created with above.
                row["number"].Value = values[0];
                row["customer"].Value = values[1];
                row["date"].Value = values[2];
                row["amount"].Value = values[3];
                grid.Rows.Add(row);
            }
            return grid;
        }

        /// <summary>
        /// Opens the report wizard on one report set holding one report.
        /// </summary>
        private static void OpenReportManagement(IWin32Window owner)
        {
            DataSet ds = new DataSet();
            DataTable sets = ds.Tables.Add("RepLanguage");
            sets.Columns.Add("repLanguageID", typeof(int));
            sets.Columns.Add("code", typeof(string));
            sets.Columns.Add("name", typeof(string));
            sets.Columns.Add("isSystem", typeof(bool));
            sets.Columns.Add("reportTreeConfig", typeof(string));
            sets.Columns.Add("version", typeof(string));
            sets.Rows.Add(1, "en", "English", false, "", "1.0");
            DataTable reports = ds.Tables.Add("Report");
            reports.Columns.Add("reportID", typeof(int));
            reports.Columns.Add("reportType", typeof(int));
            reports.Columns.Add("name", typeof(string));
            reports.Columns.Add("isWithoutFrames", typeof(bool));
            reports.Columns.Add("reportBody", typeof(string));
            // repLanguageFID 1 refers to the RepLanguage row with repLanguageID 1, the only set.
            reports.Columns.Add("repLanguageFID", typeof(int));
            reports.Rows.Add(10, (int)TzReportType.GL_TRANSACTION_LIST, "Journal", true, "<journal/>", 1);

            // A form shown with ShowDialog is not disposed when it closes, so using disposes it.
            using (TzFormReportManagement dialog = new TzFormReportManagement())
            {
                dialog.LoadData(1, ds, TzReportGroup.GL, false, new List<TzReportGroup>());
                dialog.ShowDialog(owner);
            }
        }
    }
}
