/*
 * Represents one configurable data view over a table, made up of per-item select, criteria and
 * order settings, view metadata in a TzDataRow, and paging and report info in a one-row DataTable.
 * Init builds the info table with defaults, creates one TzDataViewItem per distinct enum value
 * from the item enum type, and normalizes the ordering. FillData (and Create) load a DataSet:
 * first the view row and info, then select, order and criteria tables, then the views and reports
 * lists. PrepareDataSet writes the same tables back out. SetSelectField, SetCriteriaField and
 * SetOrderField push each item's settings into the filter, criteria and order builders.
 */
using System;
using System.Collections;
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// Also derives from Attribute, so an instance can be declared on an enum member and later
    /// fetched by Create through TzAttributProvider.
    /// </summary>
    public class TzDataView : Attribute, IEnumerable
    {
        /// <summary>
        /// Top value written by CreateRow for STATIC views.
        /// </summary>
        public const int DefaultTopValue = 100;
        /// <summary>
        /// Smallest positive limit the TopValue setter will store; positive values below it are
        /// raised to it.
        /// </summary>
        public const int MinimumTopValue = 10;
        /// <summary>
        /// Initial bufferSize in the info table; GetSelectIndexes builds a window of twice this
        /// size around StartIndex.
        /// </summary>
        public const int DefaultBufferSize = 100;

        //*** PROPERTIES
        private Hashtable m_itemHashTable;
        /// <summary>
        /// Maps a criteria GroupID to an ArrayList of the items in that group; only items whose
        /// CriteriaField.GroupID is not -1 are registered, by Add.
        /// </summary>
        private Hashtable m_htGroups;
        /// <summary>
        /// Holds the persisted view values (id, name, comment, state, top value, immediate flag)
        /// that the value properties read and write.
        /// </summary>
        private TzDataRow m_dataRow;
        private string tableName;

        /// <summary>
        /// List of other stored views, exchanged with DataSets under the table name "DataViews".
        /// </summary>
        private TzDataTable m_viewsTable;

        private TzTable m_table;
        private Type m_enumType;
        private DataTable m_infoTable;
        /// <summary>
        /// One Guid column "entryID"; any row here switches IsLastEntriesMode on.
        /// </summary>
        private DataTable m_lastEnties;
        /// <summary>
        /// One Int32 column "itemNum", filled by AddSelectedItem or replaced wholesale by
        /// RefreshDataView.
        /// </summary>
        private DataTable m_selectedItems;
        private bool m_saveRequired;

        /// <summary>
        /// Both dates start at construction time and are overwritten by SetCriteriaField.
        /// </summary>
        public DateTime m_beginDate = DateTime.Now;
        public DateTime m_endDate = DateTime.Now;
        public TzDataViewMode m_mode;

        /// <summary>
        /// When null, FilterView falls back to whether any items exist; the four-argument
        /// constructor fixes it instead.
        /// </summary>
        private bool? m_filteredView = null;

        //*** CONSTRUCTOR
        public TzDataView(TzTable table, TzDataViewEnum dvEnum, Type enumType)
        {
            // Table must be assigned before Init, because Init reads Table to compute tableName.
            m_table = table;
            m_enumType = enumType;
            Init(dvEnum);
        }

        public TzDataView(TzTable table, TzDataViewEnum dvEnum, Type enumType, bool filteredView)
        {
            m_table = table;
            m_enumType = enumType;
            // Set before Init so the flag is in place as soon as items are created.
            m_filteredView = filteredView;
            Init(dvEnum);
        }

        //*** PUBLIC PROPERTIES
        public TzTable Table
        {
            get { return m_table; }
        }

        public string TableName
        {
            get { return tableName; }
        }

        public DataTable LastEntriesTable
        {
            get { return m_lastEnties; }
        }

        public DataTable SelectedItems
        {
            get { return m_selectedItems; }
        }

        public bool IsLastEntriesMode
        {
            // Only the row count matters; the entry values are not inspected.
            get { return m_lastEnties.Rows.Count > 0; }
        }

        public TzDataTable ViewsTable
        {
            get { return m_viewsTable; }
        }

        public DataTable ReportsTable
        {
            // Returns the same table instance that SetReportsTable refills and PrepareDataSet
            // copies.
            get { return m_reportsTable; }
        }

        //***  INTERNAL PROPERTIES
        private TzDataRow DataRow
        {
            get { return m_dataRow; }
        }

        public bool TopSelectionMode
        {
            get
            {
                // The TopValue setter stores either 0 or a value of at least MinimumTopValue, so
                // any positive value means a row limit is in force.
                return (TopValue > 0);
            }
        }

        public TzReportType[] ReportTypes
        {
            get { return m_reportType; }
        }

        public DataTable Info
        {
            get { return m_infoTable; }
        }

        public bool SaveRequired
        {
            get { return m_saveRequired; }
            set { m_saveRequired = value; }
        }

        public bool TempFilter
        {
            get
            {
                // A filter is temporary exactly when the view state is TEMP.
                return (State == TzDataViewState.TEMP);
            }
        }


        public DateTime BeginDate
        {
            get { return m_beginDate; }
            set { m_beginDate = value; }
        }

        public DateTime EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        public Enum ImmediateCriteriaField
        {
            get
            {
                // When immediate mode is off this is always null; otherwise the subclass hook
                // decides, and the base hook also returns null.
                if (!UseImmediate)
                {
                    return null;
                }
                return OnGetImmediateField();
            }
        }

        public bool FilterView
        {
            get
            {
                // An explicit constructor flag wins; otherwise a view counts as filtered once it
                // has at least one item.
                if (m_filteredView != null)
                {
                    return (bool)m_filteredView;
                }

                return (Count > 0);
            }
        }

        //*** PUBLIC VALUE PROPERTIES
        public Guid ID
        {
            get
            {
                // Reads the Guid from the dataViewID column of the view row.
                return m_dataRow[TzDataViewFilter.dataViewID].GuidValue;
            }

            set
            {
                m_dataRow[TzDataViewFilter.dataViewID].Value = value;
            }
        }


        public int UserFID
        {
            get { return m_dataRow[TzDataViewFilter.userFID].IntValue; }

            set { m_dataRow[TzDataViewFilter.userFID].Value = value; }
        }

        public int ClientFID
        {
            get { return m_dataRow[TzDataViewFilter.clientFID].IntValue; }

            set { m_dataRow[TzDataViewFilter.clientFID].Value = value; }

        }
        public int TopValue
        {
            get { return m_dataRow[TzDataViewFilter.topValue].IntValue; }

            set
            {
                // Non-positive input becomes 0 (no limit), and small positive input is raised to
                // the minimum: -5 stores 0, 3 stores 10, 50 stores 50.
                int ValueBuff = value;
                
                if (ValueBuff > 0) 
                {                   
                    if (ValueBuff < MinimumTopValue) ValueBuff = MinimumTopValue;
                }

                else ValueBuff = 0;
                
                m_dataRow[TzDataViewFilter.topValue].Value = ValueBuff;
            }
        }

        public bool UseImmediate
        {
            get { return m_dataRow[TzDataViewFilter.useImmediate].BooleanValue; }

            set { m_dataRow[TzDataViewFilter.useImmediate].Value = value; }
        }

        public string Name
        {
            get { return m_dataRow[TzDataViewFilter.name].StringTrimValue; }

            set { m_dataRow[TzDataViewFilter.name].Value = value; }
        }

        public string Comment
        {
            get { return m_dataRow[TzDataViewFilter.comment].StringTrimValue; }

            set { m_dataRow[TzDataViewFilter.comment].Value = value; }
        }


        public bool Default
        {
            get { return m_dataRow[TzDataViewFilter.isDefault].BooleanValue; }

            set { m_dataRow[TzDataViewFilter.isDefault].Value = value; }
        }

        public TzDataViewEnum DataViewEnum
        {
            // Stored as an Int32 through Convert.ToInt32 in the setter; the getter casts the raw
            // column value back to the enum.
            get { return (TzDataViewEnum)m_dataRow[TzDataViewFilter.dataViewEnumFID].Value; }

            set { m_dataRow[TzDataViewFilter.dataViewEnumFID].Value = Convert.ToInt32(value); }
        }
        
        public TzDataViewState State
        {
            get
            {
                return (TzDataViewState)m_dataRow[TzDataViewFilter.state].IntValue;
            }
            set
            {
                // Nothing happens when the stored value already matches, so hooks fire only on a
                // real change.
                if (m_dataRow[TzDataViewFilter.state].IntValue != (int)value)
                {
                    // State here still returns the old value because the row is not written yet,
                    // so this catches moves both into and out of STATIC.
                    if (State == TzDataViewState.STATIC || value == TzDataViewState.STATIC)
                    {
                        // Runs before the write; the base hook clears all criteria when the view
                        // is becoming STATIC.
                        OnBeforeStaticValueChanged(value == TzDataViewState.STATIC);
                        m_dataRow[TzDataViewFilter.state].Value = value;
                        OnStaticValueChanged(value == TzDataViewState.STATIC);
                    }
                    else
                    {
                        // Transitions between non-static states are written without hooks.
                        m_dataRow[TzDataViewFilter.state].Value = value;
                    }
                }
            }
        }

        public Guid DefaultID
        {
            // Init gives defaultID no default, so reading this before a value is assigned or
            // imported casts DBNull and throws InvalidCastException.
            get { return (Guid)m_infoTable.Rows[0]["defaultID"]; }
            set { m_infoTable.Rows[0]["defaultID"] = value; }
        }


        public int StartIndex
        {
            // Like the other info properties, this reads row 0 of m_infoTable, which Init
            // guarantees to exist.
            get { return (int)m_infoTable.Rows[0]["startIndex"]; }
            set { m_infoTable.Rows[0]["startIndex"] = value; }
        }


        public int BufferSize
        {
            get { return (int)m_infoTable.Rows[0]["bufferSize"]; }
            set { m_infoTable.Rows[0]["bufferSize"] = value; }
        }


        public int RowsCount
        {
            // Init sets -1 here, meaning no row count is known yet; GetSelectIndexes relies on a
            // real count.
            get { return (int)m_infoTable.Rows[0]["rowsCount"]; }
            set { m_infoTable.Rows[0]["rowsCount"] = value; }
        }


        public TzDataViewMode Mode
        {
            // Stored as Int32, so the getter casts through int before converting back to the enum.
            get { return (TzDataViewMode)(int)m_infoTable.Rows[0]["mode"]; }
            set { m_infoTable.Rows[0]["mode"] = (int)value; }
        }

        public TzDVActionEnum Action
        {
            // Starts as INIT from Init and is otherwise set from callers or imported info tables.
            get { return (TzDVActionEnum)(int)m_infoTable.Rows[0]["action"]; }
            set { m_infoTable.Rows[0]["action"] = (int)value; }
        }

        public bool WithSchema
        {
            get { return (bool)m_infoTable.Rows[0]["withSchema"]; }
            set { m_infoTable.Rows[0]["withSchema"] = value; }
        }

        public bool VirtualModeOn
        {
            get { return (bool)m_infoTable.Rows[0]["virtualModeOn"]; }
            set { m_infoTable.Rows[0]["virtualModeOn"] = value; }
        }
        
        public int ReportBodyFID
        {
            // -1, the Init default, means no report body is chosen; GetReportDataRow returns null
            // in that case.
            get { return (int)m_infoTable.Rows[0]["reportBodyFID"]; }
            set { m_infoTable.Rows[0]["reportBodyFID"] = value; }
        }

        //*** REPORT CONVEYOR
        public DataTable m_reportsTable;
        /// <summary>
        /// Filled once in Init from DataViewEnum, so it reflects the enum passed to the
        /// constructor.
        /// </summary>
        public TzReportType[] m_reportType;


        //*** INITIALIZATION
        private void Init(TzDataViewEnum dvEnum)
        {
            //INIT DATATABLE INFO
            m_infoTable = new DataTable("DataViewInfo");

            // These column names must match the ones used by the info properties and copied by
            // RefreshDataView.
            m_infoTable.Columns.Add("defaultID", typeof(System.Guid));//defaultID
            m_infoTable.Columns.Add("action", typeof(System.Int32));//action
            m_infoTable.Columns.Add("startIndex", typeof(System.Int32));//startIndex
            m_infoTable.Columns.Add("bufferSize", typeof(System.Int32));//bufferSize
            m_infoTable.Columns.Add("rowsCount", typeof(System.Int32));//rowsCount
            m_infoTable.Columns.Add("mode", typeof(Int32));//mode
            m_infoTable.Columns.Add("reportBodyFID", typeof(Int32));//reportBodyFID
            m_infoTable.Columns.Add("withSchema", typeof(System.Boolean));//withSchema
            m_infoTable.Columns.Add("virtualModeOn", typeof(System.Boolean));//virtualModeOn

            //ADD DEFAULTS
            m_infoTable.Rows.Add(m_infoTable.NewRow());
            // Defaults: paging starts at index 0, rowsCount -1 means unknown, GRID mode, no report
            // body, and virtual mode on.
            m_infoTable.Rows[0]["startIndex"] = 0;
            m_infoTable.Rows[0]["bufferSize"] = DefaultBufferSize;
            m_infoTable.Rows[0]["rowsCount"] = -1;
            m_infoTable.Rows[0]["action"] = (int)TzDVActionEnum.INIT;
            m_infoTable.Rows[0]["mode"] = (int)TzDataViewMode.GRID;
            m_infoTable.Rows[0]["reportBodyFID"] = -1;
            m_infoTable.Rows[0]["withSchema"] = false;
            m_infoTable.Rows[0]["virtualModeOn"] = true;
                     
            
            //INIT LAST ENTIES
            m_lastEnties = new DataTable("LastEntries");
            // Rows added here switch IsLastEntriesMode on; GetLastEntriesList casts each entryID
            // to Guid.
            m_lastEnties.Columns.Add("entryID", typeof(System.Guid));

            //INIT SELECTED ITEMS
            m_selectedItems = new DataTable("SelectedItems");
            m_selectedItems.Columns.Add("itemNum", typeof(System.Int32));

            // Items are keyed by the int value of their enum member; groups are keyed by criteria
            // GroupID.
            m_itemHashTable = new Hashtable();
            m_htGroups = new Hashtable();
            
            // Must exist before DataViewEnum is assigned below, because that setter writes into
            // this row.
            m_dataRow = new TzDataRow(TzTable.DataView);
            tableName = TzAttributProvider.GetName(Table);
            m_viewsTable = new TzDataTable(TzTable.DataView);
            // DataViewEnum must be stored before the report types are looked up from it.
            DataViewEnum = dvEnum;
            m_reportType = TzReportUtils.GetDataViewReportTypes(DataViewEnum).ToArray();


            //*** REPORT CONVEYOR
            m_reportsTable = new TzDataTable(TzTable.Report).Export();
            // Runs last because each TzDataViewItem is created with a reference to this fully
            // initialized view.
            FillFields();
        }

        private void FillFields()
        {
            // Add skips enum members whose int value is already present, so aliases with equal
            // values produce one item.
            IList list = TzAttributProvider.GetEnums(m_enumType);
            foreach (Enum item in list)
            {
                Add(item);
            }
            // Renumbers visible select orders to 0..n-1 before CheckOrdering compares them.
            GetOrderedSelectList();
            CheckOrdering();
        }

        public void CheckOrdering()
        {
            // Leaves at most one item ordered. Among items that were ordered it keeps the one with
            // the smallest select Order; if none were ordered it picks the smallest non-negative
            // select Order. Example: A(order 2, ordered), B(order 0, ordered), C(order 1) leaves
            // only B ordered; with none ordered, C(1), D(-1), E(3) picks C.
            int orderCount = 0;
            TzDataViewItem itemStick = null;
            TzDataViewItem item2Stick = null;
            foreach (TzDataViewItem item in this)
            {
                if (item.OrderField != null)
                {
                    if (item.OrderField.IsOrdered)
                    {
                        if (item2Stick == null || item2Stick.SelectField.Order > item.SelectField.Order)
                        {
                            item2Stick = item;
                        }
                        orderCount++;
                    }

                    // Every flag is cleared first, so only the single winner chosen after the loop
                    // ends up ordered.
                    item.OrderField.IsOrdered = false;

                    if (itemStick == null || itemStick.SelectField.Order > item.SelectField.Order)
                    {
                        // Negative select orders are never picked as the fallback sort column.
                        if (item.SelectField.Order >= 0)
                        {
                            itemStick = item;
                        }
                    }
                }

            }
            // A previously ordered item takes priority over the fallback choice.
            if (item2Stick != null)
            {
                item2Stick.OrderField.IsOrdered = true;
            }
            else if (itemStick != null)
            {
                itemStick.OrderField.IsOrdered = true;
            }
        }
        protected virtual void OnBeforeStaticValueChanged(bool isStatic)
        {
            if (isStatic)
            {
                // Criteria are cleared before the state row changes to STATIC.
                ResetCriteria();
            }
        }


        /// <summary>
        /// Called after the new state is written; the base does nothing.
        /// </summary>
        protected virtual void OnStaticValueChanged(bool isStatic)
        {

        }

        /// <summary>
        /// Base views have no immediate criteria field.
        /// </summary>
        protected virtual Enum OnGetImmediateField()
        {
            return null;
        }

        public void AddSelectedItem(int itemNum)
        {
            // Appends a row; duplicates are not checked.
            m_selectedItems.Rows.Add(m_selectedItems.NewRow());
            m_selectedItems.Rows[m_selectedItems.Rows.Count - 1]["itemNum"] = itemNum;
        }

        public ArrayList GetLastEntriesList()
        {
            // Each entryID is cast to Guid, so a DBNull entry would throw.
            ArrayList entiesList = new ArrayList();
            
            foreach (DataRow row in m_lastEnties.Rows)
            {
                entiesList.Add((Guid)row["entryID"]);
            }

            return entiesList;
        }

        /// <summary>
        /// Reads the enum id from the "dataViewEnumFID" column of the first DataView row. It then takes
        /// the TzDataView declared as an attribute on that enum member and fills it from the data
        /// set. The data set must contain a DataView table with at least one row.
        /// </summary>
        public static TzDataView Create(DataSet ds_in)
        {
            TzDataViewEnum viewEnum = (TzDataViewEnum)(int)ds_in.Tables["DataView"].Rows[0]["dataViewEnumFID"];
            // The instance returned by the attribute provider is filled in place and returned.
            TzDataView View = TzAttributProvider.GetAttribute(viewEnum, typeof(TzDataView)) as TzDataView;
            View.FillData(ds_in);
            return View;
        }

        public DataTable GetSelectFieldTable()
        {
            // Copies the select DataRow of each item that has one; row order follows the item
            // table's enumeration.
            TzDataTable table = new TzDataTable(TzTable.SelectField);
            foreach (TzDataViewItem item in this)
            {
                if (item.SelectField != null)
                {
                    table.Rows.Add(item.SelectField.DataRow);
                }
            }
            return table.Export();
        }

        public DataTable GetCriteriaFieldTable()
        {
            // Same pattern as GetSelectFieldTable, for items that have a criteria field.
            TzDataTable table = new TzDataTable(TzTable.CriteriaField);
            foreach (TzDataViewItem item in this)
            {
                if (item.CriteriaField != null)
                {
                    table.Rows.Add(item.CriteriaField.DataRow);
                }
            }
            return table.Export();
        }

        public DataTable GetOrderFieldTable()
        {
            // Same pattern for items that have an order field.
            TzDataTable table = new TzDataTable(TzTable.OrderField);
            foreach (TzDataViewItem item in this)
            {
                if (item.OrderField != null)
                {
                    table.Rows.Add(item.OrderField.DataRow);
                }
            }
            return table.Export();
        }

        public void RefreshFromTables(DataTable dtSelect, DataTable dtOrder, DataTable dtCriteria)
        {
            // Non-static views get all three tables applied; static views get only select
            // settings.
            RefreshFromTables(dtSelect, dtOrder, dtCriteria, false);
        }



        public void RefreshFromTables(DataTable dtSelect, DataTable dtOrder, DataTable dtCriteria, bool refreshAll)
        {
            // Select settings apply in every state.
            if (dtSelect != null)
            {
                RefreshSelectFiled(dtSelect);
            }
            // A STATIC view keeps its stored order and criteria unless refreshAll is set.
            if (State != TzDataViewState.STATIC || refreshAll)
            {
                if (dtOrder != null)
                {
                    RefreshOrderFiled(dtOrder);
                }
                if (dtCriteria != null)
                {
                    RefreshCriteriaFiled(dtCriteria);
                }
            }
        }

        public bool RefreshSelectFiled(DataTable dtSelect)
        {
            bool rFlag = false;
            TzDataViewItem dvItem = null;
            foreach (DataRow row in dtSelect.Rows)
            {
                // Each itemFID must match an item created by Init; an unknown id leaves dvItem
                // null and the next line throws.
                dvItem = m_itemHashTable[(int)row["itemFID"]] as TzDataViewItem;
                if (dvItem.SelectField != null)
                {
                    // The flag only reports whether anything differed; the three values are
                    // written either way.
                    if (dvItem.SelectField.Visible != (bool)row["isVisible"] ||
                        dvItem.SelectField.Order != (int)row["fieldOrder"] ||
                        dvItem.SelectField.ColumnWidth != (int)row["columnWidth"])
                    {
                        rFlag = true;
                    }

                    dvItem.SelectField.Visible = (bool)row["isVisible"];
                    dvItem.SelectField.Order = (int)row["fieldOrder"];
                    dvItem.SelectField.ColumnWidth = (int)row["columnWidth"];
                }
            }
            return rFlag;
        }


        public bool RefreshCriteriaFiled(DataTable dtCriteria)
        {
            bool rFlag = false;
            TzDataViewItem dvItem = null;
            foreach (DataRow row in dtCriteria.Rows)
            {
                dvItem = m_itemHashTable[(int)row["itemFID"]] as TzDataViewItem;
                if (dvItem.CriteriaField != null)
                {
                    // Compares trimmed string values and the two flags against the stored criteria
                    // row, so whitespace-only differences are not reported.
                    if (dvItem.CriteriaField.DataRow[TzCriteriaFieldFilter.firstValue].StringTrimValue != row["firstValue"].ToString().Trim() ||
                        dvItem.CriteriaField.DataRow[TzCriteriaFieldFilter.lastValue].StringTrimValue != row["lastValue"].ToString().Trim() ||
                        dvItem.CriteriaField.DataRow[TzCriteriaFieldFilter.singleValue].StringTrimValue != row["singleValue"].ToString().Trim() ||
                        dvItem.CriteriaField.DataRow[TzCriteriaFieldFilter.isEqual].BooleanValue != (bool)row["isEqual"] ||
                        dvItem.CriteriaField.DataRow[TzCriteriaFieldFilter.isInverted].BooleanValue != (bool)row["isInverted"]
                        )
                    {
                        rFlag = true;
                    }


                    // A blank or whitespace-only singleValue selects range mode. For example, " "
                    // trims to empty, so firstValue and lastValue are used; "5" sets only
                    // SingleValue.
                    if (row["singleValue"].ToString().Trim() == string.Empty)
                    {
                        dvItem.CriteriaField.FirstValue = (string)row["firstValue"];
                        dvItem.CriteriaField.LastValue = (string)row["lastValue"];
                    }
                    else
                    {
                        dvItem.CriteriaField.SingleValue = (string)row["singleValue"];
                    }
                    // Column lookup here uses "IsEqual" and "IsInverted"; DataTable column lookup
                    // is case-insensitive when no case-sensitive match exists.
                    dvItem.CriteriaField.IsEqual = (bool)row["IsEqual"];
                    dvItem.CriteriaField.IsInverted = (bool)row["IsInverted"];
                }
            }
            return rFlag;
        }


        public bool RefreshOrderFiled(DataTable dtOrder)
        {
            bool rFlag = false;
            TzDataViewItem dvItem = null;
            foreach (DataRow row in dtOrder.Rows)
            {
                // Same lookup rule as RefreshSelectFiled: itemFID must name an existing item.
                dvItem = m_itemHashTable[(int)row["itemFID"]] as TzDataViewItem;
                if (dvItem.OrderField != null)
                {
                    if (dvItem.OrderField.IsASC != (bool)row["isASC"] ||
                        dvItem.OrderField.IsOrdered != (bool)row["isOrdered"])
                    {
                        rFlag = true;
                    }
                    
                    // Ordered rows go through SetOrdering, which clears the other items, so if
                    // several rows are ordered the last one processed wins.
                    if ((bool)row["isOrdered"])
                    {
                        SetOrdering(dvItem.ItemEnum, (bool)row["isASC"]);
                    }
                    else
                    {
                        dvItem.OrderField.IsOrdered = (bool)row["isOrdered"];
                        dvItem.OrderField.IsASC = (bool)row["isASC"];
                    }
                }
            }
            // Normalizes afterwards so at most one item stays ordered, including when no row was
            // ordered.
            CheckOrdering();
            return rFlag;
        }


        public bool RefreshDataView(DataTable table, DataTable infoTable, DataTable lastEntiesTable, DataTable selectedItems)
        {
            bool rFlag = false;

            // The incoming view table must have at least one row; only row 0 is read.
            TzDataTable dataTable = new TzDataTable(TzTable.DataView);
            dataTable.Import(table);


            if (infoTable != null)
            {
                // A defaultID change is reported only when both old and new values are non-null.
                if (!m_infoTable.Rows[0].IsNull("defaultID") && !infoTable.Rows[0].IsNull("defaultID"))
                {
                    rFlag = (Guid)m_infoTable.Rows[0]["defaultID"] != (Guid)infoTable.Rows[0]["defaultID"];
                }
                // Every info column is copied as-is, so the incoming table must have this same
                // column set.
                m_infoTable.Rows[0]["defaultID"] = infoTable.Rows[0]["defaultID"];
                m_infoTable.Rows[0]["action"] = infoTable.Rows[0]["action"];
                m_infoTable.Rows[0]["startIndex"] = infoTable.Rows[0]["startIndex"];
                m_infoTable.Rows[0]["bufferSize"] = infoTable.Rows[0]["bufferSize"];
                m_infoTable.Rows[0]["rowsCount"] = infoTable.Rows[0]["rowsCount"];
                m_infoTable.Rows[0]["mode"] = infoTable.Rows[0]["mode"];
                m_infoTable.Rows[0]["reportBodyFID"] = infoTable.Rows[0]["reportBodyFID"];
                m_infoTable.Rows[0]["withSchema"] = infoTable.Rows[0]["withSchema"];
                m_infoTable.Rows[0]["virtualModeOn"] = infoTable.Rows[0]["virtualModeOn"];
            }


            if (lastEntiesTable != null)
            {
                // Last entries and selected items are replaced wholesale when supplied, and left
                // untouched when null.
                m_lastEnties.Clear();
                foreach (DataRow row in lastEntiesTable.Rows)
                {
                    m_lastEnties.ImportRow(row);
                }
            }

            if (selectedItems != null)
            {
                m_selectedItems.Clear();
                foreach (DataRow row in selectedItems.Rows)
                {
                    m_selectedItems.ImportRow(row);
                }
            }



            // Each value is compared against the stored row and, if different, assigned through
            // its property so the property's rules apply.
            if (m_dataRow[TzDataViewFilter.dataViewID].GuidValue != dataTable.Rows[0][TzDataViewFilter.dataViewID].GuidValue)
            {
                rFlag = true;
                ID = dataTable.Rows[0][TzDataViewFilter.dataViewID].GuidValue;
            }
            if (m_dataRow[TzDataViewFilter.name].StringTrimValue != dataTable.Rows[0][TzDataViewFilter.name].StringTrimValue)
            {
                rFlag = true;
                Name = dataTable.Rows[0][TzDataViewFilter.name].StringTrimValue;
            }
            if (m_dataRow[TzDataViewFilter.comment].StringTrimValue != dataTable.Rows[0][TzDataViewFilter.comment].StringTrimValue)
            {
                rFlag = true;
                Comment = dataTable.Rows[0][TzDataViewFilter.comment].StringTrimValue;
            }
            if (m_dataRow[TzDataViewFilter.topValue].IntValue != dataTable.Rows[0][TzDataViewFilter.topValue].IntValue)
            {
                rFlag = true;
                // Goes through the clamp, so an incoming 5 against a stored 0 sets the flag and
                // stores 10.
                TopValue = dataTable.Rows[0][TzDataViewFilter.topValue].IntValue;
            }
            if (m_dataRow[TzDataViewFilter.state].IntValue != dataTable.Rows[0][TzDataViewFilter.state].IntValue)
            {
                rFlag = true;
                // Goes through the State setter, so becoming STATIC here clears criteria; FillData
                // then skips incoming criteria unless refreshAll is set.
                State = (TzDataViewState)dataTable.Rows[0][TzDataViewFilter.state].IntValue;
            }
            if (m_dataRow[TzDataViewFilter.useImmediate].BooleanValue != dataTable.Rows[0][TzDataViewFilter.useImmediate].BooleanValue)
            {
                rFlag = true;
                UseImmediate = dataTable.Rows[0][TzDataViewFilter.useImmediate].BooleanValue;
            }
            return rFlag;
        }

        public void MergeInfo(DataSet ds_out)
        {
            // An existing info table is removed first, so calling this repeatedly does not fail
            // with a duplicate table name.
            if (ds_out.Tables.Contains(m_infoTable.TableName))
            {
                ds_out.Tables.Remove(m_infoTable.TableName);
            }
            // A copy is added, so later edits to the DataSet do not change m_infoTable.
            ds_out.Tables.Add(m_infoTable.Copy());
        }



        public DataTable GetViewTable()
        {
            TzDataTable table = new TzDataTable(TzTable.DataView);
            // Builds a one-row table from the view row for export.
            table.Rows.Add(m_dataRow);
            return table.Export();
        }


        public void PrepareDataSet(DataSet ds_out)
        {
            // Only the info table is replaced if it is already present; the later
            // DataSet.Tables.Add calls throw DuplicateNameException if ds_out already holds a
            // table with the same name.
            MergeInfo(ds_out);

            AddDSTable(ds_out, GetSelectFieldTable());
            AddDSTable(ds_out, GetCriteriaFieldTable());
            AddDSTable(ds_out, GetOrderFieldTable());
            AddDSTable(ds_out, GetViewTable());
            AddDSTable(ds_out, LastEntriesTable.Copy());
            AddDSTable(ds_out, SelectedItems.Copy());
            
            // Renamed to "DataViews", the name FillData checks for, and renamed back to "DataView"
            // there.
            DataTable ViewsTableCopy = m_viewsTable.Export();
            ViewsTableCopy.TableName = "DataViews";
            AddDSTable(ds_out, ViewsTableCopy);

            DataTable ReportsTableCopy = m_reportsTable.Copy();
            // Exported as "DataViewReports", the name FillData passes to SetReportsTable.
            ReportsTableCopy.TableName = "DataViewReports";
            AddDSTable(ds_out, ReportsTableCopy);
        }

        private void AddDSTable(DataSet ds, DataTable dtTable)
        {
            ds.Tables.Add(dtTable);
        }

        public void FillData(DataSet ds_in)
        {
            // Uses the non-refreshAll path, so a static view keeps its order and criteria.
            FillData(ds_in, false);
        }

        public void FillData(DataSet ds_in, bool refreshAll)
        {
            // DataView InfoTable
            RefreshDataView(ds_in.Tables["DataView"], ds_in.Tables["DataViewInfo"], ds_in.Tables["LastEntries"], ds_in.Tables["SelectedItems"]);
            // Runs after RefreshDataView so the possibly updated State decides whether order and
            // criteria are applied.
            RefreshFromTables(ds_in.Tables["SelectField"], ds_in.Tables["OrderField"], ds_in.Tables["CriteriaField"], refreshAll);

            // The views list is optional in the input; the reports table is not, since
            // SetReportsTable reads its rows.
            if (ds_in.Tables.Contains("DataViews"))
            {
                DataTable ViewsTableCopy = ds_in.Tables["DataViews"].Copy();
                ViewsTableCopy.TableName = "DataView";
                SetViewsTable(ViewsTableCopy);
            }

            SetReportsTable(ds_in.Tables["DataViewReports"]);
        }

        public ArrayList GetOrderedSelectList()
        {
            ArrayList list = new ArrayList();
            foreach (TzDataViewItem item in this)
            {
                // Only visible fields with a non-negative order take part; other fields keep their
                // order unchanged.
                if (item.SelectField != null && item.SelectField.Visible && item.SelectField.Order >= 0)
                {
                    list.Add(item.SelectField);

                }

            }

            // Sorting uses the comparison the select field attribute provides.
            list.Sort();

            //set new order
            int index = 0;

            foreach (TzSelectFieldAttribute attri in list)
            {
                // Renumbers the sorted fields from 0 without gaps; orders 3, 7 and 10 become 0, 1
                // and 2.
                attri.Order = index++;
            }

            return list;
        }

        public void SetOrdering(Enum enumItem, bool isASC)
        {
            // CheckOrdering runs only if no item was ordered before this call or the target has no
            // order field.
            bool bCheckOrdering = true;

            foreach (TzDataViewItem item in this)
            {
                if (item.OrderField != null)
                {
                    // If the target is already the ordered item, the scan stops here and the
                    // target's direction is updated below.
                    if (item.ItemEnum.Equals(enumItem) &&
                        item.OrderField.IsOrdered)
                    {
                        bCheckOrdering = false;
                        break;
                    }
                    if (item.OrderField.IsOrdered)
                    {
                        bCheckOrdering = false;
                    }
                    // Clears the flag on each item visited so the target can become the only
                    // ordered one.
                    item.OrderField.IsOrdered = false;
                }
            }
            if (this[enumItem] != null && this[enumItem].OrderField != null)
            {
                this[enumItem].OrderField.IsOrdered = true;
                this[enumItem].OrderField.IsASC = isASC;
            }
            else
            {
                // With no order field on the target, CheckOrdering picks a fallback column.
                bCheckOrdering = true;
            }
            if (bCheckOrdering)
            {
                CheckOrdering();
            }
        }

        public void SetViewsTable(DataTable table)
        {
            // Replaces the whole views list with the imported rows.
            m_viewsTable.Clear();
            m_viewsTable.Import(table);
        }

        public void SetReportsTable(DataTable table)
        {
            // Clears and re-imports rows so the table keeps its existing schema and identity.
            m_reportsTable.Clear();
            foreach (DataRow row in table.Rows)
            {
                m_reportsTable.ImportRow(row);
            }
        }

        public void GetSelectIndexes(out int from, out int until)
        {
            // A StartIndex past the end is pulled back by the overshoot plus two buffers, then
            // floored at 0: with 1000 rows and buffer 100, StartIndex 1200 becomes 800.
            if (StartIndex > RowsCount)
            {
                StartIndex -= StartIndex - RowsCount + 2 * BufferSize;
                if (StartIndex < 0)
                {
                    StartIndex = 0;
                }
            }
            // The window is StartIndex ± BufferSize, and StartIndex is persisted in the info table
            // as a side effect.
            from = StartIndex - BufferSize;
            until = StartIndex + BufferSize;
            // A result set smaller than two buffers is returned whole: 150 rows with buffer 100
            // gives 0..150.
            if (RowsCount < BufferSize * 2)
            {
                from = 0;
                until = RowsCount;
            }

            // Shifts a window starting before 0 to the right: StartIndex 50 gives -50..150, which
            // becomes 0..200.
            if (from < 0)
            {
                until = until - from;
                from = 0;
            }
            // Shifts a window past the end to the left: StartIndex 980 with 1000 rows gives
            // 880..1080, which becomes 800..1000.
            if (until > RowsCount)
            {
                from = from - (until - RowsCount);
                until = RowsCount;
            }
        }

        public void ResetItems()
        {
            // A static view keeps its item settings.
            if (State == TzDataViewState.STATIC)
            {
                //don't reset if it is static
                return;
            }

            foreach (TzDataViewItem item in this)
            {
                item.Reset();
            }
        }

        public void ResetView()
        {
            // Clears only the descriptive fields and turns immediate mode on; item settings are
            // untouched.
            Name = string.Empty;
            Comment = string.Empty;
            UseImmediate = true;
        }

        public void ResetCriteria()
        {
            foreach (TzDataViewItem item in this)
            {
                if (item.CriteriaField != null)
                {
                    // Unlike ResetItems, this runs in any state, and the State setter calls it
                    // when entering STATIC.
                    item.CriteriaField.Reset();
                }
            }
        }

        public void ResetSelect()
        {
            foreach (TzDataViewItem item in this)
            {
                if (item.SelectField != null)
                {
                    item.SelectField.Reset();
                }
            }
        }

        public void ResetOder()
        {
            foreach (TzDataViewItem item in this)
            {
                if (item.OrderField != null)
                {
                    // Resets every order field, which can leave no item ordered until
                    // CheckOrdering or SetOrdering runs.
                    item.OrderField.Reset();
                }
            }
        }

        public TzReportDataRow GetReportDataRow()
        {
            // -1 is the Init default meaning no report body is selected.
            if (ReportBodyFID == -1)
            {
                return null;
            }
            foreach (DataRow row in m_reportsTable.Rows)
            {
                // The first row whose reportBodyFID matches is copied into a new report row; no
                // match returns null.
                if ((int)row["reportBodyFID"] == ReportBodyFID)
                {
                    TzReportDataRow rRow = new TzReportDataRow();
                    rRow.Import(row);
                    return rRow;
                }
            }
            return null;
        }

        public TzDataRow GetDataRow()
        {
            // Callers get a clone, so changes to it do not affect this view's row.
            return (TzDataRow)DataRow.Clone();
        }


        public static TzDataRow CreateRow(TzDataViewState state)
        {
            TzDataRow row = new TzDataRow(TzTable.DataView);
            // Creates a standalone row for a new view; the name is the lowercased state name.
            row[TzDataViewFilter.state].Value = (int)state;

            if (state == TzDataViewState.STATIC)
            {
                // Written directly to the column without the TopValue setter.
                row[TzDataViewFilter.topValue].Value = DefaultTopValue;
            }

            row[TzDataViewFilter.name].Value = state.ToString().ToLower();
            return row;
        }

        public void SetSelectField(TzFilter flt, TzFilter frnFlt)
        {
            foreach (TzDataViewItem item in this)
            {
                if (item.SelectField != null)
                {
                    // Every item with a select field contributes, visible or not.
                    item.SelectField.SetSelectFiled(flt, frnFlt);
                }
            }
        }

        public void SetSelectField(TzFilter flt, TzFilter frnFlt, bool onlyVisble)
        {
            // With onlyVisble false this behaves like the two-argument overload.
            if (!onlyVisble)
            {
                SetSelectField(flt, frnFlt);
                return;
            }

            foreach (TzDataViewItem item in this)
            {
                if (item.SelectField != null && item.SelectField.Visible)
                {
                    item.SelectField.SetSelectFiled(flt, frnFlt);
                }
            }
        }

  
        public virtual void SetCriteriaField(TzCriteria criteria, DateTime dateFrom, DateTime dateUntil) 
        {
            // The dates are stored before any item criteria are written.
            BeginDate = dateFrom;
            EndDate = dateUntil;

            // Grouped criteria are emitted first: each group opens at its first enabled field with
            // AND, and the group's other fields are joined with OR.
            foreach (ArrayList group in m_htGroups.Values)
            {
                bool begined = false;
                foreach (TzDataViewItem item in group)
                {
                    if (item.CriteriaField != null)
                    {
                        if (item.CriteriaField.Enabled && !begined)
                        {
                            begined = true;
                            criteria.BeginGroup();
                            criteria.GroupOperator(TzSQLGroupOperator.AND);
                        }
                        else
                        {
                            criteria.GroupOperator(TzSQLGroupOperator.OR);
                        }
                        // Called for every field in the group, enabled or not.
                        item.CriteriaField.SetCriteriaField(criteria);
                    }
                }

                // A group with no enabled field never opens, so no EndGroup is written for it.
                if (begined)
                {
                    criteria.EndGroup();
                }
            }

            // Ungrouped fields (GroupID -1) follow, joined with AND; an enabled inverted field is
            // wrapped in its own AND_NOT group.
            criteria.GroupOperator(TzSQLGroupOperator.AND);
            foreach (TzDataViewItem item in this)
            {
                if (item.CriteriaField != null && item.CriteriaField.GroupID == -1)
                {
                    if (item.CriteriaField.Enabled && item.CriteriaField.IsInverted)
                    {
                        criteria.GroupOperator(TzSQLGroupOperator.AND_NOT);
                        criteria.BeginGroup();
                    }
                    else
                    {
                        criteria.GroupOperator(TzSQLGroupOperator.AND);
                    }
                    item.CriteriaField.SetCriteriaField(criteria);
                    // The same test as above decides closing, so each BeginGroup here has a
                    // matching EndGroup.
                    if (item.CriteriaField.Enabled && item.CriteriaField.IsInverted)
                    {
                        criteria.EndGroup();
                    }
                }
            }
        }

        public void SetOrderField(TzOrder order)
        {
            foreach (TzDataViewItem item in this)
            {
                if (item.OrderField != null)
                {
                    // Each item with an order field adds its own clause; how a field that is not
                    // ordered contributes depends on AddOrder.
                    item.OrderField.AddOrder(order);
                }
            }
        }

        //*** INDEXER
        public TzDataViewItem this[Enum itemEnum]
        {
            // Looks up by the enum's int value; an unknown member returns null instead of
            // throwing.
            get { return m_itemHashTable[Convert.ToInt32(itemEnum)] as TzDataViewItem; }
        }

        //*** PRIVATE METHODS
        private void Add(Enum itemEnum)
        {
            // Duplicate int values are ignored, so the first enum member with a given value owns
            // the item.
            if (m_itemHashTable.Contains(Convert.ToInt32(itemEnum)))
            {
                return;
            }
            TzDataViewItem item = new TzDataViewItem(this, itemEnum);
            // Items with a criteria group are also registered in m_htGroups, creating the group
            // list on first use.
            if (item.CriteriaField != null && item.CriteriaField.GroupID != -1)
            {
                ArrayList group;
                if (m_htGroups.Contains(item.CriteriaField.GroupID))
                {
                    group = m_htGroups[item.CriteriaField.GroupID] as ArrayList;
                }
                else
                {
                    group = new ArrayList();
                    m_htGroups.Add(item.CriteriaField.GroupID, group);
                }
                group.Add(item);
            }
            m_itemHashTable.Add(Convert.ToInt32(itemEnum), item);
        }

        private void Clear()
        {
            // Empties only the item lookup; m_htGroups is left as is.
            m_itemHashTable.Clear();
        }

        private int Count
        {
            get
            {
                // FilterView uses this when no explicit flag was given.
                return m_itemHashTable.Keys.Count;
            }
        }

        //*** INTERFACE IMPLEMENTATION
        //Enumerator
        public IEnumerator GetEnumerator()
        {
            // Enumerates item values in Hashtable order, which is not the enum declaration order;
            // every foreach over this view uses it.
            return m_itemHashTable.Values.GetEnumerator();
        }
    }
}
