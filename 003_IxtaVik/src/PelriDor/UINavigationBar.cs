/*
 * Lays out and paints a navigation panel inside a UINavigationPane without being a control itself:
 * large buttons stacked under a splitter strip, small buttons packed right to left in a bottom
 * toolbar, and a special button at the far right whose menu lists buttons that did not fit. It
 * takes over the parent's mouse and drag events, hooked in InitControl and unhooked in
 * DoneControl, and turns parent coordinates into its own by subtracting Left and Top. Dragging the
 * splitter moves buttons between the Large and Small states, ResizeItems assigns positions, and
 * Draw paints everything into an off-screen bitmap and copies it onto the parent's graphics.
 * Selecting a button passes its Action and Text to the parent, and BeginUpdate/EndUpdate hold off
 * layout and repaint while several changes are made.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using IxtaVik;

namespace PelriDor
{
    public class UINavigationBar : IDisposable
    {
        private UINavigationPane m_Parent;
        private UINavigationBarButtonCollection m_Buttons;
        /// <summary>
        /// Drawn in the toolbar's rightmost slot; it is not part of m_Buttons.
        /// </summary>
        private UINavigationBarButton m_SpecButton;
        /// <summary>
        /// -1 means no button is selected.
        /// </summary>
        private int m_SelectedIndex = -1;
        /// <summary>
        /// -1 means nothing is hovered, 0 to CountButtons-1 is a button, and CountButtons itself
        /// stands for the special button; with 5 buttons, index 5 is the special button.
        /// </summary>
        private int m_FocusedIndex = -1;
        /// <summary>
        /// These three rectangles are only set in Draw and are used by the mouse handlers for hit
        /// testing, so before the first Draw they are empty and hit nothing.
        /// </summary>
        private Rectangle m_Rect;
        private Rectangle m_SplitterRect;
        private Rectangle m_ToolbarRect;
        /// <summary>
        /// Splitter drag state; the two Y values are screen coordinates taken from Cursor.Position.
        /// </summary>
        private bool m_SplitterActive = false;
        private int m_NewCoordY;
        private int m_OldCoordY;
        private int m_Left;
        private int m_Top;
        private int m_Width;
        private int m_Height;
        private int m_HeightSmallButton = 32;
        private int m_WidthSmallButton = 22;
        private Bitmap m_SpecBitmap = null;
        private TzContextMenuStrip m_SpecMenu = null;
        private string m_Name = null;
        /// <summary>
        /// While locked, UpdateControl, EndUpdate and AllowUpdate skip layout and repaint.
        /// </summary>
        private TzEventLocker m_LockUpdate = new TzEventLocker();

        #region Constructor, deconstructor

        public UINavigationBar(UINavigationPane parent)
        {
            m_Parent = parent;
            InitControl();
        }

        ~UINavigationBar()
        {
            Dispose(false);
        }

        #endregion

        #region Properties

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int Left
        {
            get { return m_Left; }
            set { m_Left = value; }
        }
        public int Top
        {
            get { return m_Top; }
            set { m_Top = value; }
        }
        public int Right
        {
            get { return m_Left + m_Width; }
        }
        public int Bottom
        {
            get { return m_Top + m_Height; }
        }
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        public Point Location
        {
            get { return new Point(m_Left, m_Top); }
            set
            {
                m_Left = value.X;
                m_Top = value.Y;
            }
        }
        public Size Size
        {
            get { return new Size(m_Width, m_Height); }
            set
            {
                m_Width = value.Width;
                m_Height = value.Height;
            }
        }
        public Rectangle Bounds
        {
            get { return new Rectangle(this.Location, this.Size); }
        }
        public int CountButtons
        {
            get { return m_Buttons.Count; }
        }
        /// <summary>
        /// Scans from the end, so the lowest visible Large button is the one demoted when the
        /// splitter is dragged down.
        /// </summary>
        private UINavigationBarButton LastVisibleButton
        {
            get
            {
                for (int i = m_Buttons.Count - 1; i >= 0; i--)
                {
                    UINavigationBarButton button = m_Buttons[i];
                    if (button.Visible && button.State == UINavigationBarButtonState.Large)
                        return button;
                }
                return null;
            }
        }
        /// <summary>
        /// Scans from the start, so the first visible Small button is the one promoted when the
        /// splitter is dragged up.
        /// </summary>
        private UINavigationBarButton LastInvisibleButton
        {
            get
            {
                for (int i = 0; i < m_Buttons.Count; i++)
                {
                    UINavigationBarButton button = m_Buttons[i];
                    if (button.Visible && button.State == UINavigationBarButtonState.Small)
                        return button;
                }
                return null;
            }
        }
        public UINavigationBarButtonCollection Buttons
        {
            get { return m_Buttons; }
        }
        /// <summary>
        /// Includes buttons that ResizeItems hid for lack of room; only Visible is checked.
        /// </summary>
        public List<UINavigationBarButton> ActiveButtons
        {
            get
            {
                List<UINavigationBarButton> ActiveButtons = new List<UINavigationBarButton>();
                foreach (UINavigationBarButton button in m_Buttons)
                {
                    if (button.Visible)
                        ActiveButtons.Add(button);
                }
                return ActiveButtons;
            }
        }
        /// <summary>
        /// Counts only buttons that are actually stacked, leaving out those hidden for lack of
        /// room; CalculateHeight depends on this count.
        /// </summary>
        public List<UINavigationBarButton> LargeButtons
        {
            get
            {
                List<UINavigationBarButton> LargeButtons = new List<UINavigationBarButton>();
                foreach (UINavigationBarButton button in m_Buttons)
                {
                    if (button.State == UINavigationBarButtonState.Large &&
                        (button.Visible && !button.Hidden))
                        LargeButtons.Add(button);
                }
                return LargeButtons;
            }
        }
        /// <summary>
        /// A changed index clears the old button's selection and focus, marks the new one and
        /// copies its Action and Text to the parent; setting -1 gives the parent a fresh empty
        /// action but keeps its caption. Setting -1 when already -1 still resets the action and
        /// refreshes the parent.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (m_SelectedIndex != value)
                {
                    int lastIndex = m_SelectedIndex;
                    m_SelectedIndex = value;

                    if (lastIndex != -1)
                    {
                        if (CountButtons > 0)
                        {
                            m_Buttons[lastIndex].Selected = false;
                            m_Buttons[lastIndex].Focused = false;
                        }
                    }

                    if (value != -1)
                    {
                        m_Buttons[value].Selected = true;
                        m_Parent.Action = m_Buttons[value].Action;
                        m_Parent.Caption = m_Buttons[value].Text;
                    }
                    else
                    {
                        m_Parent.Action = new UINavigationActionBase();
                    }
                }
                else
                {
                    if (value == -1)
                    {
                        this.Parent.Action = new UINavigationActionBase();
                        this.Parent.UpdateControl();
                    }
                }
            }
        }
        public UINavigationBarButton SelectedButton
        {
            get
            {
                return (SelectedIndex >= 0) ? Buttons[SelectedIndex] : null;
            }
            set
            {
                // Goes through SelectedIndex, so the parent gets the button's Action and caption
                // as well.
                SelectedIndex = Buttons.IndexOf(value);
            }
        }
        /// <summary>
        /// When the index changes, the old target loses focus, tooltip and hand cursor, and the new
        /// target gets them; an index outside 0..CountButtons only clears.
        /// </summary>
        public int FocusedIndex
        {
            get { return m_FocusedIndex; }
            set
            {
                if (m_FocusedIndex != value)
                {
                    int lastIndex = m_FocusedIndex;
                    m_FocusedIndex = value;

                    if (lastIndex >= 0 && lastIndex < CountButtons)
                    {
                        m_Parent.DelTooltip();
                        m_Buttons[lastIndex].Focused = false;
                        m_Parent.Cursor = Cursors.Default;
                    }
                    else
                    {
                        if (lastIndex == CountButtons)
                        {
                            m_Parent.DelTooltip();
                            m_SpecButton.Focused = false;
                            m_Parent.Cursor = Cursors.Default;
                        }
                    }

                    if (value >= 0 && value < CountButtons)
                    {
                        m_Parent.SetTooltip(m_Buttons[value].Tooltip);
                        m_Buttons[value].Focused = true;
                        m_Parent.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        if (value == CountButtons)
                        {
                            m_Parent.SetTooltip(m_SpecButton.Tooltip);
                            m_SpecButton.Focused = true;
                            m_Parent.Cursor = Cursors.Hand;
                        }
                    }
                }
            }
        }
        public UINavigationPane Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }
        /// <summary>
        /// False while updates are locked or while the bar has no area, so Invalidate does nothing
        /// then.
        /// </summary>
        public bool AllowUpdate
        {
            get
            {
                if (m_LockUpdate.Unlocked && Height > 0 && Width > 0)
                    return true;
                return false;
            }
        }
        public ToolTip Tooltip
        {
            get { return this.Parent.Tooltip; }
        }

        #endregion

        #region Init, done

        /// <summary>
        /// Builds the button collection, the overflow menu and the special button with a 16x16
        /// glyph drawn line by line, then subscribes to schema changes and to the parent's input
        /// events.
        /// </summary>
        private void InitControl()
        {
            this.Name = "UINavigationBar";
            m_Buttons = new UINavigationBarButtonCollection();
            m_Buttons.Parent = this;

            m_SpecMenu = new TzContextMenuStrip();
            m_SpecMenu.Name = "SpecMenu";

            m_SpecButton = new UINavigationBarButton();
            m_SpecButton.Name = "SpecButton";
            m_SpecButton.Parent = this;
            m_SpecBitmap = new Bitmap(16, 16);
            Graphics graphBitmap = Graphics.FromImage(m_SpecBitmap);
            Pen penWhite = new Pen(new SolidBrush(Color.FromArgb(164, 191, 226)));
            Pen penBlack = new Pen(new SolidBrush(Color.FromArgb(10, 19, 29)));
            Pen penGray = new Pen(new SolidBrush(Color.FromArgb(65, 76, 90)));
            graphBitmap.DrawLine(penWhite, new Point(4, 3), new Point(6, 5));
            graphBitmap.DrawLine(penWhite, new Point(4, 7), new Point(6, 5));
            graphBitmap.DrawLine(penBlack, new Point(5, 3), new Point(7, 5));
            graphBitmap.DrawLine(penBlack, new Point(5, 7), new Point(7, 5));
            graphBitmap.DrawLine(penGray, new Point(6, 3), new Point(8, 5));
            graphBitmap.DrawLine(penGray, new Point(6, 7), new Point(8, 5));
            graphBitmap.DrawLine(penWhite, new Point(7, 3), new Point(9, 5));
            graphBitmap.DrawLine(penWhite, new Point(7, 7), new Point(9, 5));
            graphBitmap.DrawLine(penBlack, new Point(8, 3), new Point(10, 5));
            graphBitmap.DrawLine(penBlack, new Point(8, 7), new Point(10, 5));
            graphBitmap.DrawLine(penGray, new Point(9, 3), new Point(11, 5));
            graphBitmap.DrawLine(penGray, new Point(9, 7), new Point(11, 5));
            graphBitmap.DrawLine(penWhite, new Point(10, 3), new Point(12, 5));
            graphBitmap.DrawLine(penWhite, new Point(10, 7), new Point(12, 5));
            graphBitmap.DrawLine(penWhite, new Point(5, 11), new Point(8, 14));
            graphBitmap.DrawLine(penWhite, new Point(11, 11), new Point(8, 14));
            graphBitmap.DrawLine(penBlack, new Point(6, 11), new Point(10, 11));
            graphBitmap.DrawLine(penBlack, new Point(7, 12), new Point(9, 12));
            graphBitmap.DrawLine(penBlack, new Point(8, 11), new Point(8, 13));
            penWhite.Dispose();
            penBlack.Dispose();
            penGray.Dispose();
            graphBitmap.Dispose();
            m_SpecButton.ImageSmall = m_SpecBitmap;

            // SchemaChanged is a static event, so this instance stays subscribed until DoneControl
            // removes the handler.
            UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

            // Parent events are hooked only if a parent exists at construction; setting Parent
            // later does not hook them.
            if (m_Parent != null)
            {
                m_Parent.MouseDown += new MouseEventHandler(OnMouseDown);
                m_Parent.MouseMove += new MouseEventHandler(OnMouseMove);
                m_Parent.MouseUp += new MouseEventHandler(OnMouseUp);
                m_Parent.MouseEnter += new EventHandler(m_Parent_MouseEnter);
                m_Parent.MouseLeave += new EventHandler(OnMouseLeave);

                m_Parent.DragEnter += new DragEventHandler(m_Parent_DragEnter);
                m_Parent.DragOver += new DragEventHandler(m_Parent_DragOver);
                m_Parent.DragLeave += new EventHandler(m_Parent_DragLeave);
                m_Parent.DragDrop += new DragEventHandler(m_Parent_DragDrop);
            }
        }

        /// <summary>
        /// Removing with new delegate instances works because delegates compare equal when target
        /// and method match.
        /// </summary>
        private void DoneControl()
        {
            UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

            if (m_Buttons != null)
            {
                m_Buttons.Clear();
                m_Buttons.Parent = null;
                m_Buttons = null;
            }

            if (m_SpecButton != null)
            {
                m_SpecButton.Dispose();
                m_SpecButton = null;
            }

            if (m_SpecMenu != null)
            {
                m_SpecMenu.Dispose();
                m_SpecMenu = null;
            }

            if (m_Parent != null)
            {
                m_Parent.MouseDown -= new MouseEventHandler(OnMouseDown);
                m_Parent.MouseMove -= new MouseEventHandler(OnMouseMove);
                m_Parent.MouseUp -= new MouseEventHandler(OnMouseUp);
                m_Parent.MouseEnter -= new EventHandler(m_Parent_MouseEnter);
                m_Parent.MouseLeave -= new EventHandler(OnMouseLeave);

                m_Parent.DragEnter -= new DragEventHandler(m_Parent_DragEnter);
                m_Parent.DragOver -= new DragEventHandler(m_Parent_DragOver);
                m_Parent.DragLeave -= new EventHandler(m_Parent_DragLeave);
                m_Parent.DragDrop -= new DragEventHandler(m_Parent_DragDrop);

                m_Parent = null;
            }
        }

        #endregion

        #region Dispose

        bool disposed = false;

        /// <summary>
        /// The finalizer passes false, so DoneControl and the event unhooking run only on an
        /// explicit Dispose.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    DoneControl();
                    // Освободить управляемые ресурсы
                }
            }
            this.disposed = true;
        }

        #endregion

        public void AddButton(UINavigationBarButton button)
        {
            m_Buttons.Add(button);
        }

        /// <summary>
        /// Height that fits all stacked buttons plus toolbar and splitter; with a button height of
        /// 30, three large buttons, a toolbar of 30 and a splitter of 6 it returns 90 + 30 + 6 =
        /// 126.
        /// </summary>
        public int CalculateHeight()
        {
            return UISchema.Current.NavigationButtonHeight * LargeButtons.Count +
                   UISchema.Current.NavigationToolBarHeight +
                   UISchema.Current.NavigationSplitterHeight;
        }

        /// <summary>
        /// Large buttons go down from below the splitter at full width minus 2, and Small buttons
        /// go leftward from the special button in the toolbar. Once the next small slot would start
        /// left of x = 1, every remaining visible button, large ones included, is marked Hidden,
        /// and its overflow menu entry comes from that flag.
        /// </summary>
        public void ResizeItems()
        {
            m_LockUpdate.Lock();

            int xLeft = 1;
            int yTop = UISchema.Current.NavigationSplitterHeight;
            // Width 200 puts the special button at x = 200 - 22 - 1 = 177; small buttons follow at
            // 155, 133 and so on.
            int xRight = this.Width - m_WidthSmallButton - 1;
            int yBottom = this.Height - UISchema.Current.NavigationToolBarHeight + 1;

            //  специальная кнопка
            m_SpecButton.State = UINavigationBarButtonState.Small;
            m_SpecButton.Location = new Point(xRight, yBottom);
            m_SpecButton.Size = new Size(m_WidthSmallButton, m_HeightSmallButton);

            //  цикл по всем кнопкам
            foreach (UINavigationBarButton button in m_Buttons)
            {
                if (!button.Visible)
                    continue;

                // With width 100, xRight starts at 77 and small buttons go to 55, 33 and 11; after
                // that 11 - 22 < 1, so every later visible button is hidden.
                if ((xRight - m_WidthSmallButton) < 1)
                {
                    button.Hidden = true;
                    continue;
                }
                else
                {
                    button.Hidden = false;
                }

                if (button.State == UINavigationBarButtonState.Large)
                {
                    button.Location = new Point(xLeft, yTop);
                    button.Size = new Size(this.Width - 2, UISchema.Current.NavigationButtonHeight);
                    yTop += UISchema.Current.NavigationButtonHeight;
                }
                else
                {
                    if (button.State == UINavigationBarButtonState.Small)
                    {
                        xRight = xRight - m_WidthSmallButton;
                        button.Location = new Point(xRight, yBottom);
                        button.Size = new Size(m_WidthSmallButton, m_HeightSmallButton);
                    }
                }
            }

            m_LockUpdate.Unlock();
        }

        /// <summary>
        /// Moves one button per call: up promotes the first visible Small button to Large, and down
        /// demotes the last visible Large button to Small; nothing happens when no such button
        /// exists.
        /// </summary>
        public void MovingButtons(bool isMovedUp)
        {
            if (isMovedUp)
            {
                UINavigationBarButton button = LastInvisibleButton;
                if (button != null)
                {
                    button.State = UINavigationBarButtonState.Large;
                }
            }
            else
            {
                UINavigationBarButton button = LastVisibleButton;
                if (button != null)
                    button.State = UINavigationBarButtonState.Small;
            }
        }

        public void BeginUpdate()
        {
            m_LockUpdate.Lock();
        }

        /// <summary>
        /// Layout and repaint happen only if the locker reports Unlocked after this call.
        /// </summary>
        public void EndUpdate()
        {
            m_LockUpdate.Unlock();
            if (m_LockUpdate.Unlocked)
                UpdateControl();
        }

        public void UpdateControl()
        {
            if (m_LockUpdate.Unlocked)
            {
                this.ResizeItems();
                this.Invalidate();
            }
        }

        public void RefreshControl()
        {
            if (m_LockUpdate.Unlocked)
            {
                m_Parent.UpdateControl();
            }
        }

        /// <summary>
        /// Requests a repaint of the bar's area in parent coordinates.
        /// </summary>
        public void Invalidate()
        {
            if (this.AllowUpdate)
                m_Parent.Invalidate(new Rectangle(this.Location, this.Size));
        }

        /// <summary>
        /// The rectangle is in bar coordinates and is shifted by Left and Top; unlike the
        /// parameterless overload it ignores AllowUpdate.
        /// </summary>
        public void Invalidate(Rectangle rect)
        {
            m_Parent.Invalidate(new Rectangle(new Point(this.Left + rect.Left, this.Top + rect.Top), rect.Size));
        }

        /// <summary>
        /// Rebuilds the hit-test rectangles, paints background, splitter gradient, grip dots,
        /// toolbar gradient and borders into a buffer, then draws the special button and the
        /// stacked and toolbar buttons before copying the buffer to Left, Top.
        /// </summary>
        public void Draw(Graphics graph)
        {
            if (Width <= 0 || Height <= 0)
                return;

            // One pixel smaller so the outline drawn by DrawRectangle stays inside the bar.
            m_Rect = new Rectangle(0, 0, Width - 1, Height - 1);
            m_SplitterRect = new Rectangle(0, 0, Width, UISchema.Current.NavigationSplitterHeight);
            m_ToolbarRect = new Rectangle(0, Height - UISchema.Current.NavigationToolBarHeight, Width, UISchema.Current.NavigationToolBarHeight);
            LinearGradientBrush brushActive = new LinearGradientBrush(m_SplitterRect,
                        UISchema.Current.NavigationSplitterBeginColor,
                        UISchema.Current.NavigationSplitterEndColor,
                        LinearGradientMode.Vertical);
            LinearGradientBrush brushLost = new LinearGradientBrush(m_ToolbarRect,
                        UISchema.Current.NavigationButtonLostColorOne,
                        UISchema.Current.NavigationButtonLostColorTwo,
                        LinearGradientMode.Vertical);

            Bitmap buffer = new Bitmap(Width, Height);
            Graphics bufferGraph = Graphics.FromImage(buffer);
            bufferGraph.FillRectangle(UISchema.Current.BackgroundColor.Brush, 0, 0, Width, Height);
            bufferGraph.FillRectangle(brushActive, m_SplitterRect);

            // Nine grip dots 4 px apart, centred: with width 200 they run from x = 84 to 116, each
            // in three layers offset by one pixel.
            for (int i = 0; i < 9; i++)
            {
                bufferGraph.FillRectangle(UISchema.Current.NavigationSplitterPointOneColor.Brush, Width / 2 - 16 + i * 4, UISchema.Current.NavigationSplitterHeight / 2 - 1, 2, 2);
                bufferGraph.FillRectangle(UISchema.Current.NavigationSplitterPointTwoColor.Brush, Width / 2 - 17 + i * 4, UISchema.Current.NavigationSplitterHeight / 2 - 2, 2, 2);
                bufferGraph.FillRectangle(UISchema.Current.NavigationSplitterPointThreeColor.Brush, Width / 2 - 16 + i * 4, UISchema.Current.NavigationSplitterHeight / 2 - 1, 1, 1);
            }
            bufferGraph.FillRectangle(brushLost, m_ToolbarRect);
            bufferGraph.DrawLine(UISchema.Current.BorderColor.Pen, 0, Height - UISchema.Current.NavigationToolBarHeight, Width, Height - UISchema.Current.NavigationToolBarHeight);
            bufferGraph.DrawRectangle(UISchema.Current.BorderColor.Pen, m_Rect);
            m_SpecButton.Draw(bufferGraph);
            foreach (UINavigationBarButton button in m_Buttons)
            {
                if (button.Visible && !button.Hidden)
                    button.Draw(bufferGraph);
            }
            graph.DrawImage(buffer, Left, Top);
            brushActive.Dispose();
            brushLost.Dispose();
            buffer.Dispose();
            bufferGraph.Dispose();
        }

        /// <summary>
        /// Sets the index without the selection side effects of SelectedIndex.
        /// </summary>
        public void SetIndex(int index)
        {
            m_SelectedIndex = index;
        }

        /// <summary>
        /// Parent conversion followed by the bar's offset, giving coordinates relative to the bar's
        /// top-left corner.
        /// </summary>
        public Point PointToClient(Point screenPoint)
        {
            Point clientPoint = this.Parent.PointToClient(screenPoint);
            clientPoint.Offset(-this.Left, -this.Top);
            return clientPoint;
        }

        public Point PointToScreen(Point clientPoint)
        {
            Point screenPoint = this.Parent.PointToScreen(clientPoint);
            screenPoint.Offset(this.Left, this.Top);
            return screenPoint;
        }

        #region Handlers

        /// <summary>
        /// The menu item's Tag holds the hidden button it stands for, set in OnMouseDown.
        /// </summary>
        private void m_SpecMenuItem_Click(Object sender, EventArgs args)
        {
            TzMenuItem menuItem = sender as TzMenuItem;
            UINavigationBarButton button = menuItem.Tag as UINavigationBarButton;
            this.SelectedButton = button;
            m_Parent.SelectFirstItem();
        }

        private void UISchema_SchemaChanged()
        {
            UpdateControl();
        }

        /// <summary>
        /// On left click, a press on the splitter starts a drag and a press on the special button
        /// opens the overflow menu and stops there. Otherwise the first shown button under the
        /// cursor is selected and passed to the parent. On right click, a drag of the button starts
        /// and then its menu opens at its top-right corner.
        /// </summary>
        void OnMouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.X - this.Left, e.Y - this.Top);

            //  если левая кнопка мыши
            if (e.Button == MouseButtons.Left)
            {
                if (m_SplitterRect.Contains(point))
                {
                    m_SplitterActive = true;
                    // Screen Y is stored so the drag distance stays right even when the cursor
                    // leaves the bar.
                    m_OldCoordY = m_NewCoordY = Cursor.Position.Y;
                }

                //  если спец. кнопка
                if (m_SpecButton.Rect.Contains(point))
                {
                    m_SpecButton.Selected = true;
                    // The menu is rebuilt on each click from the buttons ResizeItems marked
                    // Hidden, each with a copy of its small image.
                    m_SpecMenu.Items.Clear();
                    foreach (UINavigationBarButton button in m_Buttons)
                    {
                        if (button.Hidden)
                        {
                            TzMenuItem item = new TzMenuItem(button.Text, new EventHandler(m_SpecMenuItem_Click));
                            item.Image = new Bitmap(button.ImageSmall);
                            item.Tag = button;
                            m_SpecMenu.Items.Add(item);
                        }
                    }
                    if (m_SpecMenu.Items.Count > 0)
                    {
                        // Places the menu just right of the special button, with its bottom about
                        // level with the button's bottom.
                        Point pt = m_Parent.PointToScreen(new Point(Left + m_SpecButton.Location.X + m_SpecButton.Width, Top + m_SpecButton.Location.Y + m_SpecButton.Height - m_SpecMenu.Height + 2));
                        m_SpecMenu.Show(pt);
                    }
                    return;
                }
                int index = -1;
                for (int i = 0; i < this.CountButtons; i++)
                {
                    if (this.m_Buttons[i].Visible && !this.m_Buttons[i].Hidden)
                    {
                        if (this.m_Buttons[i].Rect.Contains(point))
                        {
                            this.m_Buttons[i].Selected = true;
                            index = i;
                            break;
                        }
                    }
                }

                if (index != -1)
                {
                    // Clears any other button still flagged selected, covering flags set without
                    // going through SelectedIndex.
                    for (int i = 0; i < this.CountButtons; i++)
                    {
                        if ((this.m_Buttons[i].Visible) && (this.m_Buttons[i].Selected) && (i != index))
                        {
                            this.m_Buttons[i].Selected = false;
                            this.m_Buttons[i].Focused = false;
                        }
                    }
                    SelectedIndex = index;
                    m_Parent.SelectFirstItem();
                }
            }
            else
            {
                if (e.Button == MouseButtons.Right)
                {
                    for (int i = 0; i < CountButtons; i++)
                    {
                        if (this.m_Buttons[i].Visible)
                        {
                            if (this.m_Buttons[i].Rect.Contains(point))
                            {
                                UINavigationBarButton button = this.m_Buttons[i];
                                // DoDragDrop blocks until the drag ends, so the menu opens only
                                // afterwards.
                                m_Parent.DoDragDrop(button, DragDropEffects.Copy);

                                Point ptMenu = m_Parent.PointToScreen(new Point(Left + button.Rect.Right, Top + button.Rect.Top));
                                button.ShowMenu(ptMenu);
                                break;
                            }
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Shows a resize cursor over the splitter or during a drag, moves buttons while the
        /// splitter is dragged, then sets FocusedIndex to whatever lies under the cursor.
        /// </summary>
        void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.X - this.Left, e.Y - this.Top);
            if (m_SplitterRect.Contains(point) || m_SplitterActive)
            {
                m_Parent.Cursor = Cursors.SizeNS;
            }

            if (m_SplitterActive)
            {
                m_NewCoordY = Cursor.Position.Y;
                int delta = m_NewCoordY - m_OldCoordY;

                // One button moves per step of NavigationButtonHeight; the start point is reset
                // only after a step, so smaller movements add up. With a height of 32, dragging up
                // 40 px promotes one button and the extra 8 px are dropped.
                if (Math.Abs(delta) >= UISchema.Current.NavigationButtonHeight)
                {
                    int oldCountVisibleButtons = LargeButtons.Count;
                    //  проверяем, разрешено ли изменять
                    if (oldCountVisibleButtons <= CountButtons)
                    {
                        if (oldCountVisibleButtons >= 0)
                        {
                            if (delta != 0 && m_Parent != null)
                            {
                                m_Parent.BeginUpdate();
                                // Dragging up (negative delta) enlarges the stack, and dragging
                                // down shrinks it.
                                MovingButtons(delta < 0 ? true : false);
                                m_Parent.EndUpdate();
                            }
                        }
                    }
                    m_OldCoordY = m_NewCoordY;
                }
            }

            int index = -1;
            for (int i = 0; i < this.CountButtons; i++)
            {
                if (this.m_Buttons[i].Visible)
                {
                    if (this.m_Buttons[i].Rect.Contains(point))
                    {
                        index = i;
                        break;
                    }
                }
            }

            // The special button takes priority and is encoded as CountButtons.
            if (m_SpecButton.Rect.Contains(point))
            {
                index = CountButtons;
            }

            FocusedIndex = index;
        }

        /// <summary>
        /// Ends any splitter drag and clears the special button's pressed look.
        /// </summary>
        void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (m_SplitterActive)
            {
                m_OldCoordY = m_NewCoordY;
                m_SplitterActive = false;
            }
            m_SpecButton.Selected = false;
        }

        void m_Parent_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing focus also removes the tooltip from the last target.
        /// </summary>
        void OnMouseLeave(object sender, EventArgs e)
        {
            this.FocusedIndex = -1;
            m_Parent.Cursor = Cursors.Default;
        }

        void m_Parent_DragEnter(object sender, DragEventArgs drgevent)
        {
            // Only drags carrying a navigation button are accepted, and only as Copy.
            if (drgevent.Data.GetDataPresent(typeof(UINavigationBarButton)))
            {
                drgevent.Effect = DragDropEffects.Copy;
            }
        }

        void m_Parent_DragOver(object sender, DragEventArgs drgevent)
        {

        }

        void m_Parent_DragLeave(object sender, EventArgs drgevent)
        {
        }

        /// <summary>
        /// Reorders buttons when one is dropped on another shown button, converting the drop point
        /// from screen coordinates to bar coordinates first.
        /// </summary>
        void m_Parent_DragDrop(object sender, DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(typeof(UINavigationBarButton)))
            {
                UINavigationBarButton button = drgevent.Data.GetData(typeof(UINavigationBarButton)) as UINavigationBarButton;
                int index1 = this.Buttons.IndexOf(button);

                int index2 = -1;
                //  Get mouse position relative to the parent control
                Point ptMouse = new Point(drgevent.X, drgevent.Y);
                Point formMouse = m_Parent.PointToClient(ptMouse);
                Point pt = new Point(formMouse.X - this.Left, formMouse.Y - this.Top);
                foreach (UINavigationBarButton btn in this.Buttons)
                {
                    if (btn.Visible)
                    {
                        if (btn.Rect.Contains(pt))
                        {
                            index2 = this.Buttons.IndexOf(btn);
                            break;
                        }
                    }
                }
                if (index1 < 0 || index2 < 0)
                    return;
                bool forward = index1 < index2;
                int step = forward ? 1 : -1;
                // Moves the dragged button to the target index through adjacent swaps, shifting
                // the buttons between them one place: for index1 1 and index2 3 it swaps positions
                // 1 and 2, then 2 and 3.
                for (int i = index1; i != index2; i += step)
                {
                    m_Buttons.Swap(this.m_Buttons[i], this.m_Buttons[i + step]);
                }
            }
        }

        #endregion

        /// <summary>
        /// The finalizer is suppressed because the cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
