/*
 * Describes one grid column: its name, caption, width, visibility, alignment, sort and filter
 * state, and the control used to edit its cells. Setters that change what the grid shows report
 * back to the owning TzGrid through its Grid_* methods, but only once the column is attached
 * through the internal Grid property; before that, changes are just stored. The caption is also
 * held in a TzLocalizationString, whose events rewrite Caption and ask the grid to update bounds.
 * Filter state is written only through SetFilter and DisableFilter. Dispose detaches the grid,
 * disposes the edit control and unhooks the localization handlers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
    [TzCustomConfigClass]
    public class TzColumn : IDisposable
    {
        #region private members

        /// <summary>
        /// Localization holder for the caption, built in Init from whatever Caption is at that
        /// moment; CaptionID and Description read through it, and its LocalizeString event writes
        /// back into Caption.
        /// </summary>
        private TzLocalizationString t_Caption;
        private TzGrid grid;
        private object tag;
        private bool m_isEqual = true;
        private bool m_isInvert = false;
        /// <summary>
        /// True while the edit control is the lazily created TzGridEdit; the EditControl setter
        /// clears it for good once another control is supplied.
        /// </summary>
        private bool defaultEditControl = true;
        /// <summary>
        /// Stays -1 until set through OrderNumber; nothing in this class changes it on its own.
        /// </summary>
        private int orderNumber = -1;
        private bool allowFiltering = true;
        private bool canResize = true;
        private bool allowSort = true;
        /// <summary>
        /// Single filter value, set only by the single-value SetFilter, which nulls both bounds, so
        /// a column carries either a value filter or a range, never both at once.
        /// </summary>
        private object filter = null;
        /// <summary>
        /// Range bounds, set together by the range SetFilter; either may be null, e.g.
        /// SetFilter(10, null, ...) leaves only minValue set and Filtered still reports true.
        /// </summary>
        private object minValue = null;
        private object maxValue = null;
        private bool canEdit = true;
        private Control editControl = null;
        /// <summary>
        /// The built-in editor, kept in its own field so that TextAlign changes can be pushed to
        /// it; editControl may point to it or to a control supplied through EditControl.
        /// </summary>
        private TzGridEdit _edit = null;

        private string name = string.Empty;
        private string caption = string.Empty;
        private bool visible = true;
        /// <summary>
        /// Starts at 50; the Width setter keeps it from going negative.
        /// </summary>
        private int width = 50;
        private Color backColor = Color.Empty;
        private SortOrder sortType = SortOrder.None;
        private HorizontalAlignment textAlign = HorizontalAlignment.Left;
        #endregion

        #region public members

        [Browsable(false)]
        public bool DefaultEditControl
        {
            get
            {
                return defaultEditControl;
            }
        }

        [Browsable(false)]
        public object Filter
        {
            get
            {
                return filter;
            }
        }

        [Browsable(false)]
        public object MinValue
        {
            get
            {
                return minValue;
            }
        }

        [Browsable(false)]
        public object MaxValue
        {
            get
            {
                return maxValue;
            }
        }

        [Browsable(false)]
        public bool IsEqual
        {
            get
            {
                return m_isEqual;
            }
        }

        [Browsable(false)]
        public bool IsInvert
        {
            get
            {
                return m_isInvert;
            }
        }

        [Browsable(false)]
        public bool Filtered
        {
            get
            {
                // True when any of the three filter fields is non-null; DisableFilter nulls all
                // three, which is what makes this false again.
                if ((filter == null) && (minValue == null) && (maxValue == null))
                    return false;
                return true;
            }
        }

        [Browsable(false)]
        public Control EditControl
        {
            get
            {
                // Lazy creation: the first read builds a TzGridEdit for the current grid, aligned
                // like the column and named from the column name at that moment, so a column
                // "Price" gets "Price_edit" and later renames don't reach it.
                if (editControl == null)
                {
                    _edit = new TzGridEdit(Grid);
                    _edit.TextAlign = TextAlign;
                    _edit.TabStop = false;
                    _edit.Name = Name + "_edit";

                    this.editControl = _edit;
                }
                return editControl;
            }
            set
            {
                // Null or the current control is ignored, so this setter can't clear the editor.
                if ((value != null) && (value != editControl))
                {
                    if (!(value is IControlsInfo))
                        throw new Exception("Edit control must implements interface IControlsInfo !");

                    // The previous editor, default or supplied, is disposed before the new one is
                    // stored, so callers must not keep using it.
                    if (editControl != null)
                    {
                        editControl.Dispose();
                        editControl = null;
                    }

                    defaultEditControl = false;

                    editControl = value;

                    // A new editor is added to the grid hidden, and only if the grid doesn't hold
                    // it yet; with no grid attached it is stored but not added.
                    if ((Grid != null) && (!Grid.Controls.Contains(editControl)))
                    {
                        editControl.Visible = false;
                        Grid.Controls.Add(editControl);
                    }
                }
            }
        }

        [Browsable(false)]
        public IControlsInfo IEditInfo
        {
            get
            {
                // Goes through the EditControl getter, so reading this creates the default editor
                // if none exists yet.
                return EditControl as IControlsInfo;
            }
        }

        [Browsable(false)]
        [TzConfigItem]
        public SortOrder SortType
        {
            get
            {
                return sortType;
            }
            set
            {
                // When AllowSort is false any assignment is ignored, and assigning the current
                // order doesn't call Grid_Sorted.
                if ((sortType != value) && (AllowSort))
                {
                    sortType = value;
                    if (Grid != null)
                        Grid.Grid_Sorted(this);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int CaptionID
        {
            get
            {
                return t_Caption.LocalizationID;
            }
            set
            {
                t_Caption.LocalizationID = value;
            }
        }

        [Browsable(false)]
        [TzConfigItem]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OrderNumber
        {
            get
            {
                return orderNumber;
            }
            set
            {
                orderNumber = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Description
        {
            get
            {
                return t_Caption.ToolTipText;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal TzGrid Grid
        {
            get
            {
                return grid;
            }
            set
            {
                grid = value;
            }
        }

        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        [Category("Behavior")]
        public bool AllowFiltering
        {
            get
            {
                return allowFiltering;
            }
            set
            {
                // Only a real change reaches Grid_FilterAllowChanged; stored filter values are
                // left as they are either way.
                if (allowFiltering != value)
                {
                    allowFiltering = value;
                    if (Grid != null)
                        Grid.Grid_FilterAllowChanged(this);
                }
            }
        }

        [Category("Behavior")]
        public bool AllowResize
        {
            get
            {
                return canResize;
            }
            set
            {
                canResize = value;
            }
        }

        [Category("Behavior")]
        public bool AllowSort
        {
            get
            {
                return allowSort;
            }
            set
            {
                allowSort = value;
            }
        }

        [Category("Behavior")]
        public bool AllowEdit
        {
            get
            {
                return canEdit;
            }
            set
            {
                if (value != canEdit)
                {
                    canEdit = value;
                }
            }
        }

        [Category("Appearance")]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return textAlign;
            }
            set
            {
                textAlign = value;
                // _edit is set only by the EditControl getter, so alignment reaches the default
                // editor and not a supplied control.
                if (_edit != null)
                {
                    _edit.TextAlign = value;
                }
            }
        }

        [Category("Design")]
        [Description("Get or set name of column. Must be unique")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // OnNameChanged runs only on a real change and tells the grid through
                // Grid_ColumnNameChanged.
                if (value != name)
                {
                    name = value;
                    OnNameChanged();
                }
            }
        }

        [Category("Appearance")]
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                // Caption changes, including those made by localization, go through
                // OnCaptionChanged, which uses the same grid call as a name change.
                if (value != caption)
                {
                    caption = value;
                    OnCaptionChanged();
                }
            }
        }

        [TzConfigItem]
        [Category("Appearance")]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                if (value != visible)
                {
                    visible = value;
                    OnVisibleChanged();
                }
            }
        }

        [Category("Appearance")]
        [TzConfigItem]
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                // Negative widths are ignored without notice: setting -5 on a new column leaves it
                // at 50 and the grid hears nothing.
                if ((value != width) && (value >= 0))
                {
                    width = value;
                    OnWidthChanged();
                }
            }
        }

        [Category("Appearance")]
        public Color BackColor
        {
            set
            {
                // A new back colour is reported through OnWidthChanged, so the grid receives it as
                // Grid_ColumnWidthChanged.
                if (value != backColor)
                {
                    backColor = value;
                    OnWidthChanged();
                }
            }
            get
            {
                return backColor;
            }
        }
        #endregion

        #region constructors \ destructor

        public TzColumn()
        {
            // Caption is still empty here, so the localization holder starts from an empty string.
            Init();
        }

        public TzColumn(string Name, string Caption)
        {
            // The name goes straight into the field, so OnNameChanged isn't raised; Caption goes
            // through its setter, but with no grid attached that only stores it, and Init then
            // builds t_Caption from it.
            name = Name;
            this.Caption = Caption;

            Init();
        }

        #endregion

        #region private

        private void Init()
        {
            t_Caption = new TzLocalizationString(Caption);
            // Both handlers are detached in Done with matching delegates before the holder is
            // disposed.
            t_Caption.LocalizeString += new TzLocalizeStringEventHandler(t_Caption_LocalizeString);
            t_Caption.UpdateBoundsRequired += new TzLocalizeStringEventHandler(t_Caption_UpdateBoundsRequired);
        }

        private void Done()
        {
            // Dropping the grid link stops the disposed column from reporting to the grid.
            this.grid = null;

            if (editControl != null)
            {
                IDisposable _disp = editControl;
                _disp.Dispose();
                editControl = null;
            }

            // Handlers come off before t_Caption is disposed, so its events can no longer reach
            // this column; a second Dispose finds both fields null and does nothing.
            if (t_Caption != null)
            {
                t_Caption.LocalizeString -= new TzLocalizeStringEventHandler(t_Caption_LocalizeString);
                t_Caption.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(t_Caption_UpdateBoundsRequired);
                t_Caption.Dispose();
                t_Caption = null;
            }
        }

        #endregion

        #region public

        public TzColumn Clone()
        {
            // Copies edit, resize, sort permission, caption, name, alignment, visibility and
            // width; the copy has no grid or filter, keeps the default sort order, order number
            // and back colour, and its localization holder was built from the empty caption in
            // Init.
            TzColumn column = new TzColumn();
            column.AllowEdit = AllowEdit;
            column.AllowResize = AllowResize;
            column.AllowSort = AllowSort;
            column.Caption = Caption;
            column.Name = Name;
            column.TextAlign = TextAlign;
            column.Visible = Visible;
            column.Width = Width;

            return column;
        }

        #endregion

        #region protected

        protected void OnNameChanged()
        {
            // Without a grid, name and caption changes are only stored.
            if (Grid != null)
                Grid.Grid_ColumnNameChanged(this);
        }

        protected void OnCaptionChanged()
        {
            if (Grid != null)
                Grid.Grid_ColumnNameChanged(this);
        }

        protected void OnWidthChanged()
        {
            if (Grid != null)
                Grid.Grid_ColumnWidthChanged(this);
        }

        protected void OnVisibleChanged()
        {
            if (Grid != null)
                Grid.Grid_ColumnVisibleChanged(this);
        }

        #endregion

        #region internal

        /// <summary>
        /// Clears value and range but leaves IsEqual and IsInvert as last set.
        /// </summary>
        internal void DisableFilter()
        {
            filter = null;
            minValue = null;
            maxValue = null;
        }

        /// <summary>
        /// Range form: stores both bounds and clears the single value.
        /// </summary>
        internal void SetFilter(object minValue, object maxValue, bool isEqual, bool isInvert)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            filter = null;
            m_isEqual = isEqual;
            m_isInvert = isInvert;
        }

        /// <summary>
        /// Single-value form: stores the value and clears both bounds.
        /// </summary>
        internal void SetFilter(object value, bool isEqual, bool isInvert)
        {
            this.filter = value;
            minValue = maxValue = null;
            m_isEqual = isEqual;
            m_isInvert = isInvert;
        }

        #endregion

        #region event handlers

        private void t_Caption_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            // Writing Caption here triggers OnCaptionChanged, e.g. a localized "&Price" becomes
            // "Price" and the grid is told the name changed.
            Caption = args.Text.Replace("&", "");//datagrid doesn't respect the ampersand operator
        }

        private void t_Caption_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            // Forwarded only while attached to a grid.
            if (Grid != null)
                Grid.Grid_UpdateBounds(this);
        }

        #endregion

        #region Implementation of IDisposable

        private void Dispose(bool disposable)
        {
            // Only the true path does anything, and Dispose always passes true.
            if (disposable == true)
            {
                Done();
            }
        }

        /// <summary>
        /// Disposing this object
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        #endregion
    }
}
