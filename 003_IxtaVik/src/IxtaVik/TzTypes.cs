/*
 * Validates table rows before export by following join attributes to reference tables, and
 * provides a static facade over a shared server license instance. TzValidationTable reads its
 * table's settings attribute and builds one TzValidationJOIN for each pair of qualifying primary
 * join field and reference table. FillDbm and FillCriteria prepare a TzDBManager's selection,
 * foreign-field filter and client or period criteria. ValidateRow runs every join through the
 * TzPreValidator, tracks the row's validation state and collects errors that MoveErrors hands to a
 * shared protocol under a lock. TzLicenseServer lazily creates and initializes the license
 * instance, copies status, role and per-item licensing into TzLicenseInstance objects, counts
 * table rows against restriction limits and reads or writes the license file, while Reset discards
 * the shared instance so the next access rebuilds it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;

using System.Windows.Forms;
using System.Drawing.Design;


namespace IxtaVik
{
    #region Validation stuff

    /// <summary>
    /// Klasse benötigt alle Informationen zum Überprüfen einer Tabelle für einen Export in OBBENIX mit join als String
    /// dient als einstieg ins Validierungsverfahren für echte Tabellen
    /// </summary>
    public class TzValidationTable
    {
        /// <summary>
        /// Resolves the table settings from the table enum's attribute, then builds the joins with
        /// the given validator.
        /// </summary>
        public TzValidationTable(TzPreValidator validator, Enum tableEnum)
        {
            TzTableSettingsAttribute validateTableSettings = TzAttributProvider.GetTableSettingsAttribute(tableEnum);
            Init(validator, validateTableSettings);
        }

        public TzValidationTable(TzPreValidator validator, TzTableSettingsAttribute validateTableSettings)
        {
            Init(validator, validateTableSettings);
        }
        /// <summary>
        /// Builds the joins without a validator, so Validator must be assigned before ValidateRow,
        /// which calls m_validator.Validate and CommitValidation.
        /// </summary>
        public TzValidationTable(Enum tableEnum)
        {
            TzTableSettingsAttribute validateTableSettings = TzAttributProvider.GetTableSettingsAttribute(tableEnum);
            Init(null, validateTableSettings);
        }

        /// <summary>
        /// One entry for each pair of join field and reference table, filled in Init in the order
        /// of the table's primary filter fields.
        /// </summary>
        private List<TzValidationJOIN> m_validationJOINs;
        private TzTableSettingsAttribute m_validateTableSettings;
        private TzPreValidator m_validator;
        /// <summary>
        /// Collects errors added through AddError during validation; MoveErrors empties it into a
        /// caller's protocol.
        /// </summary>
        private TzErrorProtocol m_errorProtocol;

        /// <summary>
        /// Liste mit allen TzValidationJOIN Informationen
        /// </summary>
        public List<TzValidationJOIN> ValidationJOINs
        {
            get { return m_validationJOINs; }
        }

        /// <summary>
        /// Name der Tabelle
        /// </summary>
        public string ValidationTableName
        {
            // The same name is the key TableInfo uses to look up the table info in the provider.
            get { return m_validateTableSettings.Name; }
        }

        /// <summary>
        /// Validator
        /// </summary>
        public TzPreValidator Validator
        {
            get { return m_validator; }
            set { m_validator = value; }
        }

        /// <summary>
        /// Initialisiert die TzValidationTable mit TzValidationJOINs
        /// mit Hilfe von Attributen
        /// </summary>
        /// <param name="validator"></param>
        /// <param name="validateTableSettings"></param>
        private void Init(TzPreValidator validator, TzTableSettingsAttribute validateTableSettings)
        {
            // The validator is stored before the joins are built because each TzValidationJOIN
            // receives it at construction; assigning Validator later does not change the validator
            // held by joins already built.
            m_validator = validator;
            m_validateTableSettings = validateTableSettings;

            m_validationJOINs = new List<TzValidationJOIN>();

            TzJoinAttribute joinAtt;
            // Only primary filter fields that carry a join attribute and no security-field
            // attribute become joins; a join attribute naming two reference tables yields two
            // TzValidationJOIN entries for the same field.
            foreach (Enum field in TableInfo.FilterPrimary)
            {
                joinAtt = TzAttributProvider.GetJoinAttribute(field);
                if (joinAtt != null && TzAttributProvider.GetSecurityFieldAttribute(field) == null)
                {
                    foreach (Enum referenceTable in joinAtt.GetReferenceTables())
                    {
                        m_validationJOINs.Add(new TzValidationJOIN(m_validator, TableInfo, referenceTable, field));
                    }

                }
            }
            // The protocol is bound to this table's enum and starts empty.
            m_errorProtocol = new TzErrorProtocol(TableInfo.Table);
        }

        /// <summary>
        /// Gibt die TzTableInfo zur Tabelle die zur Validierung benötigt wird wieder
        /// </summary>
        public TzTableInfo TableInfo
        {
            get
            {
                // Looked up from the provider on every access rather than cached, so Init,
                // FillDbm, FillCriteria and GetReferenceTablesFilter each resolve it again by
                // name.
                return TzTableProvider.Instance[m_validateTableSettings.Name];
            }
        }

        /// <summary>
        /// Adds an equality criterion on field only when field is linked to valueField and is not a
        /// security field; otherwise the value does not restrict the query at all.
        /// </summary>
        private void CheckCriteriaEnum(TzCriteria criteria, Enum field, Enum valueField, object value)
        {
            if (TzTableInfo.IsLinkedTo(field, valueField))
            {
                TzSecurityFieldAttribute securityFieldAtt = TzAttributProvider.GetSecurityFieldAttribute(field);
                if (securityFieldAtt == null)
                {
                    criteria.Add(field, TzSQLOperator.EQUAL, value);
                }
            }
        }

        /// <summary>
        /// Befüllt das Feld und den Filter des Dbm mit Werten um alle Felder 
        /// des Exports liefern zu können + führt das Hinzufügen der Where-Clause für 
        /// Mandant, File-Periode, Abrechnungsperiode aus
        /// </summary>
        /// <param name="dbm"></param>
        /// <param name="clientFID"></param>
        /// <param name="fiscalYearFID"></param>
        /// <param name="vatPeriodFID"></param>
        public void FillDbm(TzDBManager dbm, int clientFID, int fiscalYearFID, int vatPeriodFID)
        {
            // The table is set first so that SelFlt.All refers to this table's fields.
            dbm.Table = TableInfo.Table;

            // Starts from all fields and then toggles each security field off with XOR; since
            // every security field is already in the selection, ^ removes it, e.g. {a, b, sec}
            // becomes {a, b}.
            dbm.SelFlt = dbm.SelFlt.All;
            // The loop iterates this filter taken before any change, while the removals are
            // written back to dbm.SelFlt.
            TzFilter allFields = dbm.SelFlt.All;
            TzSecurityFieldAttribute securityFieldAtt;
            // Sicherheitsfelder werden wegtransformiert
            foreach (Enum field in allFields)
            {
                securityFieldAtt = TzAttributProvider.GetSecurityFieldAttribute(field);
                if (securityFieldAtt != null)
                {
                    dbm.SelFlt = dbm.SelFlt ^ field;
                }
            }

            // Adds every selectable foreign field of every join to the foreign filter; the
            // Contains check keeps a field shared by several joins from being added twice.
            foreach (TzValidationJOIN joinInfo in ValidationJOINs)
            {
                foreach (TzValidationReference reference in joinInfo.Fields.Values)
                {
                    if (reference.Selectable && !dbm.FrnFlt.Contains(reference.ValidateEnum))
                    {
                        dbm.FrnFlt = dbm.FrnFlt | reference.ValidateEnum;
                    }
                }
            }


            // Criteria come last, after the table has been set and the filters filled.
            FillCriteria(dbm, clientFID, fiscalYearFID, vatPeriodFID);
        }

        /// <summary>
        /// Befüllt die Filter des Dbm und Criteria um Felder einzuschränken
        /// steuert wo es sinn macht Mandant, File-Periode, Abrechnungsperiode dazu
        /// </summary>
        /// <param name="dbm"></param>
        /// <param name="clientFID"></param>
        /// <param name="fiscalYearFID"></param>
        /// <param name="vatPeriodFID"></param>
        public void FillCriteria(TzDBManager dbm, int clientFID, int fiscalYearFID, int vatPeriodFID)
        {
            Enum primaryField;
            // The client criterion is always attempted, whereas fiscal year and VAT period are
            // applied only when not -1, so -1 means no restriction; FillCriteria(dbm, 5, -1, 12)
            // adds client = 5 and VAT period = 12 on the linked fields and no fiscal year
            // criterion.
            foreach (Enum filterField in TableInfo.Filter)
            {
                primaryField = filterField;
                CheckCriteriaEnum(dbm.Criteria, primaryField, TzClientFilter.clientID, clientFID);
                if (fiscalYearFID != -1)
                {
                    CheckCriteriaEnum(dbm.Criteria, primaryField, TzFiscalYearFilter.fiscalYearID, fiscalYearFID);
                }
                if (vatPeriodFID != -1)
                {
                    CheckCriteriaEnum(dbm.Criteria, primaryField, TzVATPeriodFilter.vatPeriodID, vatPeriodFID);
                }
            }
        }

        /// <summary>
        /// Validiert einen übergebenen DataRow mit dem TzTable Validator
        /// </summary>
        /// <param name="validationRow"></param>
        /// <returns></returns>
        public TzCommandError ValidateRow(DataRow validationRow)
        {
            TzCommandError errorCode = TzCommandError.OK;

            // A row already in state NowProcessed or Validated returns OK without being checked
            // again, so repeated or re-entrant calls for the same row do no work.
            if (TzPreValidator.GetValidationState(validationRow) != TzValidationState.NotValidated)
            {
                return TzCommandError.OK;
            }


            // Gives the row, and the other rows of its table, a primary key value before any join
            // is validated.
            CheckRowID(validationRow);
            TzPreValidator.SetValidationState(validationRow, TzValidationState.NowProcessed);

            TzValidationInfo valInfo;
            // Joins are validated in list order; the first error is returned at once, which leaves
            // the row in NowProcessed, leaves later joins unchecked and keeps the commits already
            // made for earlier joins.
            foreach (TzValidationJOIN joinInfo in m_validationJOINs)
            {
                valInfo = null;
                // A join field carrying a TzValidationInfo attribute supplies its own info object,
                // which is re-initialized with Init for this row; otherwise a plain
                // TzValidationInfo is built.
                if (joinInfo.CustomValidationInfo)
                {
                    valInfo = TzAttributProvider.GetAttribute(joinInfo.JoinEnum, typeof(TzValidationInfo)) as TzValidationInfo;
                }
                if (valInfo == null)
                {
                    valInfo = new TzValidationInfo(this, joinInfo, validationRow);
                }
                else
                {
                    valInfo.Init(this, joinInfo, validationRow);
                }
                // CommitValidation runs only for a join whose Validate returned OK.
                errorCode = m_validator.Validate(valInfo);
                if (errorCode != TzCommandError.OK)
                {
                    return errorCode;
                }
                else
                {
                    m_validator.CommitValidation(valInfo);
                }
            }
            // The row is marked Validated only after every join has passed.
            TzPreValidator.SetValidationState(validationRow, TzValidationState.Validated);
            return TzCommandError.OK;
        }

        /// <summary>
        /// Überprüft ob das Primary Feld []ID einen Wert > 0 hat und gibt ihm sonst den nächten
        /// verfügbaren Wert
        /// </summary>
        /// <param name="row"></param>
        public void CheckRowID(DataRow row)
        {
            TzDataRow rowInfo = new TzDataRow(row);
            // If the key column is missing, it is added and every row is numbered 1, 2, 3 … in row
            // order, or given a new Guid when the key type is Guid.
            if (!row.Table.Columns.Contains(rowInfo.PKey.Name))
            {
                row.Table.Columns.Add(rowInfo.PKey.Name, rowInfo.PKey.Type);
                int newID = 1;
                foreach (DataRow joinRow in row.Table.Rows)
                {
                    if (rowInfo.PKey.Type.Equals(typeof(Guid)))
                    {
                        joinRow[rowInfo.PKey.Name] = Guid.NewGuid();
                    }
                    else
                    {
                        joinRow[rowInfo.PKey.Name] = newID++;
                    }
                }
            }
            // Überprüfung für den Fall dass Dbm ohne Primary-Field geladen wird
            else if (Convert.IsDBNull(row[rowInfo.PKey.Name]) || row[rowInfo.PKey.Name].Equals(rowInfo.PKey.DefValue))
            {
                // The key column exists but this row's key is DBNull or the default value, so
                // every row of the table whose key is DBNull or default receives the next free
                // value.
                int newValue = 1;
                if (rowInfo.PKey.Type.Equals(typeof(int)))
                {
                    // The sort puts the highest key first; rows[0] exists because the row being
                    // checked belongs to this table. If that key is DBNull, numbering starts at 1.
                    DataRow[] rows = row.Table.Select("", rowInfo.PKey.Name + " DESC");
                    if (!Convert.IsDBNull(rows[0][rowInfo.PKey.Name]))
                    {
                        newValue = (int)rows[0][rowInfo.PKey.Name];
                        newValue++;
                        // When the highest key is int.MaxValue, the increment wraps negative in
                        // the default unchecked context and numbering restarts at 1. With keys 4,
                        // 7 and two empty keys, the empty keys get 8 and 9 in row order.
                        if (newValue <= 0)
                        {
                            newValue = 1;
                        }
                    }

                }
                foreach (DataRow joinRow in row.Table.Rows)
                {
                    if (Convert.IsDBNull(joinRow[rowInfo.PKey.Name]) || joinRow[rowInfo.PKey.Name].Equals(rowInfo.PKey.DefValue))
                    {
                        if (rowInfo.PKey.Type.Equals(typeof(Guid)))
                        {
                            joinRow[rowInfo.PKey.Name] = Guid.NewGuid();
                        }
                        else
                        {
                            joinRow[rowInfo.PKey.Name] = newValue++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns each distinct reference table across all joins once, and an empty filter when
        /// the table has no joins.
        /// </summary>
        public TzFilter GetReferenceTablesFilter()
        {
            TzFilter f = TzFilter.EmptyFilter;
            foreach (TzValidationJOIN joinInfo in m_validationJOINs)
            {
                if (!f.Contains(joinInfo.ReferenceTable))
                {
                    f = f | joinInfo.ReferenceTable;
                }
            }
            return f;
        }

        /// <summary>
        /// Errors accumulate here until MoveErrors transfers them.
        /// </summary>
        public void AddError(TzErrorItem errorItem)
        {
            m_errorProtocol.Add(errorItem);
        }

        private void ClearErrors()
        {
            m_errorProtocol.Clear();
        }

        private void CopyErrors(TzErrorProtocol protocol)
        {
            // Copies in protocol order and does not check whether the target already holds the
            // same item.
            foreach (TzErrorItem item in m_errorProtocol)
            {
                protocol.Add(item);
            }
        }
        /// <summary>
        /// Move errors from table - its errors are cleared
        /// </summary>
        /// <param name="protocol"></param>
        public void MoveErrors(TzErrorProtocol protocol)
        {
            // Nothing happens when there are no errors, so the lock is never taken. Locking the
            // target lets several tables move errors into one shared protocol, and copying and
            // clearing both happen while the lock is held.
            if (m_errorProtocol.Count > 0)
            {
                lock (protocol)
                {
                    CopyErrors(protocol);
                    ClearErrors();
                }
            }
        }
    }

    /// <summary>
    /// Hält alle notwendigen Informationne für das übergeben der Daten einer Validationtable an Obbenix
    /// als String zusammen.
    /// </summary>
    public class TzValidationJOIN
    {
        /// <summary>
        /// Finds the table whose filter contains joinEnum; note that the argument order differs
        /// from the other constructor, which takes the table info, the target table and then the
        /// join field.
        /// </summary>
        public TzValidationJOIN(TzPreValidator validator, Enum joinEnum, Enum targetTableEnum)
        {
            TzTableInfo tableInfo = TzTableProvider.Instance.FindTableInfoByFilter(joinEnum);
            Init(validator, tableInfo, targetTableEnum, joinEnum);
        }
        public TzValidationJOIN(TzPreValidator validator, TzTableInfo tableInfo, Enum targetTableEnum, Enum joinEnum)
        {
            Init(validator, tableInfo, targetTableEnum, joinEnum);
        }

        private void Init(TzPreValidator validator, TzTableInfo tableInfo, Enum targetTableEnum, Enum joinEnum)
        {
            // Resolves the target table info from the provider by its enum.
            m_targetTableInfo = TzTableProvider.Instance[targetTableEnum];
            m_validator = validator;
            m_frnFields = new Hashtable();
            m_joinEnum = joinEnum;
            m_joinFieldName = TzAttributProvider.GetName(m_joinEnum);
            // True when the join field carries a TzValidationInfo attribute; ValidateRow then uses
            // that attribute in place of a plain TzValidationInfo.
            this.m_hasInfo = TzAttributProvider.GetAttribute(m_joinEnum, typeof(TzValidationInfo)) != null;
            m_joinAttribute = TzAttributProvider.GetJoinAttribute(m_joinEnum);

            // Without an export-field attribute, the export kind keeps its default value.
            TzExportFieldAttribute exportFieldAtt = TzAttributProvider.GetAttribute(m_joinEnum, typeof(TzExportFieldAttribute)) as TzExportFieldAttribute;
            if (exportFieldAtt != null)
            {
                m_exportKind = exportFieldAtt.ExportKind;
            }

            TzReferenceAttribute referenceAtt;
            TzJoinAttribute joinAtt;
            TzReferenceInfo refInfo;
            // Keeps each secondary field whose reference attribute points to this join and whose
            // reference key table equals the target table, so one join field with two reference
            // tables splits its foreign fields between two TzValidationJOIN objects; the first
            // matching reference info is stored.
            foreach (Enum field in tableInfo.FilterSecondary)
            {
                referenceAtt = TzAttributProvider.GetReferenceAttribute(field);
                if (referenceAtt != null && referenceAtt.JoinEnum.Equals(m_joinEnum))
                {
                    joinAtt = TzAttributProvider.GetJoinAttribute(m_joinEnum);
                    refInfo = joinAtt.GetInfo(referenceAtt.ReferenceEnum);
                    if (refInfo.keyTable.Equals(m_targetTableInfo.Table))
                    {
                        m_frnFields.Add(field, new TzValidationReference(field, referenceAtt));
                        if (m_referenceInfo == null)
                        {
                            m_referenceInfo = refInfo;
                        }
                    }
                }
            }
            // If no foreign field matched, the target table enum is kept so that ReferenceTable
            // still returns a table.
            if (m_referenceInfo == null)
	        {
                m_referenceTable = targetTableEnum;
	        }
        }

        /// <summary>
        /// Reference info of the first matching foreign field, or null when none matched.
        /// </summary>
        private TzReferenceInfo m_referenceInfo;
        /// <summary>
        /// Keyed by the foreign field enum, with a TzValidationReference as the value.
        /// </summary>
        private Hashtable m_frnFields;
        private Enum m_joinEnum;
        private Enum m_referenceTable;
        private string m_joinFieldName;
        private TzPreValidator m_validator;
        private bool m_hasInfo;
        private TzTableInfo m_targetTableInfo;
        private TzExportFieldKind m_exportKind;
        private TzJoinAttribute m_joinAttribute;

        /// <summary>
        /// Name des JoinFeldes im DataTable
        /// </summary>
        public string JoinFieldName
        {
            get
            {
                return m_joinFieldName;
            }
        }

        /// <summary>
        /// Gibt wieder ob eine eigene Implementation in TzValidationInfo 
        /// benötigt wird
        /// </summary>
        public bool CustomValidationInfo
        {
            get { return m_hasInfo; }
        }

        public TzExportFieldKind ExportKind
        {
            get { return m_exportKind; }
        }

        public Enum JoinEnum
        {
            get
            {
                return m_joinEnum;
            }
        }

        /// <summary>
        /// Die Fremdfelder welche überprüft werden sollen
        /// Enthält TzValidationReference's => Einzelne Fremdfelder + Datentyp
        /// alle haben denselben Key . m_tableReference
        /// </summary>
        public Hashtable Fields
        {
            get { return m_frnFields; }
        }

        /// <summary>
        /// Die Tabelle in welcher nachgeschaut wird (Primäre Tabelle)
        /// </summary>
        public Enum ReferenceTable
        {
            get
            {
                // Returns the key table of the stored reference info, or the target table enum
                // kept by Init when no foreign field matched.
                if (m_referenceInfo != null)
                {
                    return m_referenceInfo.keyTable;
                }
                else
                {
                    return m_referenceTable;
                }
            }
        }

        public string ReferenceFieldName
        {
            get
            {
                // Returns an empty string when no foreign field matched, just as ReferenceField
                // then returns null.
                if (m_referenceInfo != null)
                {
                    return TzAttributProvider.GetShortName(m_referenceInfo.keyEnum);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public Enum ReferenceField
        {
            get
            {
                if (m_referenceInfo != null)
                {
                    return m_referenceInfo.keyEnum;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Liefert alle Fremdfelder die von diesem Join referenziert werden
        /// </summary>
        public Enum[] ReferenceEnums
        {
            get
            {
                // Lists every reference field of the join attribute, not only the ones kept for
                // this target table.
                return m_joinAttribute.GetReferenceEnums();
            }
        }

        public TzTableInfo ReferenceTableInfo
        {
            get { return m_targetTableInfo; }
        }

        private string GetValue(TzDataRow row, Enum field, out bool isDefault)
        {
            // isDefault starts as a reference comparison of the boxed objects and is then replaced
            // by CompareTo when the value is IComparable, so two boxed ints of equal value count
            // as default.
            isDefault = (row[field].Value == row[field].DefValue);
            IComparable comp = row[field].Value as IComparable;
            if (comp != null)
            {
                int tempValue = comp.CompareTo(row[field].DefValue);
                isDefault = (tempValue == 0);
            }
            if (row[field] != null)
            {
                // Strings are wrapped in single quotes and other values use ToString, e.g. abc
                // becomes 'abc' and 5 becomes 5.
                if (row[field].Value.GetType().Equals(typeof(string)))
                {
                    return "'" + row[field].Value.ToString() + "'";
                }
                else
                {
                    return row[field].Value.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }
    }
    #endregion

    /// <summary>
    /// Static facade over the single server license instance; every member works on that shared
    /// state.
    /// </summary>
    public class TzLicenseServer
    {
        /// <summary>
        /// Fixed program, manufacturer and license-server details that GetConnectionString writes
        /// out; registrypath and ldsPath also address the registry value that GetFileDate and
        /// SetFileDate use.
        /// </summary>
        private const string titel = "Obbenix";
        private const string currentversion = "1.0";
        private const string registrypath = @"HKEY_CURRENT_USER/Software/Obbenix Software/Licence";
        private const string ldsPath = "lsd";
        private const string name = "Obbenix Solutions AG";
        private const string phone = "000 / 000 00 00";
        private const string mail = "info@obbenix.example";
        private const string url = "www.obbenix.example";
        private const string licenseServerUrl = @"https://admin.obbenix.example";
        private const string licenseServerPhone = "000 / 000 00 00";
        private const string licenseServerMail = "info@obbenix.example";
        #region Version-Major
        /// <summary>
        /// Defaults to the executing assembly's major version; it is not const because Reset and
        /// CheckVersion overwrite it, and every license query passes its current value together
        /// with minor version 0.
        /// </summary>
        private static int ApplicationVersionMajor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
        private const int ApplicationVersionMinor = 0;
        #endregion
        private const string licenseFileName = "license.lic";

        #region security-key
        private static string ApplicationSecurityKey = @"<APPLICATION_SECURITY_KEY>";
        private static string ApplicationServerID = @"<APPLICATION_SERVER_ID>";
        /// <summary>
        /// Key and server ID concatenated are the password passed to Init whenever the instance is
        /// not active.
        /// </summary>
        private static string ApplicationSecurityPassword = ApplicationSecurityKey + ApplicationServerID;
        #endregion

        /// <summary>
        /// Holds the last result of Init, UpdateLicense or ImportEmergency.
        /// </summary>
        private static int m_lastErrorCode = 0;
        /// <summary>
        /// Number of months after the license file's last write before a mobility license counts as
        /// out of sync.
        /// </summary>
        private const int reqMobileSyncPeriod = 3;

        private static TzServerLicenseInstance m_instance;

        private static bool m_checkAccessed = true;

        /// <summary>
        /// Both flags are read only when the instance is created, so changing them takes effect
        /// only after Reset drops the instance.
        /// </summary>
        public static bool IsStandalone = false;
        public static bool IsUUL = false;

        public static TzServerLicenseInstance LicenseInstance
        {
            get
            {
                // Creates the instance on first access and runs Init again on every access while
                // it is not active, updating m_lastErrorCode each time.
                if (m_instance == null)
                {
                    m_instance = new TzServerLicenseInstance(TzLicenseServer.IsStandalone, TzLicenseServer.IsUUL);
                }
                if (!m_instance.IsActive)
                {
                    m_lastErrorCode = m_instance.Init(ApplicationSecurityPassword);
                }
                return m_instance;
            }
        }

        public static TzLicenseStatus Status
        {
            get
            {
                // Queried afresh on every access, using the current ApplicationVersionMajor.
                return LicenseInstance.GetLicenseStatus(ApplicationVersionMajor, ApplicationVersionMinor);
            }
        }

        public static TzLicenseProtectResult ProtectResult
        {
            get
            {
                return LicenseInstance.GetProtectResult(ApplicationVersionMajor, ApplicationVersionMinor);
            }
        }

        public static TzLicenseRole LicenseRole
        {
            get
            {
                return LicenseInstance.GetLicenseRole();
            }
        }

        #region Externe Lizenz-Methoden
        /// <summary>
        /// Benötigt für die Methoden der Controller-Klassen
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static int GetLicense(string code)
        {
            // With status Normal or Emergency every code counts as licensed with 1 and no query is
            // made; otherwise QueryLicense returns a count, and IsLicensed treats any value above
            // 0 as licensed.
            if (Status == TzLicenseStatus.Normal || Status == TzLicenseStatus.Emergency)
            {
                return 1;
            }
            else
            {
                return LicenseInstance.QueryLicense(code, ApplicationVersionMajor, ApplicationVersionMinor);
            }
        }

        internal static bool IsLicensed(string code)
        {
            return GetLicense(code) > 0;
        }

        public static void EvaluateLicense(int accountID)
        {
            EvaluateLicense(TzLicenseManager.LicenseInstances[accountID]);
        }

        public static void EvaluateLicense(TzLicenseInstance license)
        {
            // Copies the shared instance's status, protect result, role and installation code into
            // the account's license; a mobility role also checks the age of the license file.
            license.Status = Status;
            license.ProtectResult = ProtectResult;
            license.LicenseRole = LicenseRole;
            license.InstallCode = LicenseInstance.GetCurrentInstallationCode();
            if (license.LicenseRole == TzLicenseRole.Mobility)
            {
                CheckMobileFile(license);
            }
            // Items with a code are checked first. Alternate headers are then tried in order, each
            // overwriting Licensed and the restriction until one is licensed: with headers A and
            // B, A unlicensed and B licensed, Licensed ends true; if none is licensed it ends
            // false, whatever the code gave.
            foreach (ITzServerLicenseItem item in license.AllLicenseItems.Values)
            {
                if (item.Code != string.Empty)
                {
                    item.Licensed = IsLicensed(item.Code);
                    if (item.IsRestrictionLicense)
                    {
                        item.SetRestriction(item.Code, GetLicense(item.Code));
                    }
                }

                if (item.LicenseHeaders != null)
                {
                    foreach (string alternatefEnum in item.LicenseHeaders)
                    {
                        item.Licensed = IsLicensed(alternatefEnum);

                        if (item.IsRestrictionLicense)
                        {
                            item.SetRestriction(alternatefEnum, GetLicense(alternatefEnum));
                        }

                        if (IsLicensed(alternatefEnum))
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Test if current Lic is useable for given version
        /// </summary>
        /// <param name="versionMajor"></param>
        /// <returns></returns>
        public static bool CheckVersion(int accountID, int versionMajor)
        {
            // Collects the items licensed now, queries each again with the major version
            // temporarily replaced, and the finally block restores the old version on every return
            // or exception; with no licensed items the result is true.
            int oldVersion = ApplicationVersionMajor;
            try
            {
                List<ITzServerLicenseItem> entries = new List<ITzServerLicenseItem>();
                foreach (ITzServerLicenseItem item in TzLicenseManager.LicenseInstances[accountID].AllLicenseItems.Values)
                {
                    if (item.Code != string.Empty && item.Licensed)
                    {
                        entries.Add(item);
                    }
                }
                ApplicationVersionMajor = versionMajor;
                foreach (ITzServerLicenseItem item in entries)
                {
                    if (!IsLicensed(item.Code))
                    {
                        return false;
                    }
                }
                return true;
            }
            finally
            {
                ApplicationVersionMajor = oldVersion;
            }
        }
        #endregion

        #region Aktualisieren und Notstart
        /// <summary>
        /// Importiert die angegebene Lizenz in das Obbenix-Verzeichnis
        /// </summary>
        /// <param name="newLicense">muss im XML-Format vorliegen</param>
        public static int UpdateLicense(int userID, string newLicense)
        {
            // The account is re-evaluated right after the import. The import result is stored
            // last, so it replaces any code that Init set during the call.
            int errorCode = LicenseInstance.ImportXMLLicense(newLicense);
            EvaluateLicense(userID);

            return m_lastErrorCode = errorCode;
        }


        public static string GetErrorMessage()
        {
            return LicenseInstance.GetLastErrorMsg();
        }

        public static int ImportEmergency(int userID, string emergencyCode)
        {
            // Works like UpdateLicense but imports an emergency code.
            int errorCode = LicenseInstance.ImportEmergency(emergencyCode);
            EvaluateLicense(userID);
            return m_lastErrorCode = errorCode;
        }

        /// <summary>
        /// Clears all Signatures, restarts license control.
        /// Use, to accquire new associated Bytes like a new license received
        /// </summary>
        public static void Reset(bool isStandalone, bool isUUL)
        {
            Reset(isStandalone, isUUL, ApplicationVersionMajor);
        }

        /// <summary>
        /// Sets the version and flags, moves an old license file into place if needed, ends an
        /// active instance and drops it, so the next LicenseInstance access creates a new one with
        /// the new flags; the license manager is reset as well.
        /// </summary>
        public static void Reset(bool isStandalone, bool isUUL, int majorVersrion)
        {
            ApplicationVersionMajor = majorVersrion;
            IsStandalone = isStandalone;
            IsUUL = isUUL;
            TzLicenseServer.CheckLicenseFile(IsUUL);
            // Done old Instance
            if (m_instance != null && m_instance.IsActive)
            {
                m_instance.Done();
            }
            m_instance = null;
            m_checkAccessed = true;
            TzLicenseManager.Reset();
        }

        #endregion

        #region Lizenz-File
        /// <summary>
        /// Überprüft (bei UUL) ob die Lizenz File eventuell noch im alten Pfad liegt und kopiert sie ggf. in den UUL-Pfad
        /// </summary>
        /// <param name="isUUL"></param>
        public static void CheckLicenseFile(bool isUUL)
        {
            // If the UUL file is missing, it is copied from the regular path, or else from a
            // folder named after the manufacturer under local application data; any file error is
            // swallowed and leaves things as they were.
            if (IsUUL)
            {
                try
                {
                    if (!File.Exists(TzTypesSettings.LicFilePathUUL) && File.Exists(TzTypesSettings.LicFilePath))
                    {
                        File.Copy(TzTypesSettings.LicFilePath, TzTypesSettings.LicFilePathUUL);
                    }
                    else
                    {
                        string oldUULLic = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name), licenseFileName);
                        if (!File.Exists(TzTypesSettings.LicFilePathUUL) && File.Exists(oldUULLic))
                        {
                            File.Copy(oldUULLic, TzTypesSettings.LicFilePathUUL);
                        }
                    }
                }
                catch
                { }
            }
        }
        #endregion

        #region Connection-String
        /// <summary>
        /// Gibt den Connection-String als xml-StreamWriter wieder zurück
        /// </summary>
        /// <returns>connection-String</returns>
        public static string GetConnectionString()
        {
            // Builds the XML text by plain string concatenation of the constants, one element per
            // line.
            StringBuilder sb = new StringBuilder(string.Empty);
            sb.AppendLine("<connection>");
            sb.AppendLine("<program>");
            sb.AppendLine("<titel>" + titel + "</titel>");
            sb.AppendLine("<currentversion>" + currentversion + "</currentversion>");
            sb.AppendLine("<registrypath>" + registrypath + "</registrypath>");
            sb.AppendLine("</program>");
            sb.AppendLine("<manufacturer>");
            sb.AppendLine("<name>" + name + "</name>");
            sb.AppendLine("<phone>Telefon: 000 / 000 00 00</phone>");
            sb.AppendLine("<mail>" + mail + "</mail>");
            sb.AppendLine("<url>" + url + "</url>");
            sb.AppendLine("</manufacturer>");
            sb.AppendLine("<licenseserver>");
            sb.AppendLine("<url>" + licenseServerUrl + "</url>");
            sb.AppendLine("<mail>" + licenseServerMail + "</mail>");
            sb.AppendLine("<phone>Telefon: 000 / 000 00 00</phone>");
            sb.AppendLine("</licenseserver>");

            sb.AppendLine("</connection>");
            return sb.ToString();
        }


        #region MobileLicense
        private static void CheckMobileFile(TzLicenseInstance instance)
        {
            // The relative file name is resolved against the current working directory. The expiry
            // date is the last-write date plus three months, so a file last written on the 10th of
            // a month counts as expired from the 10th three months later.
            if (File.Exists(licenseFileName))
            {
                FileInfo fileInfo = new FileInfo(licenseFileName);
                DateTime lastwriteDate = fileInfo.LastWriteTime.Date.AddMonths(reqMobileSyncPeriod);
                if (lastwriteDate.Date <= DateTime.Now.Date)
                {
                    instance.ProtectResult = TzLicenseProtectResult.MobilitySyncDateExpiered;
                }
            }
        }
        #endregion
        #endregion

        #region Restriktionen
        public static TzCommandError CheckCustomClientRestriction(IDBInfo dbInfo, int accountID, int clientFID)
        {
            // Resets the account's instance, and also the manager's shared instance when running
            // standalone; if the status is not Normal, the check is skipped and OK is returned.
            TzLicenseInstance instance = TzLicenseManager.LicenseInstances[accountID];
            instance.Reset();
            if (TzLicenseServer.IsStandalone)
            {
                TzLicenseManager.LicenseInstance.Reset();
            }
            if (TzLicenseManager.LicenseInstance.Status != TzLicenseStatus.Normal)
            {
                return TzCommandError.OK;
            }

            TzLicenseProtectResult restrictionProtectResult = TzLicenseProtectResult.OK;
            TzCommandError errViewLC = TzCommandError.OK;
            TzDBManager dbm = new TzDBManager(dbInfo);

            // One DB manager with license checking turned off counts the rows of every table in
            // turn.
            dbm.CheckLicense = false;
            dbm.AutoResetCheckLicense = false;

            foreach (TzTableInfo tableInfo in TzTableProvider.Instance.tableInfoList)
            {
                dbm.Table = tableInfo.Table;

                if (tableInfo.TableLicense.UseInLicenseCheck)
                {
                    // A table is checked when its license rules require it, or when its license
                    // item is a restriction license with a count of 0 or more.
                    bool doCheck = tableInfo.TableLicense.IsCheckRequiered(instance, dbm.Criteria);
                    ITzServerLicenseItem licItem = null;
                    Enum licenseType = tableInfo.TableLicense.GetLicenseType(dbm);
                    if (instance.AllLicenseItems.Contains(licenseType))
                    {
                        licItem = instance.AllLicenseItems[licenseType] as ITzServerLicenseItem;
                    }
                    // Wenn keine spezifischen Filterattribute vorhanden sind, gelten Restriktionen ab 0 immer
                    if (!doCheck && licItem != null && licItem.IsRestrictionLicense && licItem.RestrictionCount >= 0)
                    {
                        doCheck = true;
                    }
                    if (doCheck)
                    {
                        int count = 0;
                        // Tables without a global license are counted only for the given client,
                        // using the first filter field linked to the client ID.
                        if (!tableInfo.TableLicense.GlobalLicense)
                        {
                            foreach (Enum filterEnum in tableInfo.Filter)
                            {
                                if (TzTableInfo.IsLinkedTo(filterEnum, TzClientFilter.clientID))
                                {
                                    dbm.Criteria.Add(filterEnum, TzSQLOperator.EQUAL, clientFID);
                                    break;
                                }
                            }
                        }

                        // A database error returns at once without updating ProtectResult; an
                        // over-limit table records an error and the loop continues, and a missing
                        // license item counts as a limit of 0.
                        errViewLC = dbm.dbCount(ref count);
                        if (errViewLC != TzCommandError.OK)
                        {
                            return errViewLC;
                        }
                        else if (!tableInfo.TableLicense.IsLicensed(licItem != null ? licItem.RestrictionCount : 0, count))
                        {
                            TzLicenseRestrictionError restrError = new TzLicenseRestrictionError();
                            // The cast goes through object because the table is held as an Enum.
                            restrError.Table = (TzTable)(object)tableInfo.Table;
                            restrError.LicenseCount = licItem != null ? licItem.RestrictionCount : 0;
                            restrError.RealCount = count;
                            instance.ErrorManager.AddError(restrError);

                            restrictionProtectResult = TzLicenseProtectResult.RestrictionAmount;
                        }
                    }
                }
            }
            // Set to OK when no table exceeded its limit, otherwise RestrictionAmount.
            instance.ProtectResult = restrictionProtectResult;
            return TzCommandError.OK;
        }

        #endregion

        #region Komplex-Restriktionen
        public static TzCommandError ComplexLicenseCheck(IDBInfo dbInfo, TzLicenseInstance instance, bool isStandalone, bool isUUL)
        {
            // Rebuilds the shared license state and evaluates the license stored under account key
            // -1.
            Reset(isStandalone, isUUL);
            EvaluateLicense(-1);
            return TzCommandError.OK;
        }
        #endregion

        #region Lizenz-File
        public static string GetLicenseFile()
        {
            return GetLicenseFile(TzTypesSettings.LicFilePath);
        }

        /// <summary>
        /// Returns an empty string when the file does not exist; the file is read as ASCII.
        /// </summary>
        public static string GetLicenseFile(string filePath)
        {
            string res = string.Empty;
            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.ASCII))
                {
                    res = reader.ReadToEnd();
                }
            }
            return res;
        }


        public static void SaveLicenseFile(DataSet ds, bool isUUL)
        {
            // Saves only the first row's fileText, and does nothing when the table, the column or
            // any rows are missing.
            if (ds.Tables.Contains("LicenseFile"))
            {
                DataTable table = ds.Tables["LicenseFile"];
                if (table.Columns.Contains("fileText") && table.Rows.Count > 0)
                {
                    SaveLicenseFile(table.Rows[0]["fileText"].ToString(), isUUL);
                }
            }
        }

        public static void SaveLicenseFile(string licText, bool isUUL)
        {
            if (isUUL)
            {
                WriteFile(TzTypesSettings.LicFilePathUUL, licText);
            }
            else
            {
                WriteFile(TzTypesSettings.LicFilePath, licText);
            }
        }

        private static void WriteFile(string filePath, string fileText)
        {
            // Empty text writes nothing and keeps any existing file; otherwise the old file is
            // deleted and the text is written as ASCII.
            if (fileText != string.Empty)
            {
                if (File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                using (StreamWriter writer = new StreamWriter(filePath, false, System.Text.Encoding.ASCII))
                {
                    writer.Write(fileText);
                }
            }
        }
        #endregion

        #region Registry
        private static DateTime GetFileDate()
        {
            // Reads the binary registry value, with an empty array as the default, and decrypts it
            // with the security key; text that does not parse yields DateTime.MinValue, and the
            // time part is dropped.
            byte[] LDS = (byte[])Microsoft.Win32.Registry.GetValue(registrypath, ldsPath, new byte[0]);
            string lds = TzUtils.RSADecryptString(LDS, ApplicationSecurityKey);
            DateTime fileDate;
            bool xDate = DateTime.TryParse(lds, out fileDate);
            if (!xDate)
            {
                fileDate = DateTime.MinValue;
            }
            return fileDate.Date;

        }

        private static void SetFileDate(DateTime fileDate)
        {
            // Stores the long date string encrypted, the form that GetFileDate parses back in the
            // current culture.
            byte[] newFileDate = TzUtils.RSAEncryptString(fileDate.Date.ToLongDateString(), ApplicationSecurityKey);
            Microsoft.Win32.Registry.SetValue(registrypath, ldsPath, newFileDate, RegistryValueKind.Binary);
        }
        #endregion
    }
}
