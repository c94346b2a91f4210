/*
 * Tests cover the bar manager with its menu, tool and status bars, drop-down and cascading context
 * menus, keyboard handling of menus, the navigation shell with its splitter, designer type
 * converters and a few standalone controls. ShowForm shows a form at the screen origin and pumps
 * messages, so controls have handles and layout before any bounds are read. Mouse input goes
 * through EditorTests.Raise or the items' public OnMouseDown, and keys go through
 * Application.FilterMessage. Each test that shows a form closes and disposes it in a finally
 * block.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelriDor;
using Xunit;

namespace Suite.Tests
{
    public class ToolbarShellTests
    {
        private static MouseEventArgs Left(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        /// <summary>
        /// A manual start position at (0, 0) makes screen and form coordinates predictable, and
        /// DoEvents lets the form finish showing before the test measures anything.
        /// </summary>
        private static Form ShowForm(int width, int height)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.Size = new Size(width, height);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // A bar manager on form with its menu bar in the top container.
        private static UIBarManager MenuBarManager(Form form)
        {
            // The manager is parented to the form first; AddMenu then places the menu bar in the
            // top container, which a test asserts.
            UIBarManager manager = new UIBarManager();
            manager.Parent = form;
            manager.TopContainer = new UIBarContainer(UIBarPosition.Top);
            manager.AddMenu();
            return manager;
        }

        [Fact]
        public void BarManagerDocksBarsAndToolButtonClickRaisesClick()
        {
            Form form = ShowForm(640, 480);
            try
            {
                UIBarManager manager = new UIBarManager();
                manager.Parent = form;
                manager.TopContainer = new UIBarContainer(UIBarPosition.Top);
                manager.BottomContainer = new UIBarContainer(UIBarPosition.Bottom);

                manager.AddMenu();
                manager.Menu.Items.Add(new UIMenuButton("&File"));

                UIToolBar toolBar = new UIToolBar("Standard", UIBarPosition.Top);
                UIToolButton save = new UIToolButton("Save");
                // Items are Open, a separator, then Save, so Items[1] is the separator that Save
                // must follow.
                toolBar.Items.Add(new UIToolButton("Open"));
                toolBar.AddSeparator();
                toolBar.Items.Add(save);
                manager.AddBar(toolBar);

                UIStatusBar statusBar = new UIStatusBar();
                manager.BottomContainer.Items.Add(statusBar);
                statusBar.Items.Add(new UIStatusBarItem());
                Application.DoEvents();

                Assert.Same(manager.TopContainer, manager.Menu.Parent);
                Assert.Same(manager.TopContainer, toolBar.Parent);
                // The full-width menu keeps line 0; the tool bar added after it opens line 1.
                Assert.True(manager.Menu.DockLine == 0 && toolBar.DockLine == 1 && toolBar.Top >= manager.Menu.Bottom);
                Assert.Same(manager.BottomContainer, statusBar.Parent);
                Assert.Same(statusBar, manager.StatusBar);
                // The items are laid out one after the other along the bar.
                Assert.True(save.Bounds.Left >= toolBar.Items[1].Bounds.Right);
                // The status bar is stretched to the full width of the bottom container.
                Assert.True(save.Width > 0 && statusBar.Width == manager.BottomContainer.Width);

                int clicks = 0;
                UIButtonBase clickedItem = null;
                save.Click += delegate { clicks++; };
                toolBar.OnItemClick += delegate(object s, UIBarItemEventsArgs e) { clickedItem = e.Item; };
                Point center = new Point(save.Bounds.X + save.Width / 2, save.Bounds.Y + save.Height / 2);
                // Moving the mouse to Save's centre makes it the item under the pointer, so the
                // bar's OnClick raises Save's Click and the bar's OnItemClick with Save, and Save
                // keeps the Selected state.
                EditorTests.Raise(toolBar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, center.X, center.Y, 0));
                EditorTests.Raise(toolBar, "OnClick", EventArgs.Empty);

                Assert.Equal(1, clicks);
                Assert.Same(save, clickedItem);
                Assert.NotEqual(0, (int)(save.State & DrawItemState.Selected));
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void ContextMenuOpensCascadesAndClosesOnItemClick()
        {
            Form form = ShowForm(400, 300);
            try
            {
                UIBarManager manager = MenuBarManager(form);
                UIMenuButton file = new UIMenuButton("&File");
                manager.Menu.Items.Add(file);
                int opened = 0;
                file.Items.Add("Open", delegate { opened++; });
                UIMenuItem recent = file.Items.Add("Recent");
                recent.Items.Add("a.txt");
                Application.DoEvents();

                // A mouse down inside the File button opens its drop-down; recent.Parent is that
                // drop-down menu.
                file.OnMouseDown(Left(file.Bounds.X + 2, file.Bounds.Y + 2));
                Application.DoEvents();
                UIContextMenu menu = recent.Parent;
                Assert.True(file.IsPopup);
                Assert.True(menu.Height > recent.Height && menu.Width >= recent.Width);
                // Items stack downwards, allowing one pixel of overlap between neighbours.
                Assert.True(recent.Bounds.Top >= file.Items[0].Bounds.Bottom - 1);

                // ShowInnerMenu opens Recent's cascade as the drop-down's OpenChildMenu.
                recent.ShowInnerMenu();
                Application.DoEvents();
                Assert.NotNull(menu.OpenChildMenu);
                Assert.True(menu.OpenChildMenu.Visible);
                UIContextMenu child = menu.OpenChildMenu;

                // Clicking Open runs its handler and closes the whole chain: the File popup and
                // the cascade.
                file.Items[0].OnClick(EventArgs.Empty);
                Application.DoEvents();
                Assert.Equal(1, opened);
                Assert.False(file.IsPopup);
                Assert.False(child.Visible);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        // A key pressed in the form, as the message loop hands it to the message filters
        // (0x100 WM_KEYDOWN, 0x104 WM_SYSKEYDOWN: with Alt).
        private static bool Key(Form form, int msg, Keys key)
        {
            // The key code goes in wParam with lParam zero; FilterMessage returns true when a
            // registered message filter consumes the message.
            Message m = Message.Create(form.Handle, msg, (IntPtr)key, IntPtr.Zero);
            return Application.FilterMessage(ref m);
        }

        [Fact]
        public void MenuKeysOpenAndCloseMenusAndClickItems()
        {
            Form form = ShowForm(400, 300);
            try
            {
                UIBarManager manager = MenuBarManager(form);
                UIMenuButton file = new UIMenuButton("&File");
                manager.Menu.Items.Add(file);
                int opened = 0, saved = 0;
                file.Items.Add("&Open", delegate { opened++; });
                file.Items.Add("Save", delegate { saved++; }).Shortcut = Shortcut.F5;
                TextBox field = new TextBox();
                form.Controls.Add(field);
                field.Focus();
                Application.DoEvents();

                // Alt+F opens File through its & mnemonic. Escape closes it and gives focus back
                // to the text box that had it.
                Assert.True(Key(form, 0x104, Keys.F));
                Assert.True(file.IsPopup);
                Assert.True(Key(form, 0x100, Keys.Escape));
                Assert.False(file.IsPopup);
                Assert.True(field.Focused);

                Key(form, 0x104, Keys.F);
                // With File open, O picks the item whose mnemonic is &O, clicks it and closes the
                // menu.
                Assert.True(Key(form, 0x100, Keys.O));
                Assert.Equal(1, opened);
                Assert.False(file.IsPopup);

                // A shortcut such as F5 fires its item while no menu is open.
                Assert.True(Key(form, 0x100, Keys.F5));
                Assert.Equal(1, saved);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void ShellSwitchesPaneOnButtonClickAndSplitterMovesBoundary()
        {
            Form form = ShowForm(800, 600);
            try
            {
                UI ui = new UI();
                form.Controls.Add(ui);
                // Each navigation button owns pane items; ui.Items holds the items of the selected
                // button only.
                UINavigationBarButton sales = new UINavigationBarButton("Sales", null, null, null);
                UINavigationBarButton stock = new UINavigationBarButton("Stock", null, null, null);
                UIPaneItem invoices = ui.NewItem();
                invoices.Caption = "Invoices";
                UIPaneItem articles = ui.NewItem();
                articles.Caption = "Articles";
                sales.Items.Add(invoices);
                stock.Items.Add(articles);
                ui.AddButton(sales);
                ui.AddButton(stock);
                ui.SelectedButton = sales;
                Application.DoEvents();
                Assert.Contains(invoices, ui.Items.Cast<UIPaneItem>());

                UINavigationBar bar = ui.NavigationPane.NavigationBar;
                Rectangle r = stock.Rect;
                // stock.Rect is relative to the navigation bar, so the bar's position is added to
                // hit the button's centre within the navigation pane.
                EditorTests.Raise(ui.NavigationPane, "OnMouseDown", Left(bar.Left + r.X + r.Width / 2, bar.Top + r.Y + r.Height / 2));
                Application.DoEvents();
                Assert.Same(stock, ui.SelectedButton);
                Assert.Equal("Stock", ui.NavigationCaption);
                Assert.Contains(articles, ui.Items.Cast<UIPaneItem>());
                Assert.DoesNotContain(invoices, ui.Items.Cast<UIPaneItem>());

                Control panel = ui.ToolStripContainer.ContentPanel;
                UISplitter splitter = panel.Controls.OfType<UISplitter>().Single();
                Control data = panel.Controls.OfType<UIPaneData>().Single();
                int navWidth = ui.NavigationPane.Width;
                // Dragging the splitter from x = 1 to x = 51 widens the navigation pane by about
                // 50 pixels, with one pixel of slack either way, and the data pane then starts
                // right after the splitter.
                EditorTests.Raise(splitter, "OnMouseDown", Left(1, 10));
                EditorTests.Raise(splitter, "OnMouseUp", Left(51, 10));
                Assert.InRange(ui.NavigationPane.Width, navWidth + 49, navWidth + 51);
                Assert.Equal(ui.NavigationPane.Right + splitter.Width, data.Left);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void DesignerConvertersDescribeConstructorsThatExist()
        {
            using (ReadingSubItem sub = new ReadingSubItem("paid", "Paid"))
            {
                // The converter describes a constructor that takes the name and caption; invoking
                // it rebuilds an equal item.
                InstanceDescriptor subDescriptor = (InstanceDescriptor)TypeDescriptor.GetConverter(sub).ConvertTo(sub, typeof(InstanceDescriptor));
                using (ReadingSubItem copy = (ReadingSubItem)subDescriptor.Invoke())
                {
                    Assert.Equal("paid", copy.Name);
                    Assert.Equal("Paid", copy.Caption);
                }
            }

            UIBarContainer container = new UIBarContainer(UIBarPosition.Top);
            // The bar collection is described by a constructor whose single argument is its
            // container.
            InstanceDescriptor barsDescriptor = (InstanceDescriptor)new UIBarCollectionConverter().ConvertTo(container.Items, typeof(InstanceDescriptor));
            Assert.IsType<UIBarCollection>(barsDescriptor.Invoke());
            Assert.Same(container, barsDescriptor.Arguments.Cast<object>().Single());
        }

        /// <summary>
        /// Available follows Visible for a combo box standing alone outside any tool strip.
        /// </summary>
        [Fact]
        public void StripComboBoxWithoutAnAccessAreaCanBeHidden()
        {
            using (TzToolStripComboBox combo = new TzToolStripComboBox())
            {
                combo.Visible = false;
                Assert.False(combo.Available);
                combo.Visible = true;
                Assert.True(combo.Available);
            }
        }

        [Fact]
        public void BarManagerTakesOnlyOneMenuBar()
        {
            Form form = ShowForm(400, 300);
            try
            {
                UIBarManager manager = MenuBarManager(form);
                UIMenuBar first = manager.Menu;

                // A second menu bar is refused with an ArgumentException, and the first one stays
                // the manager's menu.
                Assert.Throws<ArgumentException>(() => manager.TopContainer.Items.Add(new UIMenuBar()));
                Assert.Same(first, manager.Menu);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void RadioMenuItemsOfOneGroupUncheckEachOther()
        {
            UIContextMenu menu = new UIContextMenu("View");
            UIMenuItem list = menu.Items.Add("List");
            UIMenuItem details = menu.Items.Add("Details");
            UIMenuItem other = menu.Items.Add("Other");
            // List and Details share the default group, while Other is moved into group 1, so
            // checking Details unchecks only List.
            list.RadioCheck = details.RadioCheck = other.RadioCheck = true;
            other.GroupIndex = 1;
            list.Checked = true;
            other.Checked = true;

            details.Checked = true;

            Assert.False(list.Checked);
            Assert.True(details.Checked);
            Assert.True(other.Checked);
            menu.Dispose();
        }

        [Fact]
        public void ShellRejectsNavigationWidthOutsidePercentRange()
        {
            UI ui = new UI();
            ui.NavigationPaneWidthPercent = 30;
            // Assert.Throws requires exactly Exception; the rejected 150 leaves the earlier 30 in
            // place.
            Assert.Throws<Exception>(() => ui.NavigationPaneWidthPercent = 150);
            Assert.Equal(30f, ui.NavigationPaneWidthPercent);
            ui.Dispose();
        }
    }
}
