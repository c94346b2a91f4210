/*
 * Implements a Windows Forms control that lays out a horizontal row of captioned panels, each
 * listing caption and value rows, and lets the user drag the line to the right of a panel to
 * change its width. TzReading owns a ReadingItemCollection of ReadingItem panels, and each panel
 * owns a ReadingSubItemCollection of ReadingSubItem rows. Each collection keeps a name-to-index
 * Hashtable and points back to its owner. Changes flow upward: a row calls its panel's Update,
 * which lays out the panel's rows and then calls TzReading.UpdateControl, which places all panels,
 * resizes the control and invalidates it. TzEventLocker instances cut this chain while a batch of
 * changes or a layout pass is running, and the converters and collection editors let the forms
 * designer create items and write them into generated code.
 */
namespace PelriDor
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
	using IxtaVik;

    /// <summary>
    /// Control that draws its ReadingItem panels side by side, separated by gray vertical lines,
    /// sizes itself to fit them and lets the user drag those lines to resize a panel.
    /// </summary>
    public class TzReading : System.Windows.Forms.Control
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Owning pane. Draw reads its AllowUpdate and ResizeItem calls its OnSettingsChanged
        /// without a null check, so a control built with a null parent throws on its first paint.
        /// </summary>
        private TzReadingPane m_Parent;

        private ReadingItemCollection m_Items; // Коллекция элементов контрола

        /// <summary>
        /// Whole client area, rebuilt on each Draw.
        /// </summary>
        private Rectangle m_Rect;

        /// <summary>
        /// Drawing resources shared by every TzReading, ReadingItem and ReadingSubItem, each
        /// created on the first read of its property below and reused afterwards.
        /// </summary>
        private static Pen m_Pen;
        private static Pen m_PenItem;
        private static Font m_FontItem;
        private static Font m_FontCaption;
        private static Font m_FontCaptionItem;
        private static StringFormat m_FormatItem;
        private static StringFormat m_FormatCaption;

        /// <summary>
        /// While this is locked, OnPaintBackground draws nothing; BeginUpdate, EndUpdate and the
        /// size change in ResizeItems use it.
        /// </summary>
        private TzEventLocker m_LockUpdate;
        /// <summary>
        /// ResizeItem takes the width change as the X distance from this point and then moves the
        /// point, so each drag step adds only the movement since the last mouse event.
        /// </summary>
        private Point m_Point; // Для определения положения "курсора" при перемещении

        public static Pen Pen
        {
            get
            {
                if (m_Pen == null)
                {
                    m_Pen = new Pen(Color.Black);
                }
                return m_Pen;
            }
        }
        public static Pen PenItem
        {
            get
            {
                if (m_PenItem == null)
                {
                    m_PenItem = new Pen(Color.DarkGray);
                    // Dotted leader drawn by ReadingItem.Draw between a row's caption and its
                    // value.
                    m_PenItem.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                }
                return m_PenItem;
            }
        }
        public static Font FontItem
        {
            get
            {
                if (m_FontItem == null)
                {
                    m_FontItem = new Font("Microsoft Sans Serif", 8);
                }
                return m_FontItem;
            }
        }
        public static Font FontCaption
        {
            get
            {
                if (m_FontCaption == null)
                {
                    m_FontCaption = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
                }
                return m_FontCaption;
            }
        }
        public static Font FontCaptionItem
        {
            get
            {
                if (m_FontCaptionItem == null)
                {
                    // Same font settings as FontCaption; ReadingItem.Draw uses this one for the
                    // blue panel caption.
                    m_FontCaptionItem = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
                }
                return m_FontCaptionItem;
            }
        }
        public static StringFormat FormatItem
        {
            get
            {
                if (m_FormatItem == null)
                {
                    // Left-aligned and vertically centred; row captions and text values are
                    // measured and drawn with it, so SizeCaptionRequire and Draw agree on line
                    // breaks.
                    m_FormatItem = new StringFormat();
                    m_FormatItem.Alignment = StringAlignment.Near;
                    m_FormatItem.LineAlignment = StringAlignment.Center;
                }
                return m_FormatItem;
            }
        }
        public static StringFormat FormatCaption
        {
            get
            {
                if (m_FormatCaption == null)
                {
                    // Single line with an ellipsis, so a long panel caption is cut to fit its
                    // 14-pixel strip instead of wrapping.
                    m_FormatCaption = new StringFormat();
                    m_FormatCaption.Alignment = StringAlignment.Near;
                    m_FormatCaption.LineAlignment = StringAlignment.Center;
                    m_FormatCaption.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
                    m_FormatCaption.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
                }
                return m_FormatCaption;
            }
        }

        /// <summary>
        /// Content visibility makes the designer write out each panel in the collection rather than
        /// assign a new collection, and ReadingItemCollectionEditor supplies the editing dialog.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Editor(typeof(ReadingItemCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter(typeof(CollectionConverter))]
        public ReadingItemCollection Items
        {
            get { return m_Items; }
        }

        public TzReading(TzReadingPane parent)
        {
            // Stored before InitControl so the collection and the paint path can reach the pane
            // from the start.
            m_Parent = parent;
            InitControl();
        }
        /// <summary>
        /// Запрет изменений
        /// </summary>
        public void BeginUpdate()
        {
            // Adds the mechanism behind the Russian summary: while locked, painting is skipped
            // entirely.
            m_LockUpdate.Lock();
        }
        /// <summary>
        /// Разрешение изменений
        /// </summary>
        public void EndUpdate()
        {
            // Repaints only if the locker reports unlocked after this release, so painting resumes
            // with one Invalidate.
            m_LockUpdate.Unlock();
            if (m_LockUpdate.Unlocked)
            {
                this.Invalidate();
            }
        }
        /// <summary>
		/// Обновление внешнего вида и отображаемой информации. 
		/// Должен вызываться при изменении параметров, влияющих на внешний вид контрола.
		/// </summary>
        public void UpdateControl()
        {
            ResizeItems();
            Invalidate();
        }

        public void ResizeItems()
        {
            // Places panels left to right at y = 8, starting at x = 6 with 20 pixels between
            // panels, and sizes the control to fit. Example: two panels of width 200 with heights
            // 86 and 50 land at (6,8) and (226,8); x ends at 446 and the tallest bottom is 8 + 86
            // = 94, so the control becomes 446 by 94.
            int x = 6;
            int y;
            int w = 0;
            int h = 0;
            foreach (ReadingItem item in m_Items)
            {
                y = 8;
                // Setting Location calls the panel's Update; the lock makes its Invalidate skip
                // the call back into UpdateControl, which would otherwise re-enter this method for
                // every panel.
                item.Lock();
                item.Location = new Point(x, y);
                item.Unlock();
                x += item.Width + 20;
                y += item.Height;
                if (y > w)
                {
                    w = y;
                }
            }
            // w now holds the lowest panel bottom and becomes Height, while x, the right edge
            // after the last gap, becomes Width.
            h = x;
            // Resizing only when the size changed avoids a needless layout and repaint.
            if ((this.Height != w) || (this.Width != h))
            {
                // Keeps paints triggered by the size change from drawing half-updated state while
                // both dimensions are set.
                m_LockUpdate.Lock();
                this.Height = w;
                this.Width = h;
                m_LockUpdate.Unlock();
            }

        }

        private void InitControl()
        {
            // The collection and the locker are created before anything can paint, because
            // OnPaintBackground reads m_LockUpdate and Draw walks m_Items.
            m_Items = new ReadingItemCollection();
            // New panels take their Parent from this, so the collection must know the control
            // before items are added.
            m_Items.Parent = this;
            m_LockUpdate = new TzEventLocker();
            InitializeComponent();
            this.TabStop = false;
            // Заставляет заново перерисовывать контрол при изменении размеров
            SetStyle(ControlStyles.ResizeRedraw, true);
            // двойная буферизация для уменьшения мерцания
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
        }
        private void DoneControl()
        {
            // Clearing disposes every panel through ReadingItemCollection.OnClear, which also
            // unhooks their localization events.
            m_Items.Clear();
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void Draw(System.Drawing.Graphics graphics)
        {
            // Nothing is drawn while the pane disallows updates or the control has no area; a
            // zero-sized Bitmap could not be created.
            if (m_Parent.AllowUpdate && this.Width > 0 && this.Height > 0)
            {
                m_Rect = new Rectangle(0, 0, this.Width, this.Height);
                // Everything is drawn into an off-screen bitmap and copied in one DrawImage call.
                Bitmap tmp = new Bitmap(this.Width, this.Height);
                Graphics tmpgraphics = Graphics.FromImage(tmp);
                tmpgraphics.FillRectangle(SystemBrushes.Window, m_Rect);
                foreach(ReadingItem item in m_Items)
                {
                    item.Draw(tmpgraphics);
                    // Separator sits 10 pixels right of the panel, halfway into the 20-pixel gap
                    // that ResizeItems leaves, and runs from the panel top to 10 pixels above the
                    // bottom. FindItem hit-tests the same X.
                    tmpgraphics.DrawLine(Pens.DarkGray, new Point(item.Location.X + item.Width + 10, item.Location.Y), new Point(item.Location.X + item.Width + 10, Height - 10));
                }

                graphics.DrawImage(tmp, 0, 0);
                tmpgraphics.Dispose();
                tmp.Dispose();
            }
        }

        // Обработка события изменения размеров одного и/или другого столбцов таблицы
        private void ResizeItem(Point p)
        {
            // Example: a panel of width 150 dragged from X 300 to 260 gives dx = -40 and a width
            // of 110, which is allowed; a later move to 240 gives dx = -20, and 110 - 20 = 90 is
            // below 100.
            int dx = p.X - m_Point.X;
            if (currItem.Width + dx >= 100)
            {
                // The lock keeps the Width setter from triggering a layout of its own; the
                // explicit UpdateControl below then does one pass.
                currItem.Lock();
                currItem.Width += dx;
                currItem.Unlock();
                UpdateControl();
                // Tells the owning pane that a user-visible setting, the panel width, has changed.
                m_Parent.OnSettingsChanged();
            }
            else
            {
                // Clamps to the 100-pixel minimum. The item is not locked here, so the Width
                // setter relays the control through the panel's Invalidate, and the drag stops
                // until OnMouseMove restarts it.
                currItem.Width = 100;
                m_ActiveResize = false;
            }
            m_Point = p;
        }

        // Поиск правого столбца
        private ReadingItem FindItem(Point p)
        {
            // Returns the first panel whose separator lies within one pixel of p.X, or null if
            // there is none; the Y coordinate is not tested.
            int r;
            int c;
            ReadingItem item;
            foreach(ReadingItem r_item in m_Items)
            {
                Point loc = r_item.Location;
                r = loc.X + r_item.Width + 10;
                c = r_item.Location.Y;
                // Example: a panel at x 6 with width 200 has its separator at 216, and the strict
                // comparisons accept X 215, 216 and 217.
                if (p.X > r - 2 && p.X < r + 2)
                {
                    item = r_item;
                    return item;
                }
            }
            return null;


        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            // Draw paints the whole area over a Window fill, so the default background is replaced
            // rather than drawn first.
            if (m_LockUpdate.Unlocked)
            {
                Draw(pevent.Graphics);
            }
        }
        #region Работа с помощью клавиатуры и мышки
        /// <summary>
        /// Panel whose separator was pressed; kept from mouse down until mouse up or mouse leave.
        /// </summary>
        private ReadingItem currItem = null;

        private bool m_ActiveResize; // Признак изменения размеров

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Only a left press on a separator starts a drag, and it records the starting
                // point for the first dx.
                Point p = new Point(e.X, e.Y);

                // Поиск правого столбца
                currItem = FindItem(p);
                if (currItem != null)
                {
                    // Есть столбец, который переносится
                    m_ActiveResize = true;
                    Cursor = Cursors.VSplit;
                    m_Point = p;
                }
                else
                {
                    // Нет столбцов, доступных для переноса
                    m_ActiveResize = false;
                    Cursor = Cursors.Default;
                }
            }
        }
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point p = new Point(e.X, e.Y);

            ReadingItem item = FindItem(p);
            // After ResizeItem stops a drag at the minimum width, moving the mouse back to the
            // right of the separator with the button still down resumes the drag.
            if (currItem != null && !m_ActiveResize)
            {
                if (p.X > currItem.Location.X + currItem.Width + 10)
                {
                    m_ActiveResize = true;
                }
            }
            // Shows the split cursor during a drag or when hovering over any separator.
            if (m_ActiveResize || item != null)
            {
                Cursor = Cursors.VSplit;
            }
            else
            {
                Cursor = Cursors.Default;
            }
            if (e.Button == MouseButtons.Left && m_ActiveResize)
            {
                ResizeItem(p);
            }
            else
            {
                // Without a drag the reference point follows the mouse, so a resumed drag does not
                // jump.
                m_Point = p;
            }
        }
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Point p = new Point(e.X, e.Y);
            // State is reset before the final ResizeItem so the drag ends even if that call clamps
            // the width.
            Cursor = Cursors.Default;
            m_ActiveResize = false;
            if (currItem != null)
            {		// Мышь была нажата?
                // Applies the last movement between the final move event and the release.
                ResizeItem(p);
            }
            currItem = null;
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control cancels the drag without applying any further movement.
            Cursor = Cursors.Default;
            m_ActiveResize = false;
            currItem = null;
        }
        #endregion
        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only managed cleanup happens here: the panels and the designer container are
                // disposed.
                DoneControl();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 760 by 504 default size that the first ResizeItems replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Reading
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "Reading";
            this.Size = new System.Drawing.Size(760, 504);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// One panel: a blue caption strip above rows of ReadingSubItem, each with a caption column, a
    /// dotted leader and a value column.
    /// </summary>
    [TzCustomConfigClass]
    [System.ComponentModel.TypeConverter(typeof(ReadingItemConverter))]
    public class ReadingItem : IDisposable
    {
        
        private static int m_Counter = 0;

        private string m_Name = "ReadingItem";

        private TzReading m_Parent;

        private ReadingSubItemCollection m_SubItems;

        private TzLocalizationString m_Caption;

        /// <summary>
        /// Width of the gap between the caption and value columns, where the leader is drawn.
        /// </summary>
        private int m_MinWidthLine = 20;
        private int m_Width = 200; // ширина всего элемента в дизайне
        private int m_Height = 20; // высота элемента, рассчитывается для того, чтобы вместить все сабэлементы
        /// <summary>
        /// Example: with the defaults, 50 percent of 200 - 20 gives a caption column of 90 pixels
        /// and leaves 90 for values.
        /// </summary>
        private int m_WidthCaption = 50; // ширина надписи в процентах от общей ширины
        
        private Rectangle m_Rect;
        private Rectangle m_RectCaption;
        private Rectangle m_RectItem;

        /// <summary>
        /// While locked, Invalidate does not call the parent control; this happens during
        /// localization, during BeginUpdate and while TzReading or ResizeItem are placing the
        /// panel.
        /// </summary>
        private TzEventLocker m_LockUpdate;
        private int m_Top;
        private int m_Left;

        public static int Counter
        {
            // Post-increment: each read returns the current count and advances it, so successive
            // panels are named ReadingItem0, ReadingItem1 and so on across the whole process.
            get { return m_Counter++; }
        }

        public ReadingItem()
        {
            Init();
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReadingSubItemCollection SubItems
        {
            get { return m_SubItems; }
        }

        [System.ComponentModel.Browsable(true)]
        public string Caption
        {
            get
            {
                return m_Caption.Text;
            }
            set
            {
                // Only a real change relays the panel, so assigning the same text costs nothing.
                if (m_Caption.Text != value)
                {
                    m_Caption.Text = value;
                    Update();
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int CaptionID
        {
            get
            {
                return m_Caption.LocalizationID;
            }
            set
            {
                // No relayout is called here; Caption_LocalizeString relays the panel when
                // m_Caption raises LocalizeString.
                m_Caption.LocalizationID = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [TzConfigItem]
        [System.ComponentModel.Browsable(true)]
        public int WidthCaption
        {
            get { return m_WidthCaption; }
            // No range check is done: 100 makes the caption column fill all of Width minus the gap
            // and leaves a value column of 0.
            set { m_WidthCaption = value; Update(); }
        }

        [System.ComponentModel.Browsable(true)]
        [TzConfigItem]
        public int Width
        {
            get { return m_Width; }
            set
            {
                m_Width = value;
                Update();
            }
        }

        [TzConfigItem]
        [System.ComponentModel.Browsable(false)]
        public int Height
        {
            get { return m_Height; }
            set
            {
                // ResizeSubItems, run by Update, recomputes m_Height from the rows, so the value
                // assigned here is immediately replaced.
                m_Height = value;
                Update();
            }
        }
        [System.ComponentModel.Browsable(false)]
        public Point Location
        {
            set
            {
                // Update relays the rows, because their Location is stored in control coordinates
                // derived from this origin.
                m_Left = value.X;
                m_Top = value.Y;
                Update();
            }
            get
            {
                return new Point(m_Left, m_Top);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Size Size
        {
            get
            {
                return new Size(m_Width, m_Height);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TzReading Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                m_Parent = value;
            }
        }

        private int MaxWidthCaption
        {
            get
            {
                // Example: WidthCaption 40 and Width 300 give 40 * 280 / 100 = 112 pixels.
                return (int)((float)m_WidthCaption * ((float)m_Width - (float)m_MinWidthLine) / (float)100);
            }
        }
        private int MaxWidthValue
        {
            get
            {
                // Whatever the caption column and the gap leave: 300 - 20 - 112 = 168 with the
                // example above.
                return (m_Width - m_MinWidthLine - MaxWidthCaption);
            }
        }

        private void Init()
        {
            InitControl();
        }

        private void InitControl()
        {
            // Reads Counter once, so each panel gets a distinct default name for the collection's
            // Hashtable.
            m_Name += Counter.ToString();

            m_SubItems = new ReadingSubItemCollection();
            m_SubItems.Parent = this;

            m_LockUpdate = new TzEventLocker();
            m_Caption = new TzLocalizationString("");
            m_Caption.LocalizeString += new TzLocalizeStringEventHandler(Caption_LocalizeString);
            // These are static events, so the panel stays referenced and keeps receiving them
            // until Dispose runs DoneControl.
            TzLocalization.BeginLocalization += new EventHandler(TzLocalization_BeginLocalization);
            TzLocalization.EndLocalization += new EventHandler(TzLocalization_EndLocalization);
        }
        private void DoneControl()
        {
            // Disposes the rows through ReadingSubItemCollection.OnClear before the caption and
            // events are released.
            SubItems.Clear();
            if (m_Caption != null)
            {
                m_Caption.LocalizeString -= new TzLocalizeStringEventHandler(Caption_LocalizeString);
                m_Caption.Dispose();
                m_Caption = null;
            }
            TzLocalization.BeginLocalization -= new EventHandler(TzLocalization_BeginLocalization);
            TzLocalization.EndLocalization -= new EventHandler(TzLocalization_EndLocalization);
        }

        public void Draw(Graphics g)
        {
            // Positions come from ResizeSubItems, so Draw relies on a layout pass having run after
            // the last change.
            m_Rect = new Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height);

            m_RectCaption = new Rectangle(new Point(this.Location.X, this.Location.Y), new Size(this.Width, 14));
            g.FillRectangle(SystemBrushes.Window, m_Rect);
            g.DrawString(Caption, TzReading.FontCaptionItem, Brushes.Blue, m_RectCaption, TzReading.FormatCaption);

            Size size;
            Size size2;
            Point leaderStart, leaderEnd;
            foreach(ReadingSubItem rsi in m_SubItems)
            {
                // The caption is measured with the same width limit used for drawing it, so the
                // leader starts where the wrapped text ends.
                size = rsi.SizeCaptionRequire(MaxWidthCaption);
                // The leader runs along the bottom of the caption text, from its right end to the
                // left edge of the value column.
                leaderStart = new Point(rsi.Location.X + size.Width, rsi.Location.Y + size.Height);
                leaderEnd = new Point(rsi.Location.X + this.MaxWidthCaption + this.m_MinWidthLine, rsi.Location.Y + size.Height);
                m_RectItem = new Rectangle(rsi.Location, new Size(MaxWidthCaption, size.Height));

                g.DrawString(rsi.Caption, TzReading.FontItem, Brushes.Black, m_RectItem, TzReading.FormatItem);

                // Rows with ShowValue false show only their caption, with no leader or value.
                if (rsi.ShowValue == true)
                {
                    g.DrawLine(TzReading.PenItem, leaderStart, leaderEnd);
                    size2 = rsi.SizeValueRequire(MaxWidthValue);
                    // Value column starts at the row X plus the caption column and gap; with the
                    // defaults at x 6 that is 6 + 90 + 20 = 116, and it is 90 pixels wide.
                    m_RectItem = new Rectangle(new Point(rsi.Location.X + MaxWidthCaption + m_MinWidthLine, rsi.Location.Y), new Size(MaxWidthValue, size2.Height));
                    rsi.Draw(g, m_RectItem);
                }
            }

        }

        // Обновление внешнего вида и отображаемой информации 
        // (должен вызываться при изменении параметров)
        public void Invalidate()
        {
            // Relays the whole control only when the panel is attached and unlocked; otherwise
            // changes stay local until a later Update.
            if (m_Parent != null && m_LockUpdate.Unlocked)
            {
                m_Parent.UpdateControl();
            }
        }

        public void BeginUpdate()
        {
            Lock();
        }
        public void EndUpdate()
        {
            // Only when the locker reports unlocked does the panel lay out its rows and refresh
            // the control.
            Unlock();
            if (m_LockUpdate.Unlocked)
            {
                Update();
            }
        }
        public void Lock()
        {
            m_LockUpdate.Lock();
        }
        public void Unlock()
        {
            m_LockUpdate.Unlock();
        }

        public void Update()
        {
            // Order matters: rows are placed and the height recomputed before the parent control
            // reads Height in ResizeItems.
            ResizeSubItems();
            Invalidate();
        }

        public void ResizeSubItems()
        {
            // Rows start 24 pixels below the panel top, under the 14-pixel caption strip, and each
            // row adds its taller part plus 6. Example: two rows 13 pixels tall move y from 24 to
            // 43 and then 62; m_Height starts at 24, so the panel ends 24 + 62 = 86 pixels tall.
            int y = 24;
            int rowHeight, captionHeight, valueHeight;
            int maxValueWidth = 0;
            int maxCaptionWidth = 0;

            // Assigns the field, not the Height property, so no Update is triggered while this
            // method runs.
            m_Height = y;
            Size tmpSize;
            foreach (ReadingSubItem item in m_SubItems)
            {
                tmpSize = item.SizeCaptionRequire(MaxWidthCaption);
                captionHeight = tmpSize.Height;
                if (tmpSize.Width > maxCaptionWidth)
                {
                    maxCaptionWidth = tmpSize.Width;
                }
                tmpSize = item.SizeValueRequire(MaxWidthValue);
                valueHeight = tmpSize.Height;
                if (tmpSize.Width > maxValueWidth)
                {
                    maxValueWidth = tmpSize.Width;
                }

                // Rows are stored in control coordinates, which is why a new panel Location
                // requires a new layout pass.
                item.Location = new Point(this.Location.X, this.Location.Y + y);
                rowHeight = (captionHeight > valueHeight ? captionHeight : valueHeight);
                y += rowHeight + 6;
            }
            m_Height += y;
        }

        private void Caption_LocalizeString(object Sender, TzLocalizeEventArgs args)
        {
            Update();
        }
        /// <summary>
        /// Localization can change every caption, so the panel stays locked until it ends and is
        /// relaid once in EndUpdate.
        /// </summary>
        private void TzLocalization_BeginLocalization(object sender, EventArgs e)
        {
            BeginUpdate();
        }
        private void TzLocalization_EndLocalization(object sender, EventArgs e)
        {
            EndUpdate();
        }

        #region IDisposable members
        public void Dispose()
        {
            DoneControl();
        }
        #endregion
    }

    /// <summary>
    /// Lets the designer write a panel as a parameterless constructor call; isComplete is false, so
    /// its browsable and content properties, including SubItems, are written as separate statements
    /// afterwards.
    /// </summary>
    public class ReadingItemConverter : System.ComponentModel.TypeConverter
    {
        // Конвертация в экземпляр класса
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))	// Конвертация в экземпляр класса
            {
                //После этого, конвертер, выведет метод InitializeComponents(), 
                //при генерации кода
                return (true);
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof (InstanceDescriptor))
            {
               //Cоздаем экземпляр объекта, который будет использоваться при генерации 
               //инициализирующего кода
                ConstructorInfo ci = typeof (ReadingItem).GetConstructor(new Type[0]);
                ReadingItem item = (ReadingItem) value;
                object [] args = new object[0];
                return new InstanceDescriptor(ci, args, false);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Panel list for a TzReading; every insert, removal or clear relays the owning control.
    /// </summary>
    public class ReadingItemCollection : System.Collections.CollectionBase
    {
        private TzReading m_Parent; // Родительский контрол

        private Hashtable m_Table; // Таблица для организации поиска

        [System.ComponentModel.Browsable(false)]
        public TzReading Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                m_Parent = value;
            }
        }

        public ReadingItem this[int index]
        {
            get { return (ReadingItem)List[index]; }
            set { List[index] = value; }
        }

        public ReadingItem this[string index]
        {
            get { return this[FindItem(index)]; }
            set { this[FindItem(index)] = value; }
        }

        public ReadingItemCollection()
        {
            Init();
        }

        public void Add(ReadingItem item)
        {
            // The Parent is set before the insert, because OnInsertComplete triggers a relayout
            // that goes through the parent.
            item.Parent = m_Parent;
            int index = Count;
            List.Add( item );
        }

        private void Init()
        {
            m_Table = new Hashtable(20);
        }

        private int FindItem(string name)
        {
            // A missing name makes the Hashtable return null, and unboxing that to int throws
            // NullReferenceException instead of returning -1.
            return (int)m_Table[name];
        }

        private void Update()
        {
            if (m_Parent != null)
            {
                m_Parent.UpdateControl();
            }
        }

        protected override void OnClear()
        {
            // Each panel is disposed before the list is emptied, so cleared panels cannot be
            // reused.
            foreach (ReadingItem item in this)
            {
                item.Dispose();
            }
            base.OnClear();
        }
        protected override void OnInsertComplete( int index, object value )
        {
            base.OnInsertComplete( index, value );
            ReadingItem entry = ( value as ReadingItem );
            // Names must be unique within the collection: Hashtable.Add throws ArgumentException
            // on a repeated name.
            m_Table.Add( entry.Name, index );
            Update();
        }
        protected override void OnRemoveComplete( int index, object value )
        {
            base.OnRemoveComplete( index, value );
            ReadingItem entry = ( value as ReadingItem );
            m_Table.Remove( entry.Name );
            // The items after the removed one move up by one place.
            for (int i = index; i < Count; i++) m_Table[this[i].Name] = i;
            Update();
        }
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            m_Table.Clear();
            Update();
        }
        public override string ToString()
        {
            return "Items";
        }
    }

    /// <summary>
    /// Designer dialog for TzReading.Items; it offers only ReadingItem, and each new one gets a
    /// numbered default name from Counter.
    /// </summary>
    public class ReadingItemCollectionEditor: System.ComponentModel.Design.CollectionEditor
    {
        private Type[] types;
        public ReadingItemCollectionEditor( Type type )
            :base( type )
        {
            types = new Type[]{typeof(ReadingItem)};
        }

        protected override Type[] CreateNewItemTypes()
        {
            return types;
        }

        protected override object CreateInstance( Type itemType )
        {
            return new ReadingItem();
        }

    }

    /// <summary>
    /// One caption and value row. A bool Value is drawn as a checkbox image, and any other Value is
    /// drawn as its ToString text.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(ReadingSubItemConverter))]
    public class ReadingSubItem : IDisposable
    {
        // constructors
        public ReadingSubItem()
        {
            // Every constructor runs InitControl first, so the caption object exists before
            // Caption or CaptionID is assigned.
            InitControl();
        }
        public ReadingSubItem(string name)
        {
            InitControl();
            m_Name = name;
        }
        public ReadingSubItem(string name, string caption)
        {
            InitControl();
            m_Name = name;
            this.Caption = caption;
        }
        public ReadingSubItem(string name, int captionID)
        {
            InitControl();
            m_Name = name;
            this.CaptionID = captionID;
        }
        public ReadingSubItem(string name, int captionID, bool showValue)
        {
            InitControl();
            m_Name = name;
            // The field is set directly, which does no relayout during construction.
            this.showValue = showValue;
            this.CaptionID = captionID;
        }
        // fields
        private ReadingItem m_Parent;
        private string m_Name;
        private TzLocalizationString m_Caption;
        private object m_Value;
        private Point m_Location;
        private Size m_Size;

        /// <summary>
        /// Size used both to reserve space for and to draw the checkbox of a bool Value.
        /// </summary>
        private Size sizeBox = new Size(12, 12);
        private bool showValue = true;
        // properties
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SubItem properties")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [System.ComponentModel.Category("SubItem properties"), System.ComponentModel.Browsable(true)]
        public string Caption
        {
            get { return m_Caption.Text; }
            set 
            {
                if (m_Caption.Text != value)
                {
                    m_Caption.Text = value; 
                    Update();
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int CaptionID
        {
            get
            {
                return m_Caption.LocalizationID;
            }
            set
            {
                m_Caption.LocalizationID = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool ShowValue
        {
            get
            {
                return showValue;
            }
            set
            {
                // Does not call Update, so the new setting shows at the next layout or repaint.
                showValue = value;
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("SubItem properties")]
        public object Value
        {
            get { return m_Value; }
            // Any Value change relays the panel, since text values can change the row height.
            set { m_Value = value; Update(); }
        }

        [System.ComponentModel.Browsable(false)]
        public Point Location
        {
            set
            {
                m_Location = value;
            }
            get
            {
                return m_Location;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Size Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                m_Size = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ReadingItem Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                m_Parent = value;
            }
        }

        private void InitControl()
        {
            m_Name = "name";
            // Value starts as an empty string. Draw and SizeValueRequire call Value.GetType(), so
            // a null Value makes them throw NullReferenceException.
            m_Value = "";
            m_Caption = new TzLocalizationString("caption");
            m_Caption.LocalizeString += new TzLocalizeStringEventHandler(Caption_LocalizeString);
        }
        private void DoneControl()
        {
            if (m_Caption != null)
            {
                m_Caption.LocalizeString -= new TzLocalizeStringEventHandler(Caption_LocalizeString);
                m_Caption.Dispose();
                m_Caption = null;
            }
        }

        // public methods
        public void Draw(Graphics g, Rectangle rect)
        {
            // Indeterminate marks a non-bool Value, which falls through to plain text.
            CheckState state = CheckState.Indeterminate;
            if (Value.GetType() == typeof(bool))
            {
                bool b = (bool)Value;
                if (b == true)
                {
                    state = CheckState.Checked;
                }
                else
                {
                    state = CheckState.Unchecked;
                }
            }
            
            string s = Value.ToString();

            if (state == CheckState.Indeterminate)
            {
                g.DrawString(s, TzReading.FontItem, Brushes.Black, rect, TzReading.FormatItem);
                return;
            }

            int offsetX = 0; // отступ по оси Х
            int offsetY = 0; // отступ по оси Y
            offsetX = 0;
            // Centres the 12-pixel box vertically and moves it up one pixel; for a 20-pixel row,
            // (20 - 12) / 2 - 1 = 3.
            offsetY = (rect.Height - this.sizeBox.Height) / 2 - 1;


            Rectangle re = new Rectangle(rect.X + offsetX, rect.Y + offsetY, sizeBox.Width, sizeBox.Height);
            // A width of 0 draws a one-pixel line in GDI+; the pen is disposed right after use
            // because it is created on each draw.
            Pen pen = new Pen(TzControlPaint.DisabledButtonBorderColor, 0);
            g.DrawRectangle(pen, re);
            pen.Dispose();
            Image image = BoxImage(state);

            // The bitmap fills the box one pixel in from its border, and it is loaded fresh and
            // disposed on every draw.
            g.DrawImage(image, re.X + 1, re.Y + 1, re.Width - 1, re.Height - 1);
            image.Dispose();

        }

        public void Update()
        {
            Invalidate();
        }
        public void Invalidate()
        {
            // Forwards to the panel, which lays out all its rows and then the whole control.
            if (m_Parent != null)
            {
                m_Parent.Update();
            }
        }

        public Size SizeValueRequire(int width)
        {
            // A bool reserves the fixed box size whatever width is offered.
            if (Value.GetType() == typeof(bool))
            {
                return sizeBox;
            }
            string s = Value.ToString();
            return UIUtils.TextSize(s, TzReading.FontItem, width, TzReading.FormatItem);
        }

        // Возвращает размер надписи, необходимый для ее размещения
        public Size SizeCaptionRequire(int width)
        {
            // ReadingItem uses this for wrapping, leader placement and row height, all with its
            // caption column width.
            return UIUtils.TextSize(Caption, TzReading.FontItem, width, TzReading.FormatItem);
        }

        // event handlers
        private void Caption_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            Update();
        }

        //вспомогательный метод получения графического представления состояния
        protected Image BoxImage(CheckState state)
        {
            // Builds a manifest resource name from a fixed prefix, the state word and the
            // Disabled.bmp suffix, and loads that image from this assembly.
            StringBuilder builder = new StringBuilder("IxtaVik.Resources.Graphics.CheckBox - ", 68); 
            switch (state) 
            {
                case CheckState.Unchecked:
                    builder.Append("Unchecked ");
                    break;
                case CheckState.Checked:
                    builder.Append("Checked ");
                    break;
                case CheckState.Indeterminate:
                    builder.Append("Mixed ");
                    break;
            } 
            builder.Append("Disabled");
            builder.Append(".bmp");
            return new Bitmap(typeof (ReadingSubItem).Assembly.GetManifestResourceStream(builder.ToString()));
        }

        #region IDisposable members
        public void Dispose()
        {
            DoneControl();
        }
        #endregion
    }

    public class ReadingSubItemConverter : System.ComponentModel.TypeConverter
    {
        // Конвертация в экземпляр класса
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))	// Конвертация в экземпляр класса
            {
                //После этого, конвертер, выведет метод InitializeComponents(), 
                //при генерации кода
                return (true);
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor)) 
            {
                //Cоздаем экземпляр объекта, который будет использоваться при генерации 
                //инициализирующего кода
                ConstructorInfo ci = typeof(ReadingSubItem).GetConstructor(new Type[] { typeof(string), typeof(string) });
                ReadingSubItem item = (ReadingSubItem)value;
                object[] args = new object[2];
                args[0] = item.Name;
                args[1] = item.Caption;

                // No constructor takes the value, so the description is incomplete and the
                // designer writes Value and the other properties separately.
                return new InstanceDescriptor(ci, args, false);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Row list for a ReadingItem; every change relays the owning panel and through it the control.
    /// </summary>
    public class ReadingSubItemCollection : System.Collections.CollectionBase
    {
        private ReadingItem m_Parent; // Родительский контрол
        private Hashtable m_Table; // Таблица для организации поиска

        [System.ComponentModel.Browsable(false)]
        public ReadingItem Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                m_Parent = value;
            }
        }

        public ReadingSubItem this[int index]
        {
            get { return (ReadingSubItem)List[index]; }
            set { List[index] = value; }
        }

        public ReadingSubItem this[string index]
        {
            // Looks up the name in the Hashtable and indexes List directly; an unknown name throws
            // for the same reason as in FindItem.
            get { return (ReadingSubItem)List[FindItem(index)]; }
            set { List[FindItem(index)] = value; }
        }

        public ReadingSubItemCollection()
        {
            Init();
        }

        public void Add(ReadingSubItem item)
        {
            // Rows take the panel as Parent before insertion so that OnInsertComplete can relay
            // it.
            item.Parent = m_Parent;
            int index = Count;
            List.Add( item );
        }

        private void Init()
        {
            m_Table = new Hashtable(20);
        }

        private int FindItem(string name)
        {
            return (int)m_Table[name];
        }

        private void Update()
        {
            if (m_Parent != null)
            {
                m_Parent.Update();
            }
        }

        protected override void OnClear()
        {
            foreach (ReadingSubItem item in this)
            {
                item.Dispose();
            }
            base.OnClear();
        }
        protected override void OnInsertComplete( int index, object value )
        {
            base.OnInsertComplete( index, value );
            ReadingSubItem entry = ( value as ReadingSubItem );
            // Row names must be unique within a panel, or Hashtable.Add throws ArgumentException.
            m_Table.Add( entry.Name, index );
            Update();
        }
        protected override void OnRemoveComplete( int index, object value )
        {
            base.OnRemoveComplete( index, value );
            ReadingSubItem entry = ( value as ReadingSubItem );
            m_Table.Remove( entry.Name );
            // The items after the removed one move up by one place.
            for (int i = index; i < Count; i++) m_Table[this[i].Name] = i;
            Update();
        }
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            m_Table.Clear();
            Update();
        }
        public override string ToString()
        {
            return "SubItems";
        }
    }

    public class ReadingSubItemCollectionEditor : System.ComponentModel.Design.CollectionEditor
    {
        private Type[] types;
        public ReadingSubItemCollectionEditor(Type type)
            : base(type)
        {
            types = new Type[] { typeof(ReadingItem) };
        }

        protected override Type[] CreateNewItemTypes()
        {
            return types;
        }

        protected override object CreateInstance(Type itemType)
        {
            // Ignores itemType and returns a row with InitControl's defaults.
            return new ReadingSubItem();
        }

    }
}
