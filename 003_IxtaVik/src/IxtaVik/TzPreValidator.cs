using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.XPath;

namespace IxtaVik
{
    /// <summary>
    /// This class provides cross validation of the TZ3 business objects. It replaces the tz::Validator class form C++ in this C# version.
    /// </summary>
    public class TzPreValidator : IEnumerable
    {
        private IDBInfo m_dbInfo;
        private TzDBManager m_dbm;
        private Hashtable m_htValidationTables;
        private Hashtable m_htReferencedJOINs;
        private TzFilter m_tableFilter;
        private List<TzValidationSource> m_sources = new List<TzValidationSource>();

        protected TzValidationCache m_cache;

        public const string strValidationStaus = "validationRowStatus";
        public bool CreateNonExisting = true;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbInfo">Places the conection information for the database.</param>
        /// <param name="clientFID">Places the optional the assignement for the ValidationTable.</param>
        /// <param name="fiscalYearFID">Places the optional assignement for the ValidationTable.</param>
        /// <param name="vatPeriodYearFID">Places the optional assignement for the ValidationTable.</param>
        /// <param name="tableFiler">Places the filter for the ass ValidationTable.</param>
        public TzPreValidator(IDBInfo dbInfo, int clientFID, int fiscalYearFID, int vatPeriodYearFID, TzFilter tableFiler)
        {
            List<TzValidationSource> sources = new List<TzValidationSource>();
            // One source made from the given ids.
            sources.Add(new TzValidationSource(clientFID, fiscalYearFID, vatPeriodYearFID));
            Init(dbInfo, tableFiler, sources);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbInfo">Places the conection information for the database.</param>
        /// <param name="tableFiler">Places the filter for the ValidationTable.</param>
        public TzPreValidator(IDBInfo dbInfo, List<TzValidationSource> sources, TzFilter tableFiler)
        {
            Init(dbInfo, tableFiler, sources);
        }

        public List<TzValidationSource> Sources
        {
            get { return m_sources; }
        }

        private void Init(IDBInfo dbInfo, TzFilter tableFiler, List<TzValidationSource> sources)
        {
            if (sources == null)
            {
                sources = new List<TzValidationSource>();
            }

            if (sources.Count == 0)
            {
                // An empty source list gets one source with all ids set to -1.
                sources.Add(new TzValidationSource(-1, -1, -1));
            }
            m_sources = sources;

            m_dbInfo = dbInfo;
            m_dbm = new TzDBManager(m_dbInfo);
            m_tableFilter = tableFiler;
            m_htValidationTables = new Hashtable();
            m_htReferencedJOINs = new Hashtable();

            // Tables are collected first so the join index below can see every referenced table.
            FillValidationTables(m_htValidationTables, m_tableFilter);
            FillReferencedJOINs(m_htValidationTables, m_htReferencedJOINs);
        }

        private void FillValidationTables(Hashtable htTables, TzFilter filter)
        {
            foreach (Enum tableEnum in filter)
            {
                // The Contains check stops the recursion when reference chains loop back to a
                // table already added.
                if (!htTables.Contains(tableEnum))
                {
                    TzValidationTable valTable = new TzValidationTable(this, tableEnum);
                    htTables.Add(tableEnum, valTable);

                    // Referenced tables are added recursively, so the validator also holds parent
                    // tables that are not in the filter.
                    FillValidationTables(htTables, valTable.GetReferenceTablesFilter());
                }
            }
        }

        private void FillReferencedJOINs(Hashtable htTables, Hashtable htJOINs)
        {
            foreach (TzValidationTable valTable in htTables.Values)
            {
                foreach (TzValidationJOIN valJOIN in valTable.ValidationJOINs)
                {
                    List<TzValidationJOIN> refJOINlist = null;
                    // Groups joins by the table they point to, so each referenced table lists
                    // every join that depends on it.
                    if (htJOINs.ContainsKey(valJOIN.ReferenceTable))
                    {
                        refJOINlist = htJOINs[valJOIN.ReferenceTable] as List<TzValidationJOIN>;
                    }
                    else
                    {
                        refJOINlist = new List<TzValidationJOIN>();
                        htJOINs.Add(valJOIN.ReferenceTable, refJOINlist);
                    }
                    refJOINlist.Add(valJOIN);
                }
            }
        }

        /// <summary>
        /// Places the TZ Database connection manager.
        /// </summary>
        public TzDBManager DBM
        {
            get
            {
                return m_dbm;
            }
        }

        /// <summary>
        /// Places the filter the table vailadtor.
        /// </summary>
        public TzFilter ValidationFilter
        {
            get
            {
                return m_tableFilter;
            }
        }

        /// <summary>
        /// Places one Table from Validatorl.
        /// </summary>
        public TzValidationTable this[Enum tableEnum]
        {
            get
            {
                return m_htValidationTables[tableEnum] as TzValidationTable;
            }
        }

        /// <summary>
        /// Places the Vailidation Collecion.
        /// </summary>
        protected Hashtable ValidationTables
        {
            get
            {
                return m_htValidationTables;
            }
        }
        /// <summary>
        /// Places the refrenced joins in a hastable.
        /// </summary>
        protected Hashtable ReferencedJOINs
        {
            get
            {
                return m_htReferencedJOINs;
            }
        }

        /// <summary>
        /// This method changes the value of the validation flag columns in the cache. 
        /// </summary>
        /// <param name="field">The validation flag whose column contains the value.</param>
        /// <param name="prevValue">The value to be replaced.</param>
        /// <param name="newValue">The value to be set!</param> 
        internal void ChangeValidationFieldsValue(Enum @field, object prevValue, object newValue)
        {
            // Requires Validate(DataSet) to have run first; before that m_cache is null.
            m_cache.ChangeValidationFieldsValue(field, prevValue, newValue);
        }

        /// <summary>
        /// The tables of the DataSet will be validated.
        /// </summary>
        /// <param name="ds">DataSet The database to validate.</param>
        /// <returns>TzCommandError OK if ok, non OK if some table gets an error.</returns>
        public TzCommandError Validate(System.Data.DataSet ds)
        {
            // Each call replaces the cache, so earlier validation state is dropped.
            m_cache = new TzValidationCache(this, ds);

            TzCommandError result = TzCommandError.OK;

            // Remove Invoice Filter
            // Invoice Scheleton is same as Transaction scheleton, therfore we validate only the latter 
            TzFilter tableFilter = new TzFilter();
            
            // When both tables are chosen, Invoice is dropped from its own position and put again
            // just before Transaction, so the two are validated next to each other in that order.
            if (m_tableFilter.Contains(TzTable.Invoice) && m_tableFilter.Contains(TzTable.Transaction))
            {
                foreach (Enum tableEnum in m_tableFilter)
                {
                    if (!tableEnum.Equals(TzTable.Invoice))
                    {
                        if (tableEnum.Equals(TzTable.Transaction))
                        {
                            tableFilter |= TzTable.Invoice;
                            tableFilter |= TzTable.Transaction;
                        }
                        else
                        {
                            tableFilter |= tableEnum;
                        }
                    }
                }
            }
            else
            {
                tableFilter = m_tableFilter;
            }

            // Stops at the first table that returns an error; later tables are not checked.
            foreach (Enum tableEnum in tableFilter)
            {
                result = Validate(tableEnum);

                if (result != TzCommandError.OK)
                {
                    return result;
                }
            }

            return TzCommandError.OK;
        }

        private TzCommandError Validate(Enum tableEnum)
        {
            TzCommandError result = TzCommandError.OK;

            TzValidationTable valTable = m_htValidationTables[tableEnum] as TzValidationTable;

            DataTable table = m_cache[tableEnum];
            // A table missing from the data set counts as valid.
            if (table == null)
            {
                return TzCommandError.OK;
            }

            for (int i = 0; i < table.Rows.Count; ++i)
            {
                result = valTable.ValidateRow(table.Rows[i]);
                if (result != TzCommandError.OK)
                {
                    return result;
                }
            }


            return TzCommandError.OK;
        }

        /// <summary>
        /// Validates a table and its children.
        /// </summary>
        /// <param name="validationInfo">validationInfo	Places the validationInfoobject with the information about which row shoult be validated.</param>
        /// <returns>TzCommandError OK if ok, non OK if some table gets an error.</returns>
        public TzCommandError Validate(TzValidationInfo validationInfo)
        {
            return m_cache.Validate(validationInfo, CreateNonExisting);
        }

        /// <summary>
        /// Validates one validationRow from database via the name of its table
        /// </summary>
        /// <param name="validationRow">table row to validate</param>
        /// <returns></returns>
        public TzCommandError Validate(DataRow validationRow)
        {

            // Throws when the row's table is not among the validation tables, because the lookup
            // then returns null.
            TzValidationTable valTable = m_htValidationTables[TzTableProvider.Instance.GetTableEnum(validationRow.Table.TableName)] as TzValidationTable;

            return valTable.ValidateRow(validationRow);
        }

        /// <summary>
        /// Commits the validated rows in the cach of the DataBase.
        /// </summary>
        /// <param name="validationInfo"></param>
        public void CommitValidation(TzValidationInfo validationInfo)
        {
            m_cache.CommitValidation(validationInfo);
        }

        /// <summary>
        /// Up dates the protocoll in the cache.
        /// </summary>
        public void MoveValidationErrors(TzErrorProtocol errProtocol)
        {
            if (m_htValidationTables.Contains(errProtocol.TableEnum))
            {
                this[errProtocol.TableEnum].MoveErrors(errProtocol);
            }
        }

        /// <summary>
        /// Returns validation state of the validationRow
        /// </summary>
        /// <param name="validationRow">ValidationRow from database</param>
        /// <returns>Validation state of the validaitonRow</returns>
        public static TzValidationState GetValidationState(DataRow validationRow)
        {
            // A missing column or a DBNull value both count as not validated.
            if (validationRow.Table.Columns.Contains(strValidationStaus) && !Convert.IsDBNull(validationRow[strValidationStaus]))
            {
                return (TzValidationState)((int)validationRow[strValidationStaus]);
            }
            else
            {
                return TzValidationState.NotValidated;
            }
        }

        /// <summary>
        /// Saves Validation state of the validationRow
        /// </summary>
        /// <param name="validationRow">ValidationRow from database</param>
        /// <param name="state">ValidationState validationRow should be up dated</param>
        public static void SetValidationState(DataRow validationRow, TzValidationState state)
        {
            if (!validationRow.Table.Columns.Contains(strValidationStaus))
            {
                // The status column is added the first time it is needed, which changes the schema
                // of the row's table.
                validationRow.Table.Columns.Add(strValidationStaus, typeof(int));
            }
            validationRow[strValidationStaus] = (int)state;
        }

        /// <summary>
        /// This function checks whether a table (that is to be read) needs to be selectable or not. In latter case the user does nt see a filter icon.
        /// </summary>
        /// <param name="referenceEnum"></param>
        /// <returns></returns>
        public static bool IsSelectable(Enum referenceEnum)
        {
            TzTableInfo ftableInfo = TzTableProvider.Instance.FindTableInfoByFilter(referenceEnum);

            foreach (Enum tableEnum in ftableInfo.FilterSecondary)
            {
                if (tableEnum.Equals(referenceEnum))
                {
                    TzSetupTableAttribute attribute = TzAttributProvider.GetSetupTableAttribute(tableEnum.GetType());
                    // A foreign table follows its reference chain and is selectable only if the
                    // final target is; a missing reference makes it not selectable.
                    if (attribute.isForeign)
                    {
                        TzReferenceAttribute refAttribute = TzAttributProvider.GetReferenceAttribute(tableEnum);
                        if (refAttribute == null)
                        {
                            return false;
                        }
                        else
                        {
                            return IsSelectable(refAttribute.ReferenceEnum);
                        }
                    }
                }
            }
            return true;

        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumeration order follows the hashtable, not the filter order.
            return m_htValidationTables.Values.GetEnumerator();
        }

        #endregion
    }
}
