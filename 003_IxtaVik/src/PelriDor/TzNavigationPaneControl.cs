/*
 * Inner container of a navigation pane that stacks the pane's items vertically with a border gap
 * around each and paints a horizontal gradient from the schema's two pane colors behind them.
 * UpdateControl redoes layout, gradient and repaint together and is triggered by border width
 * changes, item resize events, its own resize and schema changes. Its height is the sum of item
 * heights and gaps, and its width follows the pane's client width, narrowed by the scroll bar
 * width when the items are taller than the pane.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;


namespace PelriDor
{
    public class TzNavigationPaneControl : System.Windows.Forms.UserControl
    {
        #region Construction

        public TzNavigationPaneControl()
            : base()
        {
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// The pane is assigned before InitControl, which subscribes to the pane's item collection.
        /// </summary>
        public TzNavigationPaneControl(TzNavigationPane xpPane)
            : base()
        {
            this.TzNavigationPane = xpPane;
            InitializeComponent();
            InitControl();
        }

        #endregion

        #region Properties

        public TzNavigationPane TzNavigationPane
        {
            get { return m_TzNavigationPane; }
            set { m_TzNavigationPane = value; }
        }

        /// <summary>
        /// Setting it triggers a full relayout; ApplySchema replaces it with the schema value on
        /// every schema change.
        /// </summary>
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set
            {
                m_borderWidth = value;
                UpdateControl();
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Order matters: ResizeContainer sets m_rect, which CreateBrush uses to size the gradient,
        /// before the repaint.
        /// </summary>
        internal void UpdateControl()
        {
            ResizeContainer();
            CreateBrush();
            this.Invalidate();
        }
        
        private void InitControl()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            
            this.TzNavigationPane.Items.ItemResize += new EventHandler(Items_ItemResize);
            UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
            ApplySchema();
        }

        private void ApplySchema()
        {
            #region ApplySchema
            m_borderWidth = UISchema.Current.NavigationPaneBorderWidth;
            UpdateControl();
            #endregion
        }

        /// <summary>
        /// Two passes: the first sums heights to decide whether a scroll bar will appear, the
        /// second places items in the width left after reserving it. Example: border 5 with items
        /// 30 and 40 high gives 5 + 35 + 45 = 85; a pane client height of 80 reserves the scroll
        /// bar.
        /// </summary>
        private void ResizeContainer()
        {
            // Определения внешних границ контрола для скролла.
            // Резервное место для скроллинга вычисляется в первую очередь, 
            // нам нужно определить, как он влияет на контрол
            #region Determine client area for scroller
            this.SuspendLayout();
            int scrollerWidth = 0;

            int neededHeight = m_borderWidth;
            foreach (TzNavigationPaneItem btn in this.TzNavigationPane.Items)
                neededHeight += (btn.Height + m_borderWidth);

            if (neededHeight > this.TzNavigationPane.ClientSize.Height)
                scrollerWidth = SystemInformation.VerticalScrollBarWidth;
            #endregion

            #region Reposition & resize items
            neededHeight = m_borderWidth;

            foreach (TzNavigationPaneItem btn in this.TzNavigationPane.Items)
            {
                btn.Location = new Point(m_borderWidth, neededHeight);
                // Item width is the pane client width minus both borders and any scroll bar, e.g.
                // 200 - 10 - 17 = 173 with a 17-pixel bar.
                btn.Width = this.TzNavigationPane.ClientSize.Width - (m_borderWidth * 2) - scrollerWidth;
                neededHeight += (btn.Height + m_borderWidth);
            }
            #endregion

            // Changing Height or Width raises OnResize and so another UpdateControl; it settles
            // once the computed size equals the current one.
            this.Height = neededHeight;
            this.Width = this.TzNavigationPane.ClientSize.Width - scrollerWidth - 2;
            this.ResumeLayout(false);

            // update drawing rectangle
            m_rect = new Rectangle(0, 0, this.Width, this.Height);
        }

        /// <summary>
        /// The old brush is disposed before replacement. A LinearGradientBrush cannot be built from
        /// an empty rectangle, so m_brush stays null then and OnPaintBackground falls back to the
        /// base painting.
        /// </summary>
        private void CreateBrush()
        {
            // Освобождаем старый градиент
            if (m_brush != null)
            {
                m_brush.Dispose();
                m_brush = null;
            }

            // Создаем новый градиент, если размеры корректны
            if (m_rect.Width > 0 && m_rect.Height > 0)
            {
                m_brush = new LinearGradientBrush(m_rect,
                    UISchema.Current.NavigationPaneBackColorOne,
                    UISchema.Current.NavigationPaneBackColorTwo,
                    LinearGradientMode.Horizontal);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateControl();
        }

        /// <summary>
        /// Fills only m_rect, which spans the control from its origin at the size last computed by
        /// ResizeContainer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (m_rect.Width > 0 && m_rect.Height > 0)
            {
                // Отрисовываем градиентный фон корректного размера
                Graphics g = pevent.Graphics;
                g.FillRectangle(m_brush, m_rect);
            }
            else
                base.OnPaintBackground(pevent);
        }

        #endregion

        #region Resource clean-up

        /// <summary>
        /// Detaching from the pane's item event and the static schema event stops either from
        /// calling into or keeping alive a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Освобождаем градиент кисти
                if (m_brush != null)
                {
                    m_brush.Dispose();
                    m_brush = null;
                }

                // Отцепляемся от событий
                this.TzNavigationPane.Items.ItemResize -= new EventHandler(Items_ItemResize);
                UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);

                // Очищаем компоненты контрола
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event handlers

        private void UISchema_SchemaChanged()
        {
            ApplySchema();
        }

        private void Items_ItemResize(object sender, EventArgs e)
        {
            UpdateControl();
        }

        #endregion

        #region UI Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
       
        /// <summary>
        /// Default gap until the constructor's ApplySchema replaces it with the schema value.
        /// </summary>
        private int m_borderWidth = 5;

        private TzNavigationPane m_TzNavigationPane;
        
        private System.ComponentModel.Container components = null;
        
        private LinearGradientBrush m_brush;

        private Rectangle m_rect;
    }
}
