/*
 * Arranges toolbar-like bars inside a docked strip in numbered dock lines: a bar on line N sits at
 * coordinate N * (DockLineHeight + 1), along Y in a horizontal container and along X in a vertical
 * one. A drag reaches BarChangeLocation (or its vertical twin), which snaps the bar to a line. It
 * then either joins that line, opens a new line and pushes later lines outward, shoves an
 * overlapping bar further along by calling itself for that bar, or hands the bar to a floating
 * window. MoveBar commits the position and resizes the container to fit its highest line, and
 * DeleteVoidDockLine compacts empty lines afterwards. UIGlobalBarsCollection presents the bars of
 * the manager's four containers as one indexed list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

namespace PelriDor
{
	/// <summary>
	/// Контейнер для панелей
	/// </summary>
    public class UIBarContainer : Control
    {
        #region Инициализация и свойства

        /// <summary>
        /// Конструктор
        /// </summary>
        public UIBarContainer()
        {
            // The collection gets this container as its owner before anything else runs.
            // ResizeRedraw makes the control repaint whenever its size changes, which matters
            // because MoveBar and DeleteVoidDockLine resize it directly.
            components = new Container();
            m_barCollection = new UIBarCollection(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();
            m_barPosition = UIBarPosition.Top;
            TabStop = false;
            this.Name = "m_BarContainer";
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="barpos">Позиция контейнера</param>
        public UIBarContainer(UIBarPosition barpos)
        {
            // Same setup as the parameterless constructor, except that the caller chooses the side
            // instead of the Top default.
            components = new Container();
            m_barCollection = new UIBarCollection(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();
            m_barPosition = barpos;
            TabStop = false;

            this.Name = "m_BarContainer";
        }
        /// <summary>
        /// Вызов метода InitializeComponent в конструкторе
        /// </summary>
        private void InitializeComponent() { }


        /// <summary>
        /// Коллекция панелей
        /// </summary>
        [Editor(typeof(TracedBarsCollectionEditor), typeof(UITypeEditor))]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UIBarCollection Items
        {
            // Always returns the one collection made in the constructor; with Content
            // serialization the designer writes the bars into this instance rather than assigning
            // a new collection.
            get
            {
                return m_barCollection;
            }
        }
        /// <summary>
        /// Menu bar, чьей собственностью является данный контейнер
        /// </summary>
        public UIBarManager Owner
        {
            get
            {
                return m_owner;
            }
            set
            {
                m_owner = value;
            }
        }
        /// <summary>
        /// Высота линии стыковки
        /// </summary>
        public int DockLineHeight
        {
            get { return m_dockLineHeight; }
            set
            {
                m_dockLineHeight = value;
            }
        }

        /// <summary>
        /// Menu bar, которым управляет данный контейнер
        /// </summary>
        public UIBarManager BarManager
        {
            get
            {
                return m_barManager;
            }
            set
            {
                // MovetBarToFloatWindow reads BarManager.Site without a null check, so this must
                // be set before any bar can be dragged out of the container.
                m_barManager = value;
            }
        }

        /// <summary>
        /// Позиция контейнера.
        /// </summary>
        public UIBarPosition Position
        {
            get
            {
                return m_barPosition;
            }
            set
            {
                // Refresh repaints at once so the background drawn for the new side shows
                // immediately.
                m_barPosition = value;
                Refresh();
            }
        }
        #endregion Инициализация и свойства
        #region Прорисовка и обработка событий
        /// <summary>
        /// Обработчик события Disponse
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Bars in Items are disposed along with the container, so a bar removed from Items
            // beforehand (as a floating one is) is not disposed here.
            if (disposing)
            {
                foreach (UIBarBase bar in Items)
                {
                    bar.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Обработчик события Manual Paint.
        /// Вызывает отрисовку фонового рисунка динамичных контейнеров
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The base method is not called, so the default background fill never happens; the
            // drawing is done entirely by the shared draw manager.
            TzUIDrawManager.DrawManager.DrawBarContainer(this, pevent);
        }
        #endregion Прорисовка и обработка событий

        #region Работа с панелями в контейнере

        /// <summary>
        /// Метод изменяет положение панели в контейнере. Указывая новые координаты
        /// X и Y метод определяет нужно ли перемещать панели на следующую линию 
        /// стыковки или выносить панель в плавающее окно.
        /// </summary>
        /// <param name="bar">Изменяемая панель</param>
        /// <param name="startPoint">Старая координата левового верхнего угла панели</param>
        /// <param name="newLocation">Новая координата левового верхнего угла панели</param>
        public bool BarChangeLocation(UIBarBase bar, Point startPoint, Point newLocation)
        {
            // Returns true only when the bar ends up moved (or given a line of its own); false
            // means the move was refused or the bar left for a floating window. It also calls
            // itself for a bar it has to shove aside.
            if (bar == null) return false;

            // Bars that are vertical go to the routine that works on X instead of Y, so recursive
            // pushes of any bar route correctly too.
            if (bar.IsVertical) return BarChangeLocationVartical(bar, startPoint, newLocation);

            int maxLine = GetMaxDockLine(bar);
            int numLine = newLocation.Y / DockLineHeight;

            if (numLine > maxLine + 1 && !this.DesignMode)
            {
                MovetBarToFloatWindow(bar);
                return false;
            }

            // prevNumLine is the signed line delta, kept so the old DockLine can be rebuilt when
            // the move is refused below.
            int prevNumLine = numLine - bar.DockLine;

            // Y is snapped to the line's top, using the pitch of height plus one separator pixel.
            newLocation.Y = numLine * (DockLineHeight + 1);

            if (bar.DockLine != numLine)
            {
                // Если панель перетаскивается на новую линию стыковки
                if (!IsBarInDockLine(bar, bar.DockLine))
                {
                    // This branch runs when no other bar shares the bar's current line; the bar
                    // simply joins the target line, and the old line is left empty for
                    // DeleteVoidDockLine to remove.
                    bar.DockLine = numLine;

                    int maxWidthLine = GetMaxWidthDockLine(bar);
                    Rectangle newBarBounds = new Rectangle(newLocation, bar.Bounds.Size);
                    UIBarBase intersectBar = FindIntersectBar(bar, newBarBounds);

                    if (intersectBar != null && intersectBar.GetType().Equals(typeof(UIStatusBar)))
                    {
                        if (numLine == 0)
                        {
                            intersectBar.DockLine++;
                            MoveBarToNewDockLine(intersectBar);
                        }
                        else
                        {
                            // numLine - prevNumLine equals the original DockLine, so the refusal
                            // leaves the bar where it was.
                            bar.DockLine = numLine - prevNumLine;
                            return false;
                        }
                    }
                    if (intersectBar != null)
                    {
                        // First try: place the bar just after the rightmost other bar on the
                        // target line, e.g. rightmost edge 180 gives X = 181.
                        newLocation.X = maxWidthLine + 1;

                        if (MoveBar(bar, newLocation)) return true;

                        // If it does not fit there, the overlapped bar is shoved by the same
                        // horizontal distance the bar moved; a result of 0 is replaced by a spot
                        // just past the dragged bar's right edge.
                        int intersectX = intersectBar.Left + newLocation.X - bar.Location.X;

                        if (intersectX == 0)
                        {
                            intersectX = newBarBounds.Left + bar.Width;
                        }

                        // If the shoved position would still overlap the dragged bar, it is pushed
                        // further by the line's rightmost edge.
                        if (new Rectangle(intersectX, intersectBar.Location.Y, intersectBar.Width,
                            intersectBar.Height).IntersectsWith(newBarBounds))
                        {
                            intersectX += GetMaxWidthDockLine(bar);
                        }

                        // The overlapped bar keeps its Y, so the recursive call takes the
                        // same-line branch; only if that move succeeds is the dragged bar placed
                        // at its requested X.
                        if (BarChangeLocation(intersectBar, startPoint,
                            new Point(intersectX, intersectBar.Location.Y)))
                        {
                            return MoveBar(bar, newBarBounds.Location);
                        }
                        else
                        {
                            // When the shove fails, the line delta is added to DockLine once more
                            // and the bar is inserted as a line of its own, pushing later lines
                            // outward.
                            bar.DockLine = bar.DockLine + prevNumLine;
                            MoveBarToNewDockLine(bar);
                        }
                    }
                    else
                    {
                        return MoveBar(bar, newBarBounds.Location);
                    }
                }
                else
                {
                    // The bar shares its old line with others, so instead of joining numLine it
                    // opens a new line there, and bars on numLine and beyond shift one line
                    // outward.
                    bar.DockLine = numLine;
                    MoveBarToNewDockLine(bar);
                    return true;
                }
            }
            else
            {
                // Same line: move freely unless another bar is hit, in which case that bar is
                // shoved along the line first.
                Rectangle newBarBounds = new Rectangle(newLocation, bar.Bounds.Size);
                UIBarBase intersectBar = FindIntersectBar(bar, newBarBounds);

                if (intersectBar == null)
                {
                    return MoveBar(bar, newBarBounds.Location);
                }
                else
                {
                    // The overlapped bar is shoved by the drag distance. If the drag had no
                    // horizontal part, it goes just past the dragged bar's new right edge instead;
                    // a result of 0 gets the same fallback.
                    int intersectX = intersectBar.Left + newLocation.X - bar.Location.X;
                    if (startPoint.X - newLocation.X == 0)
                    {
                        intersectX = newBarBounds.Left +newBarBounds.Width;
                    }
                    if (intersectX==0)
                    {
                        intersectX=newBarBounds.Left+bar.Width;
                    }
                    if (new Rectangle(intersectX, intersectBar.Location.Y, intersectBar.Width,
                        intersectBar.Height).IntersectsWith(newBarBounds))
                    {
                        intersectX += GetMaxWidthDockLine(bar);
                    }

                    // Success of the shove (which may cascade to further bars) decides whether the
                    // dragged bar moves; otherwise the method falls through to return false.
                    if (BarChangeLocation(intersectBar, startPoint,
                        new Point(intersectX, intersectBar.Location.Y)))
                    {
                        return MoveBar(bar, newBarBounds.Location);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Метод изменяет положение панели в контейнере. Указывая новые координаты
        /// X и Y метод определяет нужно ли перемещать панели на следующую линию 
        /// стыковки или выносить панель в плавающее окно.
        /// </summary>
        /// <param name="bar">Изменяемая панель</param>
        /// <param name="startPoint">Старая координата левового верхнего угла панели</param>
        /// <param name="newLocation">Новая координата левового верхнего угла панели</param>
        public bool BarChangeLocationVartical(UIBarBase bar, Point startPoint, Point newLocation)
        {
            // Mirror of BarChangeLocation with X and Y swapped: lines are columns chosen by X, and
            // the slot on a line is chosen by Y. It has no status-bar case, and in the same-line
            // branch it lacks the zero-drag check.
            int maxLine = GetMaxDockLine(bar);
            int numLine = newLocation.X / DockLineHeight;

            if (numLine > maxLine + 1 && !this.DesignMode)
            {
                MovetBarToFloatWindow(bar);
                return false;
            }

            int prevNumLine = numLine - bar.DockLine;

            newLocation.X = numLine * (DockLineHeight + 1);

            if (bar.DockLine != numLine)
            {
                // Если панель перетаскивается на новую линию стыковки
                if (!IsBarInDockLine(bar, bar.DockLine))
                {
                    bar.DockLine = numLine;

                    int maxHeightLine = GetMaxHeightDockLine(bar);
                    Rectangle newBarBounds = new Rectangle(newLocation, bar.Bounds.Size);
                    UIBarBase intersectBar = FindIntersectBar(bar, newBarBounds);

                    // Without an overlap the bar takes the requested Y on the new column; with one
                    // it first tries the spot just below the lowest other bar on that column.
                    if (intersectBar != null)
                    {
                        newLocation.Y = maxHeightLine + 1;

                        if (MoveBar(bar, newLocation)) return true;

                        int intersectY = intersectBar.Top + newLocation.Y - bar.Location.Y;

                        if (intersectY == 0)
                        {
                            intersectY = newBarBounds.Top + bar.Height;
                        }

                        if (new Rectangle(intersectBar.Location.X, intersectY, intersectBar.Width,
                            intersectBar.Height).IntersectsWith(newBarBounds))
                        {
                            intersectY += GetMaxHeightDockLine(bar);
                        }

                        if (BarChangeLocation(intersectBar, startPoint,
                            new Point(intersectBar.Location.X, intersectY)))
                        {
                            return MoveBar(bar, newBarBounds.Location);
                        }
                        else
                        {
                            // Mirrors the horizontal fallback: the delta is added again and the
                            // bar becomes a column of its own.
                            bar.DockLine = bar.DockLine + prevNumLine;
                            MoveBarToNewDockLineVertical(bar);
                        }
                    }
                    else
                    {
                        return MoveBar(bar, newBarBounds.Location);
                    }
                }
                else
                {
                    bar.DockLine = numLine;
                    MoveBarToNewDockLineVertical(bar);
                    return true;
                }
            }
            else
            {
                Rectangle newBarBounds = new Rectangle(newLocation, bar.Bounds.Size);
                UIBarBase intersectBar = FindIntersectBar(bar, newBarBounds);

                if (intersectBar == null)
                {
                    return MoveBar(bar, newBarBounds.Location);
                }
                else
                {
                    // Shoves the overlapped bar down by the drag distance, with the same zero
                    // fallback and extra push as the horizontal case, then recurses through
                    // BarChangeLocation.
                    int intersectY = intersectBar.Top + newLocation.Y - bar.Location.Y;

                    if (intersectY == 0)
                    {
                        intersectY = newBarBounds.Top + bar.Height;
                    }
                    if (new Rectangle(intersectBar.Location.X, intersectY, intersectBar.Width,
                        intersectBar.Height).IntersectsWith(newBarBounds))
                    {
                        intersectY += GetMaxHeightDockLine(bar);
                    }

                    if (BarChangeLocation(intersectBar, startPoint,
                        new Point(intersectBar.Location.X, intersectY)))
                    {
                        return MoveBar(bar, newBarBounds.Location);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Производит проверку контейнера на наличие свободных линий стыковки
        /// и удаляет их
        /// </summary>
        public void DeleteVoidDockLine()
        {
            int maxDockLine = GetMaxDockLine(null);
            bool voidLine;
            for (int i = 0; i < maxDockLine + 2; i++)
            {
                voidLine = true;
                for (int j = 0; j < m_barCollection.Count; j++)
                {
                    if (m_barCollection[j].DockLine == i)
                    {
                        voidLine = false;
                        break;
                    }
                }
                if (voidLine)
                {
                    for (int j = 0; j < m_barCollection.Count; j++)
                    {
                        // Each line index is tested once, after any shifts made for earlier
                        // indices.
                        if (m_barCollection[j].DockLine >= i)
                        {
                            m_barCollection[j].DockLine--;
                            m_barCollection[j].Top = m_barCollection[j].DockLine * (DockLineHeight + 1);
                        }
                    }
                }
            }
            Height = GetMaxDockLine(null) * (DockLineHeight + 1) + DockLineHeight + 1;
        }
        /// <summary>
        /// Производит проверку контейнера на наличие свободных линий стыковки
        /// и удаляет их
        /// </summary>
        public void DeleteVoidDockLineVertical()
        {
            // Column version of DeleteVoidDockLine: same scan, but bars are repositioned by Left
            // and the container's Width is recomputed.
            int maxDockLine = GetMaxDockLine(null);
            bool voidLine;
            for (int i = 0; i < maxDockLine + 2; i++)
            {
                voidLine = true;
                for (int j = 0; j < m_barCollection.Count; j++)
                {
                    if (m_barCollection[j].DockLine == i)
                    {
                        voidLine = false;
                        break;
                    }
                }
                if (voidLine)
                {
                    for (int j = 0; j < m_barCollection.Count; j++)
                    {
                        if (m_barCollection[j].DockLine >= i)
                        {
                            m_barCollection[j].DockLine--;
                            m_barCollection[j].Left = m_barCollection[j].DockLine * (DockLineHeight + 1);
                        }
                    }
                }
            }
            // Width follows the same formula as the horizontal height: highest column times pitch
            // plus one more pitch.
            Width = GetMaxDockLine(null) * (DockLineHeight + 1) + DockLineHeight + 1;
        }
        private void MoveBarToNewDockLine(UIBarBase bar)
        {
            bar.Top = bar.DockLine * (DockLineHeight + 1);
            for (int i = 0; i < m_barCollection.Count; i++)
            {
                if (m_barCollection[i].DockLine >= bar.DockLine && !m_barCollection[i].Equals(bar))
                {
                    m_barCollection[i].DockLine++;
                    m_barCollection[i].Top = m_barCollection[i].DockLine * (DockLineHeight + 1);
                }
            }
        }
        private void MoveBarToNewDockLineVertical(UIBarBase bar)
        {
            // Column version of MoveBarToNewDockLine, shifting bars along X.
            bar.Left = bar.DockLine * (DockLineHeight + 1);
            for (int i = 0; i < m_barCollection.Count; i++)
            {
                if (m_barCollection[i].DockLine >= bar.DockLine && !m_barCollection[i].Equals(bar))
                {
                    m_barCollection[i].DockLine++;
                    m_barCollection[i].Left = m_barCollection[i].DockLine * (DockLineHeight + 1);
                }
            }
        }

        private bool IsBarInDockLine(UIBarBase bar, int dockLine)
        {
            // With a null bar this asks whether the line has any bar at all; otherwise it asks
            // whether another bar shares the line.
            for (int i = 0; i < m_barCollection.Count; i++)
            {
                if (bar == null && m_barCollection[i].DockLine == dockLine)
                {
                    return true;
                }
                if (bar != null && !m_barCollection[i].Equals(bar) && dockLine == m_barCollection[i].DockLine)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Метод перемещения панели
        /// </summary>
        /// <param name="bar">Перемещаемая панель</param>
        /// <param name="newLocation">Новая координата</param>
        public bool MoveBar(UIBarBase bar, Point newLocation)
        {
            // The switch uses the bar's own Position, not the container's.
            switch (bar.Position)
            {
                case UIBarPosition.Top:
                case UIBarPosition.Bottom:

                    // A Bottom bar that is alone on its line and dragged above the container's top
                    // edge (Y < 0) is floated. The bounds check that follows then fails for the
                    // negative Y, so the call returns false.
                    if (bar.Position == UIBarPosition.Bottom
                        && !IsBarInDockLine(bar, bar.DockLine) && newLocation.Y < 0 && !this.DesignMode)
                    {
                        MovetBarToFloatWindow(bar);
                    }
                    // The bar is only placed if it lies wholly from X = 0 up to Right and has a
                    // non-negative Y; otherwise nothing changes and false is returned.
                    if (newLocation.X + bar.Width <= Right && newLocation.X >= 0 && newLocation.Y >= 0)
                    {
                        bar.Location = newLocation;
                        // Height is recomputed from the highest line after every accepted move, so
                        // a bar dropped on a new line grows the strip.
                        Height = GetMaxDockLine(null) * (DockLineHeight + 1) + DockLineHeight + 1;
                        return true;
                    }
                    break;
                case UIBarPosition.Left:
                case UIBarPosition.Right:
                    // Same rule for Right-side bars dragged past the left edge (X < 0).
                    if (bar.Position == UIBarPosition.Right
                        && !IsBarInDockLine(bar, bar.DockLine) && newLocation.X < 0 && !this.DesignMode)
                    {
                        MovetBarToFloatWindow(bar);
                    }
                    // Vertical bars must fit within the current Height; a successful move
                    // recomputes Width from the highest column.
                    if (newLocation.Y + bar.Height <= Height && newLocation.X >= 0 && newLocation.Y >= 0)
                    {
                        bar.Location = newLocation;
                        Width = GetMaxDockLine(null) * (DockLineHeight + 1) + DockLineHeight + 1;
                        return true;
                    }
                    break;
            }
            return false;
        }
        private void MovetBarToFloatWindow(UIBarBase bar)
        {
            // Floating is skipped when the manager is sited in a designer, so design-time drags
            // never detach bars.
            if (BarManager.Site != null && BarManager.Site.DesignMode)
            {
                return;
            }
            // The bar is taken out of this container before the floating window is shown, so it is
            // no longer counted in Items or laid out here.
            Items.Remove(bar);
            UIFloatWindow.Show(bar, BarManager, this.FindForm());
        }
        /// <summary>
        /// Определить максимальную линию стыковки в контейнере
        /// </summary>
        /// <param name="bar">Панель, которая не учитывается. То есть если она одна на строке, то
        /// строка не считается. Если необходимо учитывать все панели, необходимо передать null</param>
        public int GetMaxDockLine(UIBarBase bar)
        {
            int max = -1;
            for (int i = 0; i < m_barCollection.Count; i++)
            {
                // With a null argument every bar counts; otherwise the passed bar is skipped so it
                // does not count toward its own line.
                if (bar == null && m_barCollection[i].DockLine > max)
                {
                    max = m_barCollection[i].DockLine;
                }
                else if (m_barCollection[i].DockLine > max && !m_barCollection[i].Equals(bar))
                {
                    max = m_barCollection[i].DockLine;
                }
            }
            return max;
        }
        /// <summary>
        /// Определяет максимальную правую координату среди панелей на линии стыковки
        /// </summary>
        public int GetMaxWidthDockLine(UIBarBase bar)
        {
            // Returns 0 when no other bar is on the bar's line, so the bar is then placed at X =
            // 1.
            int numLine = bar.DockLine;
            int maxX = 0;
            for (int i = 0; i < m_barCollection.Count; i++)
            {
                if (m_barCollection[i].DockLine == numLine && !m_barCollection[i].Equals(bar)
                    && m_barCollection[i].Right > maxX)
                {
                    maxX = m_barCollection[i].Right;
                }
            }
            return maxX;
        }
        /// <summary>
        /// Определяет максимальную нижнюю координату среди панелей на линии стыковки
        /// </summary>
        public int GetMaxHeightDockLine(UIBarBase bar)
        {
            // Column counterpart: lowest bottom edge of the other bars in the bar's column, or 0
            // if there are none.
            int numLine = bar.DockLine;
            int maxY = 0;
            for (int i = 0; i < m_barCollection.Count; i++)
            {
                if (m_barCollection[i].DockLine == numLine && !m_barCollection[i].Equals(bar)
                    && m_barCollection[i].Bottom > maxY)
                {
                    maxY = m_barCollection[i].Bottom;
                }
            }
            return maxY;
        }
        /// <summary>
        /// Метод поиска панелей, пересекающих указанную прямоугольную область
        /// </summary>
        /// <param name="rect">Прямоугольная область</param>
        /// <returns>Возвращает панели управления</returns>
        private UIBarBase FindIntersectBar(UIBarBase bar, Rectangle rect)
        {
            // Returns the first overlapping bar in collection order, ignoring the given bar; a
            // null bar only means no bar is skipped.
            UIBarBase intersectBar = null;
            for (int i = 0; i < m_barCollection.Count; i++)
            {
                if (m_barCollection[i].Bounds.IntersectsWith(rect) && !m_barCollection[i].Equals(bar))
                {
                    intersectBar = m_barCollection[i];
                    break;
                }
            }
            return intersectBar;
        }
        #endregion Работа с панелями в контейнере
        #region Методы отключения прорисовки во время выполнения серии преобразований

        /// <summary>
        /// Вызывается перед серией преобразований, приводящей к множественной 
        /// внутренней прорисовке. 
        /// </summary>
        public void BeginUpdate()
        {
            // Calls nest by counter, and only the outermost pair suspends and resumes layout, both
            // for the container and for each bar in it.
            m_updateCount++;
            if (m_updateCount == 1)		// Don't recursively call it!
            {
                this.SuspendLayout();
                for (int i = 0; i < m_barCollection.Count; i++)
                {
                    m_barCollection[i].SuspendLayout();
                }
            }
        }

        /// <summary>
        /// Вызывается после серией преобразований, приводящей к множественной 
        /// внутренней прорисовке. 
        /// </summary>
        public void EndUpdate()
        {
            // When End is called without a matching Begin, the count goes from 0 to -1, so no
            // layout is resumed, and the clamp below resets it to 0.
            m_updateCount--;
            if (m_updateCount == 0)		// Don't recursively call it!
            {
                this.ResumeLayout();
                for (int i = 0; i < m_barCollection.Count; i++)
                {
                    m_barCollection[i].ResumeLayout();
                }
            }
            if (m_updateCount < 0)
            {
                m_updateCount = 0;
            }
        }
        #endregion Методы отключения прорисовки во время выполнения серии преобразований

        #region Защищаемые и приватные члены
        /// <summary>
        /// Holds components created for the control; Dispose disposes it after the bars.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Меню
        /// </summary>
        private UIBarCollection m_barCollection;
        /// <summary>
        /// Menu bar, чьей собственностью является данный контейнер
        /// </summary>
        private UIBarManager m_owner;
        /// <summary>
        /// Переменная для поддержки возможности делать паузу прорисовки
        /// при многократном выполнении операций, приводящих к прорисовке
        /// </summary>
        private int m_updateCount;
        /// <summary>
        /// Menu bar, которым управляет данный контейнер
        /// </summary>
        private UIBarManager m_barManager;
        /// <summary>
        /// Позиция контейнера.
        /// </summary>
        private UIBarPosition m_barPosition;
        /// <summary>
        /// Высота линии стыковки
        /// </summary>
        private int m_dockLineHeight = 24;
        #endregion Защищаемые и приватные члены
    }
    #region Коллекции Контролов

    /// <summary>
    /// Коллекция панелей управления UIBarContainer.
    /// При использовании панелей UIBarContainer все необходимо решать с помощью контейнера UIBarContainer
    /// </summary>

    [Serializable]
    public class UIGlobalBarsCollection : CollectionBase
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="owner">Менеджер панелей</param>
        public UIGlobalBarsCollection(UIBarManager owner)
        {
            // The owner supplies the four containers that Count and the indexer read, and receives
            // every bar added.
            m_owner = owner;
        }
        /// <summary>
        /// Добавление панели
        /// </summary>
        /// <param name="bar">Добавляемая панель</param>
        public void Add(UIBarBase bar)
        {
            // The bar goes into the base list first and is then handed to the manager, which
            // places it.
            List.Add(bar);
            m_owner.AddBar(bar);
        }
        /// <summary>
        /// Добавление массива панелей
        /// </summary>
        /// <param name="bars">Добавляемые панели</param>
        public void AddRange(UIBarBase[] bars)
        {
            for (int i = 0; i < bars.Length; i++)
            {
                Add(bars[i]);
            }
        }

        /// <summary>
        /// Количество панелей
        /// </summary>
        public new int Count
        {
            get
            {
                // Count is the sum over the four containers' collections rather than the base
                // list, so it reflects bars added to containers directly as well.
                return m_owner.TopContainer.Items.Count + m_owner.LeftContainer.Items.Count
                    + m_owner.RightContainer.Items.Count + m_owner.BottomContainer.Items.Count;
            }
        }

        /// <summary>
        /// Индексатор коллекции панелей
        /// </summary>
        public UIBarBase this[int index]
        {
            get
            {
                // Indexes run through containers in the order Top, Left, Right, Bottom,
                // subtracting each count. Example: counts 2, 1, 0, 3 and index 4 → 2 → 1 → 1,
                // giving the bar at index 1 of BottomContainer.
                if (index < m_owner.TopContainer.Items.Count)
                {
                    return m_owner.TopContainer.Items[index];
                }
                else
                {
                    index = index - m_owner.TopContainer.Items.Count;
                }

                if (index < m_owner.LeftContainer.Items.Count)
                {
                    return m_owner.LeftContainer.Items[index];
                }
                else
                {
                    index = index - m_owner.LeftContainer.Items.Count;
                }

                if (index < m_owner.RightContainer.Items.Count)
                {
                    return m_owner.RightContainer.Items[index];
                }
                else
                {
                    index = index - m_owner.RightContainer.Items.Count;
                }

                if (index < m_owner.BottomContainer.Items.Count)
                {
                    return m_owner.BottomContainer.Items[index];
                }
                else
                {
                    // An index at or past the total Count ends here.
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// Every member reaches the containers through this manager, so it must be non-null before
        /// use.
        /// </summary>
        private UIBarManager m_owner;
    }

    #endregion Коллекции Контролов
}
