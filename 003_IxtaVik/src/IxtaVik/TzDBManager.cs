using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using IxtaVik;

namespace IxtaVik
{
    /// <summary>
    /// Менеджер запросов к БД
    /// </summary>
    public class TzDBManager : IDisposable
    {
        /// <summary>
        /// Тип первичного ключа
        /// </summary>
        public enum PKeyTypeEnum
        {
            UNKNOWN,
            INT,
            GUID
        }

        /// <summary>
        /// Информация о соединении с БД
        /// </summary>
        private IDBInfo dbInfo;

        /// <summary>
        /// Параметры полей
        /// </summary>
        private Hashtable fieldParams;

        /// <summary>
        /// Критерии
        /// </summary>
        private TzCriteria criteria;

        /// <summary>
        /// Сортировка
        /// </summary>
        private TzOrder order;

        /// <summary>
        /// Состояние выполнения запроса
        /// </summary>
        private TzCommandError err;

        /// <summary>
        /// Состояние выполнения запроса строкой
        /// </summary>
        private string str_err;

        /// <summary>
        /// Таблица
        /// </summary>
        private TzDataRow dataRow;

        /// <summary>
        /// Имя таблицы
        /// </summary>
        private string tableName = string.Empty;

        private TzFilter sumFlt;

        /// <summary>
        /// Фильтр полей для суммирования
        /// </summary>
        public TzFilter SumFlt
        {
            set
            {
                // A filter is accepted only if it is the shared empty filter or has exactly one
                // enum type, and that type must be this table's filter type.
                if ((value == null) ||
                    (value != TzFilter.EmptyFilter && (value.EnumTypes.Count != 1 || value.EnumTypes[0] != dataRow.FilterType)))
                    throw (new Exception("SumFlt type Exception"));
                sumFlt = value;
            }
            get
            {
                return sumFlt;
            }
        }

        private TzFilter grpFlt;
        /// <summary>
        /// Фильтр полей для группировки
        /// </summary>
        public TzFilter GrpFlt
        {
            set
            {
                if ((value == null) ||
                    (value != TzFilter.EmptyFilter && (value.EnumTypes.Count != 1 || value.EnumTypes[0] != dataRow.FilterType)))
                    throw (new Exception("GrpFlt type Exception"));
                grpFlt = value;
            }
            get
            {
                return grpFlt;
            }
        }

        private TzFilter selFlt;
        /// <summary>
        /// Фильтр полей для выборки (SELECT)
        /// </summary>
        public TzFilter SelFlt
        {
            set
            {
                if ((value == null) ||
                    (value != TzFilter.EmptyFilter && (value.EnumTypes.Count != 1 || value.EnumTypes[0] != dataRow.FilterType)))
                    throw (new Exception("SelFlt type Exception"));
                selFlt = value;
            }
            get
            {
                return selFlt;
            }
        }

        private TzFilter frnFlt;

        /// <summary>
        /// Фильтр полей со ссылками для выборки
        /// </summary>
        public TzFilter FrnFlt
        {
            set
            {
                if ((value == null) ||
                    (value != TzFilter.EmptyFilter && (value.EnumTypes.Count != 1 || value.EnumTypes[0] != dataRow.ForeignFilterType)))
                    throw (new Exception("FrnFlt type Exception"));
                frnFlt = value;
            }
            get
            {
                return frnFlt;
            }
        }

        private TzFilter updFlt;

        /// <summary>
        /// Фильтр полей для комманды UPDATE
        /// </summary>
        public TzFilter UpdFlt
        {
            set
            {
                if ((value == null) ||
                    (value != TzFilter.EmptyFilter && (value.EnumTypes.Count != 1 || value.EnumTypes[0] != dataRow.FilterType)))
                    throw (new Exception("UpdFlt type Exception"));
                updFlt = value;
            }
            get
            {
                return updFlt;
            }
        }

        private TzFilter insFlt;

        /// <summary>
        /// Фильтр полей для комманды INSERT
        /// </summary>
        private TzFilter InsFlt
        {
            get
            {
                return insFlt;
            }
        }

        private List<System.Enum> SelFltEnums
        {
            get
            {
                int selFlt_count = SelFlt.Count;
                List<System.Enum> enums = new List<System.Enum>(selFlt_count);
                for (int index = 0; index < selFlt_count; index++)
                {
                    System.Enum currEnum = SelFlt[index];
                    TzFieldAttribute attr = dataRow.TableInfo.FieldAttributes[currEnum];
                    // Fields without attributes, or not marked SQLVisible, are left out of the SQL
                    // but stay in the filter.
                    if (attr != null && attr.SQLVisible)
                        enums.Add(currEnum);
                }

                return enums;
            }
        }

        private List<System.Enum> SumFltEnums
        {
            get
            {
                int sumFlt_count = SumFlt.Count;
                List<System.Enum> enums = new List<System.Enum>(sumFlt_count);
                for (int index = 0; index < sumFlt_count; index++)
                {
                    System.Enum currEnum = SumFlt[index];
                    TzFieldAttribute attr = dataRow.TableInfo.FieldAttributes[currEnum];
                    if (attr != null && attr.SQLVisible)
                        enums.Add(currEnum);
                }

                return enums;
            }
        }

        private List<System.Enum> GrpFltEnums
        {
            get
            {
                int selFlt_count = GrpFlt.Count;
                List<System.Enum> enums = new List<System.Enum>(selFlt_count);
                for (int index = 0; index < selFlt_count; index++)
                {
                    System.Enum currEnum = GrpFlt[index];
                    TzFieldAttribute attr = dataRow.TableInfo.FieldAttributes[currEnum];
                    if (attr != null && attr.SQLVisible)
                        enums.Add(currEnum);
                }

                return enums;
            }
        }

        private List<System.Enum> FrnFltEnums
        {
            get
            {
                int selFlt_count = FrnFlt.Count;
                List<System.Enum> enums = new List<System.Enum>(selFlt_count);
                for (int index = 0; index < selFlt_count; index++)
                {
                    System.Enum currEnum = FrnFlt[index];
                    TzFieldAttribute attr = dataRow.TableInfo.FieldAttributes[currEnum];
                    if (attr != null && attr.SQLVisible)
                        enums.Add(currEnum);
                }

                return enums;
            }
        }

        /// <summary>
        /// Количество выводимых строк из запроса SELECT
        /// </summary>
        private int topValue;

        /// <summary>
        /// Sql-адаптер данных
        /// </summary>
        private SqlDataAdapter adapter;

        /// <summary>
        /// Выполняемая команда
        /// </summary>
        private SqlCommand cmd;

        /// <summary>
        /// Таблица параметров
        /// </summary>
        private TzHashTable paramTable;

        /// <summary>
        /// Список строк связи
        /// </summary>
        private List<TzJoinString> joinList;

        /// <summary>
        /// Счетчик параметров
        /// </summary>
        private int paramCounter;

        /// <summary>
        /// Таймаут для запроса
        /// </summary>
        private readonly int commandTimeout;

        /// <summary>
        /// Выполнение запроса не с в.т.и. определенного пользователя, а от БД
        /// </summary>
        private bool m_temporaryHandling;

        /// <summary>
        /// Индикатор выполнения запроса не с в.т.и. определенного пользователя, а от БД
        /// </summary>
        public bool TemporaryHandling
        {
            set
            {
                m_temporaryHandling = value;
            }

            get
            {
                return m_temporaryHandling;
            }
        }

        /// <summary>
        /// Для проверки лиценции
        /// </summary>
        private bool m_checkLicense = true;

        /// <summary>
        /// Нужна ли проверка лиценции
        /// </summary>
        public bool CheckLicense
        {
            set
            {
                m_checkLicense = value;
            }
            get
            {
                return m_checkLicense;
            }
        }

        /// <summary>
        /// Скрывать ли "красное" сообщение об ошибке лицензирования
        /// </summary>
        private bool m_hideLicenseError = true;

        /// <summary>
        /// Скрывать ли "красное" сообщение об ошибке лицензирования
        /// </summary>
        public bool HideLicenseError
        {
            set
            {
                m_hideLicenseError = value;
            }
            get
            {
                return m_hideLicenseError;
            }
        }

        /// <summary>
        /// Автоматически ставить на true при Init?
        /// </summary>
        private bool m_autoResetCheckLicense = true;

        /// <summary>
        /// Автоматически ставить на true при Init?
        /// </summary>
        public bool AutoResetCheckLicense
        {
            set
            {
                m_autoResetCheckLicense = value;
            }
            get
            {
                return m_autoResetCheckLicense;
            }
        }

        /// <summary>
        /// Состояние выполнения запроса (данные в таблице или нет)
        /// </summary>
        public TzCommandError Err
        {
            get { return err; }
        }

        /// <summary>
        /// Информация о соединении с БД
        /// </summary>
        public IDBInfo DBInfo
        {
            get { return dbInfo; }
        }


        /// <summary>
        /// Текст команды
        /// </summary>
        public string CommandText
        {
            set { cmd.CommandText = value; }
            get { return cmd.CommandText; }
        }

        /// <summary>
        /// Параметры команды запроса к БД
        /// </summary>
        public SqlParameterCollection CommandParameters
        {
            get
            {
                return cmd.Parameters;
            }
        }

        /// <summary>
        /// Таблица в БД для запроса
        /// </summary>
        public TzDataRow DataRow
        {
            set
            {
                if (value != null)
                {
                    dataRow = value;
                    // Init replaces the command, criteria, order and every filter. Anything set
                    // before the table changes is lost.
                    Init();
                }
            }
            get
            {
                return dataRow;
            }
        }

        /// <summary>
        /// Таблица для запроса
        /// </summary>
        public System.Enum Table
        {
            set
            {
                dataRow = new TzDataRow(value);
                Init();
            }
            get
            {
                return dataRow.TableEnum;
            }
        }

        /// <summary>
        /// Таблица для запроса
        /// </summary>
        public string TableName
        {
            set
            {
                tableName = value;
            }
            get
            {
                return tableName;
            }
        }

        /// <summary>
        /// Количество выводимых строк из запроса SELECT
        /// </summary>
        public int TopValue
        {
            get { return topValue; }
            set { topValue = value; }
        }

        /// <summary>
        /// Критерии
        /// </summary>
        public TzCriteria Criteria
        {
            set
            {
                if (value != null)
                    criteria = value;
                else
                    criteria.Reset();
            }
            get
            {
                return criteria;
            }
        }

        /// <summary>
        /// Сортировка
        /// </summary>
        public TzOrder Order
        {
            set
            {
                if (value != null)
                    order = value;
                else
                    order.Reset();
            }
            get
            {
                return order;
            }
        }

        public PKeyTypeEnum PKeyType
        {
            get
            {
                // Only Guid and int keys are supported. dbInsert throws for anything else.
                if (DataRow == null)
                    return PKeyTypeEnum.UNKNOWN;
                else if (DataRow.PKey.Type == typeof(Guid))
                    return PKeyTypeEnum.GUID;
                else if (DataRow.PKey.Type == typeof(int))
                    return PKeyTypeEnum.INT;
                else return PKeyTypeEnum.UNKNOWN;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dbInfo">Информация о соединении с БД</param>
        public TzDBManager( IDBInfo dbInfo )
        {
            this.dbInfo = dbInfo;
            Init();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dbInfo">Информация о соединении с БД</param>
        /// <param name="dataRow">Структура данных в таблице</param>
        public TzDBManager( IDBInfo dbInfo, TzDataRow dataRow )
        {
            this.dbInfo = dbInfo;
            DataRow = dataRow;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dbInfo">Информация о соединении с БД</param>
        /// <param name="dataRow">Структура данных в таблице</param>
        public TzDBManager( IDBInfo dbInfo, DataRow dataRow )
        {
            this.dbInfo = dbInfo;
            DataRow = new TzDataRow(dataRow);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dbInfo">Информация о соединении с БД</param>
        /// <param name="tableEnum">Перечисляемый тип таблицы</param>
        public TzDBManager( IDBInfo dbInfo, System.Enum tableEnum )
        {
            this.dbInfo = dbInfo;
            DataRow = new TzDataRow(tableEnum);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dbInfo">Информация о соединении с БД</param>
        /// <param name="tableName">Строковое имя таблицы</param>
        public TzDBManager( IDBInfo dbInfo, string tableName )
        {
            this.dbInfo = dbInfo;
            DataRow = new TzDataRow(tableName);
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void Init()
        {
            cmd = new SqlCommand();
            cmd.Connection = dbInfo.DBConnection;
            cmd.Transaction = dbInfo.DBTransaction;
            // commandTimeout is never assigned, so it stays 0. In ADO.NET a timeout of 0 means no
            // limit.
            cmd.CommandTimeout = commandTimeout;

            fieldParams = new Hashtable();

            fieldParams.Clear();

            err = TzCommandError.OK;
            str_err = string.Empty;

            criteria = new TzCriteria();
            order = new TzOrder();
            topValue = 0;

            // License checking is turned back on every time the table changes, unless automatic
            // reset has been switched off.
            if (AutoResetCheckLicense)
                CheckLicense = true;

            // The filters are built and locked only when a table is known. With no table they stay
            // null, and the filter properties fail.
            if (dataRow != null)
            {
                grpFlt = new TzFilter(dataRow.FilterType);
                grpFlt.Lock();
                sumFlt = new TzFilter(dataRow.FilterType);
                sumFlt.Lock();
                selFlt = new TzFilter(dataRow.FilterType);
                selFlt.Lock();
                insFlt = new TzFilter(dataRow.FilterType);
                insFlt.Lock();
                updFlt = new TzFilter(dataRow.FilterType);
                updFlt.Lock();
                frnFlt = new TzFilter(dataRow.ForeignFilterType);
                frnFlt.Lock();
                tableName = dataRow.TableName;
            }
            paramTable = new TzHashTable();
            joinList = new List<TzJoinString>();

            adapter = new SqlDataAdapter();


        }

        /// <summary>
        /// Завершение работы с запросом
        /// </summary>
        private void Done()
        {
            // освобождаем ресурсы
            if (cmd != null)
            {
                cmd.Dispose();
                cmd = null;
            }

            // и адаптер для работы с данными
            if (adapter != null)
            {
                adapter.Dispose();
                adapter = null;
            }
        }

        /// <summary>
        /// Проверить наличие строки присоединения (join) в списке присоединений
        /// </summary>
        /// <param name="str">строка присоединения, которую нужно проверить</param>
        /// <returns>true - если строка есть в списке, иначе - false</returns>
        private bool ContainsJoinString(TzJoinString str)
        {
            // A join back onto the table being queried is rejected outright with an exception.
            if (str.TableName == TableName)
                throw (new Exception("JOIN"));

            for (int index = 0; index < joinList.Count; index++)
            {
                TzJoinString item = joinList[index];
                // Two joins count as the same when they link the same pair of fields, whichever
                // side each field is on.
                if ((item.LeftField == str.LeftField && item.RightField == str.RightField)
                    || (item.LeftField == str.RightField && item.RightField == str.LeftField))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Добавить строки присоединения
        /// </summary>
        /// <param name="enumValue">перечисление, для которого нужно создать строки присоединения</param>
        /// <param name="isCriteria">выводить с полным именем</param>
        /// <returns>строка для присоединения</returns>
        private string AddJoin(System.Enum enumValue, bool isCriteria)
        {
            string jstr = string.Empty;
            if (isCriteria)
                jstr = TzAttributProvider.GetFullName(enumValue);
            else
                jstr = TzAttributProvider.GetLongName(enumValue);

            List<TzJoinString> joinStrings = TzAttributProvider.GetJoinStrings(enumValue);
            // Duplicate joins are skipped, so a table reached through several fields is joined
            // only once per query.
            foreach (TzJoinString str in joinStrings)
            {
                if (!ContainsJoinString(str))
                    joinList.Add(str);
            }

            ArrayList joinParams = TzAttributProvider.GetParameters(enumValue);
            if (joinParams.Count > 0)
            {
                string joinName = TzAttributProvider.GetName(enumValue);
                int joinParamIndex = 0;
                foreach (TzFieldParam fieldParam in joinParams)
                {
                    // Every parameter a join expression declares must have been supplied through
                    // SetParam before the query is built. Otherwise building stops with an
                    // exception naming the parameter and field.
                    if (!fieldParams.ContainsKey(fieldParam))
                    {
                        throw new Exception("AddJoin: fieldParam = '" + fieldParam + "', enumValue = '" + enumValue + "'");
                    }
                    object obj = fieldParams[fieldParam];
                    if (obj is IList)
                    {
                        IList list = (IList)obj;
                        int count = list.Count;
                        int currIndex = 1;
                        StringBuilder sbParam = new StringBuilder();
                        foreach (object o in list)
                        {
                            string p = AddParam(enumValue, fieldParam, o);
                            sbParam.Append(p);
                            if (currIndex < count)
                                sbParam.Append(", ");
                            currIndex++;
                        }
                        int len = jstr.Length;
                        int fromIndex = 0;
                        // Walks to the (joinParamIndex+1)-th "?" in jstr, so the n-th join
                        // parameter fills the n-th placeholder. Each earlier placeholder has
                        // already been replaced with text that contains no "?".
                        for (int index = 0; index <= joinParamIndex; index++)
                            fromIndex = jstr.IndexOf("?", fromIndex);

                        // Replaces the placeholder at fromIndex with the comma-separated parameter
                        // names. Example: jstr "a IN (?)" with list {1,2} becomes "a IN (@X_P_1,
                        // @X_P_2)".
                        jstr = jstr.Substring(0, fromIndex) + sbParam + jstr.Substring(fromIndex + 1);
                    }
                    else
                    {
                        // Unlike the list branch, this always takes the first remaining "?".
                        // Earlier placeholders have already been substituted, so the first one
                        // left is the current parameter's.
                        int paramIndex = jstr.IndexOf("?", 0);
                        string currParam = AddParam(enumValue, fieldParam, obj);
                        jstr = jstr.Substring(0, paramIndex) + currParam + jstr.Substring(paramIndex + 1);
                    }
                    joinParamIndex++;
                }
            }
            
            return jstr;
        }

        /// <summary>
        /// Добавить параметр
        /// </summary>
        /// <param name="enumValue">параметр перечисляемого типа</param>
        /// <returns>строка требуемого параметра запроса</returns>
        private string AddParam(System.Enum enumValue, TzFieldParam fieldParam, object objValue)
        {
            ++paramCounter;
            // The running counter keeps names unique when one field appears several times in a
            // query. Example: the third parameter for field Name with no field parameter becomes
            // "@Name_3".
            string paramName = "@" + enumValue.ToString() + (fieldParam != TzFieldParam.NONE ? "_" + fieldParam : "") + "_" + paramCounter;
            
            // Values are kept in paramTable until CreateSqlCommand copies them into the command.
            // paramCounter is cleared only in Reset, not between queries.
            paramTable.Add(paramName, objValue);
            return paramName;
        }

        /// <summary>
        /// Создать текст критерии
        /// </summary>
        /// <param name="item">элемент критерии</param>
        /// <returns>текст критерии</returns>
        private string CreateCriteriaItemText(TzCriteriaItem item)
        {
            StringBuilder result = new StringBuilder();

            object objValue = item.objValue;
            System.Enum enumValue = item.enumValue;
            TzSQLOperator op = item.op;

            // A null value writes only the field expression. The item's operator is not written
            // here.
            if (objValue == null)
            {
                string sField = AddJoin(enumValue, true);
                result.Append(sField);
            }
            else if (objValue is System.Enum) // сравнение полей
            {
                System.Enum toCompareEnum = (System.Enum)objValue;

                string S1Field = AddJoin(enumValue, true);
                string S2Field = AddJoin(toCompareEnum, true);

                string sOperator = TzAttributProvider.GetName((System.Enum)op);

                result.Append(S1Field + " " + sOperator + " " + S2Field);
            }
            else if (objValue is IList) // выбор линии значений                   
            {
                IList list = (IList)objValue;

                string S1Field = AddJoin(enumValue, true);
                string sOperator = TzAttributProvider.GetName((System.Enum)op);

                result.Append(S1Field + " " + sOperator + " ( ");

                int count = list.Count;

                // An empty list produces "IN ( NULL )", which matches no rows, instead of the
                // invalid "IN ( )".
                if (count == 0)
                    result.Append("NULL");
                else
                {

                    int index = 0;
                    foreach (object obj in list)
                    {
                        string sValue = string.Empty;

                        // Int and Guid list items are written straight into the SQL text. Any
                        // other type goes through a parameter.
                        if (obj.GetType().Equals(typeof(int)))
                            sValue = obj.ToString();
                        else if (obj.GetType().Equals(typeof(Guid)))
                            sValue = "'" + obj.ToString() + "'";
                        else
                            sValue = AddParam(enumValue, TzFieldParam.NONE, obj);

                        bool isLast = ++index == count;
                        result.Append(sValue + (isLast ? "" : ", "));
                    }
                }

                result.Append(" ) ");
            }
            else
            {
                string S1Field = AddJoin(enumValue, true);
                string sOperator = TzAttributProvider.GetName((System.Enum)op);

                if (op == TzSQLOperator.LIKE && objValue is string)
                {
                    // поиск строки с подстановочными знаками (%_*?)
                    string strEscape;
                    // The LIKE pattern is escaped first. The ESCAPE clause is appended only when
                    // at least one character actually needed escaping.
                    string sValueField = AddParam(enumValue, TzFieldParam.NONE, GetLikeString((string)objValue, out strEscape));
                    result.Append(S1Field + " " + sOperator + " " + sValueField + strEscape);
                }
                else if ((op == TzSQLOperator.LIKE_ESCAPE || op == TzSQLOperator.LIKE_ESCAPE_CS) && objValue is string)
                {
                    // поиск строки 
                    // чувствительного или не чувствительного к регистру
                    string sValueField = AddParam(enumValue, TzFieldParam.NONE, objValue);
                    // RTRIM lets trailing spaces in fixed-width columns still match. The pattern
                    // is passed as written, so the caller must escape with '/' itself.
                    result.Append(" RTRIM(" + S1Field + ") " + sOperator);
                    if (op == TzSQLOperator.LIKE_ESCAPE)
                        result.Append(" " + sValueField);
                    else
                        result.Append(" " + sValueField + " collate Latin1_General_CS_AS ");
                    result.Append(" ESCAPE '/'");
                }
                else
                {
                    string sValueField = AddParam(enumValue, TzFieldParam.NONE, objValue);
                    result.Append(S1Field + " " + sOperator + " " + sValueField);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Получить подстрока для like 
        /// с отрибутом ESCAPE добавляется
        /// </summary>
        /// <param name="str">исходная строка</param>
        /// <param name="escapedString">как экранировать (ESCAPE)</param>
        /// <returns>подстрока с экранированными символами</returns>
        private string GetLikeString(string str, out string escapedString)
        {
            escapedString = string.Empty;

            StringBuilder result = new StringBuilder();
            bool isCharEscaped = false;
            foreach (char c in str)
            {
                // Each character listed in TzTypesSettings.EscapeChars gets a '/' in front of it.
                // Example: with '%' listed, "50%" becomes "50/%" and escapedString becomes "
                // ESCAPE '/'".
                if (TzTypesSettings.EscapeChars.Contains(c))
                {
                    isCharEscaped = true;
                    result.Append(@"/");
                }
                result.Append(c);
            }

            if (isCharEscaped)
                escapedString = " ESCAPE '/'";
            return result.ToString();
        }

        /// <summary>
        /// Создать строку критерий из объектов Criteria
        /// </summary>
        /// <returns>строка критерий</returns>
        private string CreateCriteriaString()
        {
            if (Criteria.Count > 0)
            {
                // The first item's operator is placed straight after WHERE. TzCriteria.GetOperator
                // is expected to give an empty or fitting prefix for index 0.
                StringBuilder sb = new StringBuilder(" WHERE "
                                            + Criteria.GetOperator(0) + " "
                                            + Criteria.isBrecket(0, true)
                                            + CreateCriteriaItemText(Criteria[0])
                                            + Criteria.isBrecket(0, false));

                for (int i = 1; i < Criteria.Count; i++)
                {
                    sb.Append(" " + Criteria.GetOperator(i) + " " +
                              Criteria.isBrecket(i, true)
                              + CreateCriteriaItemText(Criteria[i])
                              + Criteria.isBrecket(i, false) + " ");
                }

                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Создать сортировочный текст
        /// </summary>
        /// <returns>текст сортировки</returns>
        private string CreateOrderText()
        {
            // Order items are resolved through AddJoin, so sorting by a foreign field adds its
            // join. This must run before GetJoinString.
            foreach (TzOrderItem item in Order.Items)
                item.UpdateValue
                    (AddJoin(item.enumValue, true));

            return Order.Text;
        }

        /// <summary>
        /// Создать команду запроса
        /// </summary>
        /// <param name="sqlText">тест запроса</param>
        private void CreateSqlCommand(string sqlText)
        {
            // Parameters are rebuilt from paramTable on every command, so values from an earlier
            // command never carry over.
            cmd.Parameters.Clear();

            cmd.CommandText = sqlText;

            // Every collected parameter is added, including ones the current SQL text may not use.
            foreach (string key in paramTable)
            {
                {
                    object obj = paramTable[key];

                    if (obj is decimal)
                    {
                        // AddWithValue treats its second argument as the value, not as a type.
                        // Here the SqlDbType value is overwritten at once by the real value, so
                        // the parameter type is inferred from obj.
                        cmd.Parameters.AddWithValue(key, SqlDbType.Float).Value =
                        obj;
                    }
                    else if (obj is string)
                    {
                        cmd.Parameters.AddWithValue(key, SqlDbType.NVarChar).Value =
                        obj;
                    }
                    else if (obj is byte[])
                    {
                        cmd.Parameters.AddWithValue(key, SqlDbType.Binary).Value =
                        obj;
                    }
                    else if (obj is DateTime)
                    {
                        cmd.Parameters.AddWithValue(key, SqlDbType.DateTime).Value =
                        ((DateTime)obj < SqlDateTime.MinValue.Value) ? SqlDateTime.MinValue.Value : obj;
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue(key, obj);
                    }
                }
            }
            paramTable.Clear();
        }

        /// <summary>
        /// Сформировать строку присоединения
        /// </summary>
        /// <returns>строка присоединения</returns>
        private string GetJoinString()
        {
            StringBuilder result = new StringBuilder();

            foreach (TzJoinString str in joinList)
                result.Append(str.ToString());

            return result.ToString();
        }

        /// <summary>
        /// Формирование запроса на выборку (SELECT)
        /// </summary>
        /// <returns></returns>
        private bool GetSelectString()
        {
            return GetSelectString(false);
        }

        /// <summary>
        /// Формирование запроса на выборку (SELECT)
        /// </summary>
        /// <param name="isDistinct">использовать ключевое слово DISTINCT</param>
        /// <returns></returns>
        private bool GetSelectString(bool isDistinct)
        {
            return GetSelectString(isDistinct, null);
        }

        /// <summary>
        /// Формирование запроса на выборку (SELECT)
        /// </summary>
        /// <param name="isDistinct">использовать ключевое слово DISTINCT</param>
        /// <returns></returns>
        private bool GetSelectString(bool isDistinct, System.Enum immediateCriteriaField)
        {
            StringBuilder countBuilder = new StringBuilder();
            StringBuilder result = new StringBuilder();
            StringBuilder top = new StringBuilder();
            StringBuilder sqlText = new StringBuilder();

            // The join list is rebuilt for each query. AddJoin calls made while building the
            // columns, criteria and order below all add to it, so GetJoinString must come after
            // them.
            joinList.Clear();

            bool isFirst = false;

            int i;

            // сформируем части запроса, переданные фильтрами
            for (i = 0; i < SumFltEnums.Count; i++)
            {
                System.Enum currEnum = SumFltEnums[i];
                result.Append((isFirst ? ", " : "") + "SUM (" + TzAttributProvider.GetLongName(currEnum) + ") AS " + TzAttributProvider.GetShortName(currEnum));
                isFirst = true;
            }

            for (i = 0; i < SelFltEnums.Count; i++)
            {
                System.Enum currEnum = SelFltEnums[i];
                result.Append((isFirst ? ", " : "") + TzAttributProvider.GetLongName(currEnum));
                isFirst = true;
            }

            for (i = 0; i < FrnFltEnums.Count; i++)
            {
                System.Enum currEnum = FrnFltEnums[i];
                result.Append((isFirst ? ", " : "") + AddJoin(currEnum, false));
                isFirst = true;
            }

            // If no column is selected, no command is built. The caller then returns the current
            // err without running anything.
            if (!isFirst)
                return false;

            string strGroup = string.Empty;
            for (i = 0; i < GrpFltEnums.Count; i++)
            {
                System.Enum currEnum = GrpFltEnums[i];
                strGroup = strGroup + (strGroup == string.Empty ? "" : ", ") + TzAttributProvider.GetLongName(currEnum);
            }

            strGroup = (strGroup == string.Empty ? string.Empty : "GROUP BY " + strGroup);

            string sCriteria = CreateCriteriaString();

            string sOrder = CreateOrderText();

            // With an immediate criteria field, the criteria move into an IN subquery over the
            // same table with its joins. The outer query still uses those same joins.
            if (immediateCriteriaField != null)
                sCriteria = " WHERE " + TzAttributProvider.GetLongName(immediateCriteriaField) + 
                    " IN (SELECT " + TzAttributProvider.GetLongName(immediateCriteriaField) + 
                    " FROM [" + tableName + "] " + GetJoinString() + " " + sCriteria + " )";

            CreateSqlCommand("SELECT "
                + (isDistinct ? " DISTINCT " : "")
                + (topValue > 0 ? " TOP " + topValue + " " : "")
                + result 
                + " FROM [" + tableName + "] "
                + GetJoinString() + " "
                + sCriteria + "  "
                + strGroup + " "
                + sOrder);

            return true;
        }

        /// <summary>
        /// Формирование запроса на вставку (INSERT)
        /// </summary>
        /// <returns></returns>
        private bool CreateInsertString(bool withPkey)
        {
            StringBuilder inFields = new StringBuilder();
            StringBuilder inValues = new StringBuilder();

            // An int key is left out of the INSERT because the server assigns it. A Guid key, or
            // an explicit key (withPkey), is inserted along with the other fields.
            if (!withPkey && dataRow.PKey.Type != typeof(Guid))
                insFlt = insFlt.All ^ dataRow.PKeyEnum;
            else
                insFlt = insFlt.All;

            if (insFlt.Count == 0)
                return false;

            int i = 0;
            foreach (System.Enum currEnum in insFlt)
            {
                string name = TzAttributProvider.GetLongName(currEnum);
                string param = AddParam(currEnum, TzFieldParam.NONE, dataRow[currEnum].Value);
                inFields.Append(name + (i == insFlt.Count - 1 ? "" : ", "));
                inValues.Append(param + (i == insFlt.Count - 1 ? "" : ", "));
                i++;
            }
            CreateSqlCommand("INSERT INTO [" + tableName + "]" + " ( "
                             + inFields
                             + " ) VALUES ( "
                             + inValues
                             + " ) ");

            return true;
        }

        /// <summary>
        /// Формирование запроса на обновление (UPDATE)
        /// </summary>
        /// <returns></returns>
        private bool CreateUpdateString()
        {
            joinList.Clear();

            StringBuilder result = new StringBuilder();

            // Returns false when no fields are chosen for update. dbUpdate then returns without
            // running anything.
            if (updFlt.Count == 0)
                return false;

            int i = 0;
            foreach (System.Enum currEnum in UpdFlt)
            {
                string name = TzAttributProvider.GetLongName(currEnum);
                string param = AddParam(currEnum, TzFieldParam.NONE, dataRow[currEnum].Value);
                result.Append(name + " = " + param + (i == UpdFlt.Count - 1 ? "" : ", "));
                i++;
            }

            CreateSqlCommand("UPDATE [" + tableName + "] SET "
                        + result
                        + CreateCriteriaString());

            return true;
        }

        /// <summary>
        /// Формирование запроса на удаление (DELETE)
        /// </summary>
        /// <returns></returns>
        private void GetDeleteString()
        {
            joinList.Clear();

            string criteria = CreateCriteriaString();
            string join = GetJoinString();

            // A plain DELETE works only without joins. Once criteria need joins, the rows are
            // chosen by primary key through a subquery.
            if (joinList.Count == 0)
                CreateSqlCommand("DELETE FROM [" + tableName + "] " + criteria);
            else
            {
                string pkey = TzAttributProvider.GetFullName(DataRow.PKeyEnum);
                CreateSqlCommand("DELETE FROM [" + tableName + "] WHERE " + pkey + " IN (" +
                            "SELECT " + pkey + " FROM [" +
                            tableName + "] " + join + criteria + ")");
            }
        }

        /// <summary>
        /// Формирование запроса на подсчет строчек (SELECT)
        /// </summary>
        /// <returns></returns>
        private void GetCountString()
        {
            joinList.Clear();

            string criteria = CreateCriteriaString();
            string join = GetJoinString();

            CreateSqlCommand("SELECT count(*) FROM [" + tableName + "] " + join + criteria);
        }

        /// <summary>
        /// Создать текстовый запрос на сумму
        /// </summary>
        /// <returns></returns>
        private bool GetSumString()
        {
            StringBuilder result = new StringBuilder();
            StringBuilder fields = new StringBuilder();
            StringBuilder frnFields = new StringBuilder();

            joinList.Clear();

            // isFirst is true when plain sum columns exist, and isFrn when foreign ones do.
            // Together they choose how the select list is joined.
            bool isFirst = SelFltEnums.Count > 0;
            int i;

            for (i = 0; i < SelFltEnums.Count; i++)
            {
                System.Enum currEnum = SelFltEnums[i];

                string name = TzAttributProvider.GetLongName(currEnum);
                string shortName = TzAttributProvider.GetShortName(currEnum);

                fields.Append("SUM (" + name + ") as " + shortName + (i == SelFltEnums.Count - 1 ? "" : ", "));
            }

            bool isFrn = FrnFltEnums.Count > 0;
            for (i = 0; i < FrnFltEnums.Count; i++)
            {
                System.Enum currEnum = FrnFltEnums[i];

                string join = AddJoin(currEnum, true);

                string shortName = TzAttributProvider.GetShortName(currEnum);

                frnFields.Append("SUM (" + join + ") as " + shortName + (i == FrnFltEnums.Count - 1 ? "" : ", "));
            }

            string sCriteria = CreateCriteriaString();

            if (isFirst && !isFrn)
                result.Append(fields);
            else if (!isFirst && isFrn)
                result.Append(frnFields);
            else if (isFirst && isFrn)
                result.Append(fields + ", " + frnFields);
            else
                return false;

            CreateSqlCommand("SELECT " + result + " FROM [" + tableName + "] " + GetJoinString()
                      + sCriteria);

            return true;
        }

        /// <summary>
        /// Создание запроса на поиск записей, совпадающих по выбранным полям
        /// </summary>
        /// <param name="coincedenceFilter">поля для сравнения</param>
        /// <returns>true - запрос готов, иначе - false</returns>
        private bool GetCoincedenceString(TzFilter coincedenceFilter)
        {
            joinList.Clear();

            StringBuilder result = new StringBuilder();
            StringBuilder fields = new StringBuilder();
            StringBuilder frnFields = new StringBuilder();

            // The primary key is always added to the selection, so every matching row can be
            // identified.
            SelFlt |= DataRow.PKeyEnum;

            bool isFirst = SelFltEnums.Count > 0;
            int i;

            for (i = 0; i < SelFltEnums.Count; i++)
            {
                System.Enum fullEnum = SelFltEnums[i];
                fields.Append(TzAttributProvider.GetLongName(fullEnum) + (i == SelFltEnums.Count - 1 ? "" : ", "));
            }

            bool isFrn = FrnFltEnums.Count > 0;
            for (i = 0; i < FrnFltEnums.Count; i++)
            {
                System.Enum fullEnum = FrnFltEnums[i];

                string join = AddJoin(fullEnum, false);

                frnFields.Append(join + (i == FrnFltEnums.Count - 1 ? "" : ", "));
            }

            if (isFirst && !isFrn)
                result.Append(fields);
            else if (!isFirst && isFrn)
                result.Append(frnFields);
            else if (isFirst && isFrn)
                result.Append(fields + ", " + frnFields);
            else
                return false;

            // An empty comparison filter builds no command, so the call never matches every row.
            if (coincedenceFilter.Count > 0)
            {
                foreach (System.Enum currEnum in coincedenceFilter)
                {
                    object obj = dataRow[currEnum].Value;
                    // Strings are compared with LIKE and everything else with equality. The string
                    // values are not escaped, so wildcards in stored data act as patterns.
                    if (obj is string)
                        Criteria.Add(currEnum, TzSQLOperator.LIKE, obj);
                    else
                        Criteria.Add(currEnum, TzSQLOperator.EQUAL, obj);
                }
            }
            else
                return false;

            string sCriteria = CreateCriteriaString();
            Criteria.Reset();

            StringBuilder sqlText = new StringBuilder("SELECT " + result + " FROM [" + tableName + "] "
                                                      + GetJoinString() + " "
                                                      + sCriteria);

            CreateSqlCommand(sqlText.ToString());
            return true;
        }

        /// <summary>
        /// Создание запроса на определение наличия таблицы
        /// </summary>
        /// <param name="tableName">имя проверяемой таблицы</param>
        /// <returns>строка запроса на подсчет строчек</returns>
        public bool GetCheckTableOnExistingString(string tableName)
        {
            // The name is compared as a parameter. In temporary mode it carries the "##" prefix.
            CreateSqlCommand("SELECT  COUNT(*) AS tableCount FROM  INFORMATION_SCHEMA.TABLES WHERE table_name = @checkedTableName");
            cmd.Parameters.AddWithValue("@checkedTableName", GetTableName(tableName));
            return true;
        }

        /// <summary>
        /// Сформировать имя таблицы с учетом временного режима работы
        /// </summary>
        /// <param name="tableName">базовое имя таблицы</param>
        /// <returns></returns>
        private string GetTableName(string tableName)
        {
            if (TemporaryHandling)
                return "##" + tableName;
            else return tableName;
        }

        /// <summary>
        /// Создать запрос на создание таблицы в соответствии с выбранным фильтром
        /// </summary>
        /// <param name="tableName">имя таблицы</param>
        /// <returns>строка запроса</returns>
        private bool GetCreateString(string tableName)
        {
            StringBuilder sbTable = new StringBuilder();

            int i;

            string prefix = string.Empty;
            for (i = 0; i < SelFltEnums.Count; i++)
            {
                System.Enum currEnum = SelFltEnums[i];
                sbTable.Append(prefix + GetCreationFieldString(currEnum));
                prefix = ", ";
            }

            for (i = 0; i < FrnFltEnums.Count; i++)
            {
                System.Enum currEnum = FrnFltEnums[i];
                sbTable.Append(prefix + GetCreationFieldString(currEnum));
                prefix = ", ";
            }

            CreateSqlCommand("CREATE TABLE " + GetTableName(tableName) 
                + " ( rank int identity not null, " + sbTable 
                + ", CONSTRAINT PK_RANK_" + tableName + " PRIMARY KEY (rank))");

            return true;
        }

        /// <summary>
        /// Сформировать текст поля в запросе на создание таблицы
        /// </summary>
        /// <param name="enumValue">перечисление с информацией о поле</param>
        /// <returns>строка с информацией о поле для запроса создания таблицы</returns>
        private string GetCreationFieldString(System.Enum enumValue)
        {
            TzFieldAttribute attr = TzAttributProvider.GetRecursiveFieldAttribute(enumValue);
            string sFieldName = TzAttributProvider.GetName(enumValue);
            string sTypeName = string.Empty;

            // Types not listed here produce an empty type name, which gives invalid SQL.
            if (attr.Type.Equals(typeof(int)))
                sTypeName = "int";
            else if (attr.Type.Equals(typeof(string)))
            {
                // MaxSymbols 0 means no length limit, so the column becomes ntext.
                sTypeName = attr.MaxSymbols != 0 ? "[nvarchar](" + attr.MaxSymbols + ")" : "[ntext]";
            }
            else if (attr.Type.Equals(typeof(bool)))
                sTypeName = "[bit]";
            else if (attr.Type.Equals(typeof(DateTime)))
                sTypeName = "[datetime]";
            else if (attr.Type.Equals(typeof(decimal)))
                sTypeName = "[numeric](15, 4)";
            else if (attr.Type.Equals(typeof(Guid)))
                sTypeName = "[uniqueidentifier]";
            return "[" + sFieldName + "] " + sTypeName + " NULL";
        }

        /// <summary>
        /// Сформировать текст запроса, проверяющий существование таблицы, и удалить ее, если она есть
        /// </summary>
        /// <param name="tableName"></param>
        private bool GetCheckAndDeleteString(string tableName)
        {
            if (TemporaryHandling)
            {
                // удаляем временную таблицу
                CreateSqlCommand("IF OBJECT_ID(@checkedObjectName) IS NOT NULL \r\n                                DROP TABLE " + GetTableName(tableName));
                // A global temporary table exists only in tempdb, so OBJECT_ID has to look it up
                // there.
                cmd.Parameters.AddWithValue("@checkedObjectName", "tempdb.." + GetTableName(tableName));
            }
            else
            {
                CreateSqlCommand("IF  EXISTS (SELECT  *  FROM  INFORMATION_SCHEMA.TABLES WHERE table_name = @checkedTableName)  DROP TABLE [dbo]." + GetTableName(tableName));
                cmd.Parameters.AddWithValue("@checkedTableName", GetTableName(tableName));
            }
            return true;
        }

        /// <summary>
        /// Сформировать запрос для заполнения созданного промеж. объекта данными, отфильтрованными в методе NextEach
        /// </summary>
        /// <param name="tableName">имя целевой таблицы</param>
        /// <returns>true - запрос готов, иначе - false</returns>
        private bool GetInsertIntoString(string tableName, System.Enum immediateCriteriaField)
        {
            StringBuilder fields = new StringBuilder();
            string prefix = string.Empty;

            int i;
            for (i = 0; i < SelFltEnums.Count; i++)
            {
                System.Enum currEnum = SelFltEnums[i];
                fields.Append(prefix + TzAttributProvider.GetName(currEnum));
                prefix = ", ";
            }

            for (i = 0; i < FrnFltEnums.Count; i++)
            {
                System.Enum currEnum = FrnFltEnums[i];
                fields.Append(prefix + TzAttributProvider.GetName(currEnum));
                prefix = ", ";
            }

            // This builds the SELECT into cmd first. The INSERT prefix is then put in front of
            // that text, so the column lists must stay in the same order: select fields, then
            // foreign fields.
            if (!GetSelectString(false, immediateCriteriaField)) return false;

            cmd.CommandText = "INSERT INTO " + GetTableName(tableName) + "(" + fields + ") " + cmd.CommandText;

            return true;
        }

        /// <summary>
        /// Сформировать запрос для получения всех значений текущей при отмеченных объектах
        /// </summary>
        /// <param name="tableName">имя целевой таблицы</param>
        /// <returns>true - запрос готов, иначе - false</returns>
        private bool GetSelectAllString(string tableName, int from, int until)
        {
            // Both bounds are included. Example: from 1 until 50 returns ranks 1 to 50.
            CreateSqlCommand("SELECT * FROM " + GetTableName(tableName) + " WHERE rank BETWEEN " + from + " AND " + until);

            return true;
        }

        /// <summary>
        /// Сформировать запрос для удаления временной таблицы
        /// </summary>
        /// <param name="tableName">имя целевой таблицы</param>
        /// <returns>true - запрос готов, иначе - false</returns>
        private bool GetDropString(string tableName)
        {
            CreateSqlCommand("DROP TABLE " + GetTableName(tableName));
            return true;
        }


        /// <summary>
        /// Возвращает состояние команды в случае ошибки 
        /// в TzCommandError
        /// </summary>
        /// <param name="ex">исключение выполнения команды</param>
        /// <returns>состояние в TzCommandError</returns>
        private TzCommandError GetCommandError(SqlException ex)
        {
            // The state of the connection and transaction is checked first, so the error they
            // report wins over a guess from the exception.
            TzCommandError cmdErr = CheckState(cmd);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;
            else if (ex.ErrorCode == -2147467259)
                return TzCommandError.SQL_CONNECTION_PROBLEM;
            else
                return TzCommandError.SQL_INTERNAL_FAULT;
        }

        /// <summary>
        /// Проверяет пригодность команды (соединение, транзакция)
        /// к выполнению
        /// </summary>
        /// <param name="cmd">команда для проверки</param>
        /// <returns>состояние в TzComandError</returns>
        private TzCommandError CheckState(SqlCommand cmd)
        {
            TzCommandError retErr = DBInfo.CheckState(cmd);
            if( retErr != TzCommandError.OK)
                return retErr;
            // The timestamp is updated only when the state check passes.
            dbInfo.LastTimeStamp = DateTime.Now;
            return retErr;
        }

        /// <summary>
        /// Сброс настроек (при следующем использовании возможен и Init())
        /// </summary>
        public void Reset()
        {
            cmd.CommandText = string.Empty;
            cmd.Parameters.Clear();
            err = TzCommandError.OK;
            str_err = string.Empty;
            topValue = 0;
            paramCounter = 0;
            // Without a table, only the command state is reset. Criteria, parameters and joins
            // stay as they are.
            if (dataRow != null)
            {
                FrnFlt.Reset();
                InsFlt.Reset();
                SelFlt.Reset();
                UpdFlt.Reset();
                SumFlt.Reset();
                GrpFlt.Reset();
                criteria.Reset();
                order.Reset();
                fieldParams.Clear();
                dataRow.Reset();
                paramTable.Clear();
                joinList.Clear();
            }
        }

        /// <summary>
        /// Установить значения без кодирования (@0_)
        /// </summary>
        /// <param name="enumValue">перечисление с типом поля</param>
        /// <param name="obj">значение, которое необходимо добавить в запрос</param>
        public void SetParam( System.Enum enumValue, object obj )
        {
            // The insert is followed by an assignment that overwrites it anyway. In effect the
            // last value set always wins.
            if (!fieldParams.ContainsKey(enumValue))
            {
                fieldParams.Add(enumValue, obj);
            }
            fieldParams[enumValue] = obj;
        }

        /// <summary>
        /// тестовый запрос (проверка сервера)
        /// </summary>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError  dbTest()
        {
            CreateSqlCommand( "SELECT 1" );
		    return dbExec();
        }

        /// <summary>
        /// Выбор данных из таблицы в обычную таблицу DataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbSelect(ref DataTable dt)
        {
            dt = null;
            if (!GetSelectString())
                return err;

            err = dbFill(tableName, ref dt);
            return err;
        }

        /// <summary>
        /// Выбор уникальных (DISTINCT) данных из таблицы в обычную таблицу DataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbSelectDistinct(ref DataTable dt)
        {
            dt = null;
            if (!GetSelectString(true))
                return err;

            err = dbFill(TableName, ref dt);
            return err;

        }

        /// <summary>
        /// Выбор уникальных (DISTINCT) данных из таблицы
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbSelectDistinct(ref TzDataTable dt)
        {
            dt = null;
            DataTable temp = null;
            TzCommandError cmdErr = dbSelectDistinct(ref temp);
            if( cmdErr != TzCommandError.OK)
                return cmdErr;

            if( temp != null)
            {
                dt = new TzDataTable(temp);
                temp.Dispose();
            }

            return cmdErr;
            
        }

        /// <summary>
        /// Выбор данных из таблицы в таблицу TzDataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbSelect(ref TzDataTable dt)
        {
            dt = null;
            if (!GetSelectString())
                return err;

            err = dbFill(Table, ref dt);
            return err;
        }

        /// <summary>
        /// Запись данных в БД с использованием выбранного фильтра
        /// </summary>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbInsert()
        {
            DataTable temp = null;
            TzCommandError cmdErr = dbInsert(ref temp);
            if( cmdErr != TzCommandError.OK)
                return cmdErr;
            
            if( temp != null)
                temp.Dispose();
            return cmdErr;
        }

        /// <summary>
        /// Запись данных в БД с использованием выбранного фильтра при явном указании первичного ключа
        /// </summary>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbInsert2()
        {
            DataTable temp = null;
            TzCommandError cmdErr = dbInsert2(ref temp);
            if( cmdErr != TzCommandError.OK)
                return cmdErr;
            
            if( temp != null)
                temp.Dispose();
            return cmdErr;
        }

        /// <summary>
        /// Запись данных в БД с использованием выбранного фильтра
        /// с последующим получением добавленной записи (задается фикслированным критерием из первичного ключа
        /// => счиывам нужно выбрать конкретно выбранные объекты: dataRow.PKeyEnum) в таблицу TzDataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbInsert(ref TzDataTable dt)
        {
            dt = null;
            DataTable temp = null;
            TzCommandError cmdErr = dbInsert(ref temp);

            if(cmdErr != TzCommandError.OK)
                return cmdErr;
            
            if( temp != null)
            {
                dt = new TzDataTable(temp);
                temp.Dispose();
            }
            return cmdErr;
        }

        /// <summary>
        /// Запись данных в БД с использованием выбранного фильтра при явном указании первичного ключа
        /// с последующим получением добавленной записи (задается фикслированным критерием из первичного ключа
        /// => счиывам нужно выбрать конкретно выбранные объекты: dataRow.PKeyEnum) в таблицу TzDataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbInsert2(ref TzDataTable dt)
        {
            dt = null;
            DataTable temp = null;
            TzCommandError cmdErr = dbInsert2(ref temp);

            if(cmdErr != TzCommandError.OK)
                return cmdErr;
            
            if( temp != null)
            {
                dt = new TzDataTable(temp);
                temp.Dispose();
            }
            return cmdErr;


        }

        /// <summary>
        /// Запись данных в БД с использованием выбранного фильтра
        /// с последующим получением добавленной записи (задается фикслированным критерием из первичного ключа
        /// => счиывам нужно выбрать конкретно выбранные объекты: dataRow.PKeyEnum) в таблицу DataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbInsert(ref DataTable dt)
        {
            dt = null;
            err = CheckRestriction(true);
            if (err != TzCommandError.OK)
                return err;

            object obj = -1;

            // определим тип ключа (int или Guid)
            if (DataRow.PKey.Type == typeof(Guid))
                DataRow.PKey.Value = obj = Guid.NewGuid();

            CreateInsertString(false);
            switch (PKeyType)
            {
                case PKeyTypeEnum.GUID:
                    err = dbExec();
                    if (err != TzCommandError.OK)
                        return err;
                    break;
                case PKeyTypeEnum.INT:
                    int intKey = -1;
                    // An int key comes from SELECT @@IDENTITY right after the insert.
                    err = dbExecAndSelect(ref intKey);
                    if (err != TzCommandError.OK)
                        return err;

                    DataRow.PKey.Value = obj = intKey;
                    break;
                default:
                    throw new Exception("TzDBManager.dbInsert");
            }

            // Чтобы не возвратить ошибку - нужно проверить выбранны ли хоть какие-нибудь поля для выборки
            if (SelFlt.Count != 0 || FrnFlt.Count != 0)
            {
                // Criteria are replaced by the key condition, so conditions set earlier by the
                // caller are lost.
                Criteria.Reset();
                Criteria.Add(dataRow.PKeyEnum, TzSQLOperator.EQUAL, obj);
                err = dbSelect(ref dt);
            }

            if (err != TzCommandError.OK)
                return err;

            return err;
            
        }

        /// <summary>
        /// Запись данных в БД с использованием выбранного фильтра
        /// с последующим получением добавленной записи (задается фикслированным критерием из первичного ключа
        /// => счиывам нужно выбрать конкретно выбранные объекты: dataRow.PKeyEnum) в таблицу DataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbInsert2(ref DataTable dt)
        {
            dt = null;
            err = CheckRestriction(true);
            if (err != TzCommandError.OK)
                return err;

            object obj = -1;

            obj = DataRow.PKey.Value;

            CreateInsertString(true);
            err = dbExec();

            if (err != TzCommandError.OK)
                return err;

            if (SelFlt.Count != 0 || FrnFlt.Count != 0)
            {
                Criteria.Reset();
                Criteria.Add(dataRow.PKeyEnum, TzSQLOperator.EQUAL, obj);
                err = dbSelect(ref dt);
            }

            if (err != TzCommandError.OK)
                return err;

            return err;
        }

        /// <summary>
        /// Обновление данных на сервере
        /// </summary>
        /// <returns></returns>
        public TzCommandError dbUpdate()
        {
            int cnt = 0;
            return dbUpdate(ref cnt);
        }

        /// <summary>
        /// Обновление данных на сервере их последующим получением
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public TzCommandError dbUpdate(ref DataTable dt)
        {
            TzCommandError cmdErr = dbUpdate();
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            // The re-select after an update uses the same criteria as the update itself.
            if (SelFlt.Count != 0 || FrnFlt.Count != 0)
                cmdErr = dbSelect(ref dt);

            return cmdErr;
        }

        /// <summary>
        /// Обновление данных на сервере их последующим получением
        /// </summary>
        /// <param name="dt">выбранные данные</param>
        /// <returns></returns>
        public TzCommandError dbUpdate(ref TzDataTable dt)
        {
            DataTable temp = null;
            TzCommandError cmdErr = dbUpdate(ref temp);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            if (temp != null)
            {
                dt = new TzDataTable(temp);
                temp.Dispose();
            }

            return cmdErr;
        }

        /// <summary>
        /// Обновление данных на сервере
        /// с последующим получением значения счетчика строк в таблице сервера
        /// </summary>
        /// <param name="countRows">значение счетчика строк</param>
        /// <returns></returns>
        public TzCommandError dbUpdate(ref int countRows)
        {
            err = CheckRestriction(false);
            if (err != TzCommandError.OK)
                return err;

            if (!CreateUpdateString()) return err;

            err = dbExec(ref countRows);

            if (err != TzCommandError.OK)
                return err;

            return err;
        }

        /// <summary>
        /// Проверить на наличие объекта с определенным фильтром в БД
        /// </summary>
        /// <param name="dt">результирующий объект с информацией о наличии объекта в БД</param>
        /// <param name="coincedenceFilter">поля для сравнения</param>
        /// <returns></returns>
        public TzCommandError dbCheckCoincidence(ref DataTable dt, TzFilter coincedenceFilter)
        {
            dt = null;
            if (!GetCoincedenceString(coincedenceFilter))
                return err;

            return dbFill(tableName, ref dt);
        }

        /// <summary>
        /// Проверить на наличие объекта с определенным фильтром в БД
        /// </summary>
        /// <param name="dt">результирующий объект с информацией о наличии объекта в БД</param>
        /// <param name="coincedenceFilter">поля для сравнения</param>
        /// <returns></returns>
        public TzCommandError dbCheckCoincidence(ref TzDataTable dt, TzFilter coincedenceFilter)
        {
            dt = null;
            DataTable temp = null;
            err = dbCheckCoincidence(ref temp, coincedenceFilter);
            if (err != TzCommandError.OK)
                return err;

            if (temp != null)
            {
                dt = new TzDataTable(temp);
                temp.Dispose();
            }

            return err;
        }

        /// <summary>
        /// Проверка существования в БД таблицы с определенным именем
        /// </summary>
        /// <param name="tableName">имя проверяемой таблицы</param>
        /// <param name="isExist">результат проверки на существование таблицы</param>
        /// <returns></returns>
        public TzCommandError dbCheckTableOnExisting(string tableName, out bool isExist)
        {
            isExist = false;
            DataTable dt = null;
            if (!GetCheckTableOnExistingString(tableName))
                return err;

            err = dbFill("Result", ref dt);

            if (err != TzCommandError.OK)
                return err;

            if (dt == null || dt.Rows.Count == 0)
                return err;

            // COUNT(*) comes back as an int, so a value of 0 means no such table.
            if ((int)dt.Rows[0]["tableCount"] != 0)
                isExist = true;
            else
                isExist = false;

            return err;
        }

        /// <summary>
        /// Проверка существования в БД текущей таблицы
        /// </summary>
        /// <param name="isExist">результат проверки на существование таблицы</param>
        /// <returns></returns>
        public TzCommandError dbCheckTableOnExisting(out bool isExist)
        {
            return dbCheckTableOnExisting(tableName, out isExist);
        }

        /// <summary>
        /// Удалить данные из БД согласно выбранному объекту
        /// </summary>
        /// <returns></returns>
        public TzCommandError dbDelete()
        {
            // The delete uses whatever criteria are set. With none, it deletes every row in the
            // table.
            GetDeleteString();

            // License checking is turned off only for this delete and restored right after. The
            // flag is not restored if dbExec throws.
            bool old = CheckLicense;
            CheckLicense = false;

            TzCommandError cmdErr = dbExec();
            CheckLicense = old;
            
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            return cmdErr;
        }

        /// <summary>
        /// Вернуть количество строк в результирующей таблице
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public TzCommandError dbCount(ref int count)
        {
            GetCountString();
            DataTable dt = null;
            count = 0;
            err = dbFill(tableName, ref dt);
            if (dt != null)
            {
                if (dt.Rows.Count == 1 && err == TzCommandError.OK)
                {
                    // count(*) returns a single int in one row. count stays 0 if the query failed
                    // or returned no rows.
                    count = (int)dt.Rows[0][0];
                    dt.Dispose();
                }
            }
            return err;
        }

        /// <summary>
        /// Суммирует выбранные поля, данные возвращаются в таблице DataTable
        /// </summary>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbSum(ref DataTable dt)
        {
            dt = null;
            if (!GetSumString())
                return err;

            err = dbFill(tableName, ref dt);

            return err;
        }

        /// <summary>
        /// Заполнение результирующей таблице с помощью CommandText
        /// </summary>
        /// <param name="tableName">имя таблицы результата</param>
        /// <param name="dt">таблица для заполнения</param>
        /// <returns></returns>
        public TzCommandError dbFill(string tableName, ref DataTable dt)
        {
            TzCommandError cmdErr = CheckLicensing();
            if (cmdErr != TzCommandError.OK)
            {
                // When the license check fails and errors are hidden, the caller gets an empty
                // table with the expected columns and OK instead of an error.
                if (HideLicenseError == true)
                {
                    if (dataRow != null)
                        dt = dataRow.CreateTableSchema(TzFilter.EmptyFilter | SelFlt | FrnFlt); // таблица будет иметь структуру SELECT-а
                    else
                        dt = new DataTable(tableName);

                    return TzCommandError.OK;
                }

                return cmdErr;
            }

            cmdErr = CheckState(cmd);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            try
            {
                adapter.SelectCommand = cmd;
                dt = new DataTable(tableName);
                adapter.Fill(dt);
            }
            catch (SqlException ex)
            {
                cmdErr = GetCommandError(ex);
            }
            return cmdErr;
        }

        /// <summary>
        /// Заполнение результирующей таблице с помощью CommandText
        /// </summary>
        /// <param name="tableEnum">перечисление с информацией о таблице</param>
        /// <param name="dt">таблица для заполнения</param>
        /// <returns></returns>
        public TzCommandError dbFill(System.Enum tableEnum, ref TzDataTable dt)
        {
            TzCommandError cmdErr = CheckLicensing();
            if (cmdErr != TzCommandError.OK)
            {
                if (HideLicenseError == true)
                {
                    dt = new TzDataTable(tableEnum);
                    return TzCommandError.OK;
                }
                
                return cmdErr;
            }

            cmdErr = CheckState(cmd);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            try
            {
                // выполним запрос, получив все результаты в виде
                // объекта SqlDataReader
                dt = new TzDataTable(tableEnum);

                // The reader is read directly, and columns are matched to the table's fields by
                // name.
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    if (r.HasRows)
                    {
                        int colCount = r.FieldCount;
                        List<TzDataColumn> columns = new List<TzDataColumn>(colCount);
                        for (int index = 0; index < colCount; index++)
                        {
                            Type fieldType = r.GetFieldType(index);
                            string realColumnName = r.GetName(index);
                            
                            // Columns that are not in the table description keep index -1 and are
                            // skipped when values are copied.
                            int ordinal = -1; // для системных полей
                            
                            TzTableInfo tableInfo = TzTableProvider.Instance[tableEnum];
                            if (tableInfo.AllStringEnum.ContainsKey(realColumnName))
                                ordinal = tableInfo[realColumnName].Index;

                            columns.Add(new TzDataColumn(r.GetName(index), r.GetFieldType(index), ordinal));
                        }

                        object value = null;
                        while (r.Read())
                        {
                            TzDataRow newRow = dt.NewRow();
                            dt.Rows.AddRow(newRow);
                            for (int index = 0; index < colCount; index++) 
                            {
                                TzDataColumn column = columns[index];
                                if (column.Index != -1)
                                {
                                    // DBNull values are not copied, so those cells keep whatever
                                    // default the new row has.
                                    if (!r.IsDBNull(index))
                                    {
                                        value = r[index];
                                        newRow.SetValue(column.Index, value);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (SqlException ex)
            {
                cmdErr = GetCommandError(ex);
            }
            return cmdErr;
        }

        /// <summary>
        /// Выполните запрос без возвращения результата
        /// </summary>
        /// <returns></returns>
        public TzCommandError dbExec()
        {
            TzCommandError cmdErr = CheckLicensing();
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            cmdErr = CheckState(cmd);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmdErr = GetCommandError(ex);
            }
            return cmdErr;
        }

        /// <summary>
        /// Выполните запрос без возвращения результата
        /// с последующим получением значения счетчика строк
        /// </summary>
        /// <param name="countRows">количество строк</param>
        /// <returns></returns>
        public TzCommandError dbExec(ref int countRows)
        {
            TzCommandError cmdErr = CheckLicensing();
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            cmdErr = CheckState(cmd);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            countRows = -1;
            try
            {
                countRows = cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmdErr = GetCommandError(ex);
            }
            return cmdErr;
        }


        /// <summary>
        /// Выполните запрос без возвращения результата с последующим возвращением 
        /// значения идентификатора 
        /// </summary>
        /// <param name="intID">значение ID</param>
        /// <returns></returns>
        public TzCommandError dbExecAndSelect(ref int intID)
        {
            TzCommandError cmdErr = CheckLicensing();
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            cmdErr = CheckState(cmd);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            intID = -1;
            try
            {
                cmd.ExecuteNonQuery();

                // The state is checked again between the insert and reading the identity. Both
                // must run on the same connection.
                cmdErr = CheckState(cmd);
                if (cmdErr != TzCommandError.OK)
                    return cmdErr;

                cmd.Parameters.Clear();
                // @@IDENTITY returns the last identity made in the session, which can include one
                // made by a trigger.
                cmd.CommandText = "SELECT @@IDENTITY";
                intID = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (SqlException ex)
            {
                cmdErr = GetCommandError(ex);
            }
            return cmdErr;
        }

        /// <summary>
        ///  Возвращает результат первой строки и первой колонки
        ///  остальная результирующая таблица отбрасывается
        /// </summary>
        /// <param name="boolState">true, если результат не равен нулю</param>
        /// <returns></returns>
        public  TzCommandError dbExecScalar(ref bool boolState)
        {
            TzCommandError cmdErr = CheckLicensing();
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            cmdErr = CheckState(cmd);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;
            
            try
            {
                // The cast throws if the first column is not an int, or if the query returns no
                // rows.
                if ((int)cmd.ExecuteScalar() != 0)
                    boolState = true;
                else
                    boolState = false;
            }
            catch (SqlException ex)
            {
                cmdErr = GetCommandError(ex);
            }
            return cmdErr;
        }

        /// <summary>
        /// Установить таблицу в состояние, когда SQL-сервер может вставлять в нее свои записи
        /// (включить для таблицы идентификаторы)
        /// </summary>
        /// <returns></returns>
        public TzCommandError dbIdentityOn()
        {
            CommandText = TzFormat.CreateText("SET IDENTITY_INSERT [{0}] ON", TableName);
            return dbExec();
        }

        /// <summary>
        /// Отключение разрешения добавления записи с автоматическим определением первичного ключа
        /// </summary>
        /// <returns></returns>
        public TzCommandError dbIdentityOff()
        {
            CommandText = TzFormat.CreateText("SET IDENTITY_INSERT [{0}] OFF", TableName);
            return dbExec();
        }

        /// <summary>
        /// Установка параметра первичного ключа
        /// </summary>
        /// <param name="startValue">значение первичного ключа</param>
        /// <returns></returns>
        public TzCommandError dbIdentityReset(int startValue)
        {
            // The next identity given out after the reseed depends on SQL Server rules for whether
            // the table already has rows.
            CommandText = TzFormat.CreateText("DBCC CHECKIDENT ('{0}',RESEED, {1})", TableName, startValue);
            return dbExec();
        }

        /// <summary>
        /// проверка лицензии
        /// </summary>
        /// <returns></returns>
        private TzCommandError CheckLicensing()
        {
            TzCommandError result = TzCommandError.OK;
            // Licensing is checked only when the flag is on and a table is set. Tables that
            // TzTableProvider does not know pass without a check.
            if (CheckLicense && dataRow != null)
            {
                TzTableInfo info = TzTableProvider.Instance[TableName];
                if (info != null)
                {
                    result = TzLicenseManager.CheckLicense(DBInfo.AccountID, info.TableLicense.GetLicenseType(this));
                    return result;
                }
            }
            return TzCommandError.OK;
        }

        /// <summary>
        /// Уровень безопастности и GrantControl-а
        /// </summary>
        /// <param name="isInsert"></param>
        /// <returns></returns>
        private TzCommandError CheckRestriction(bool isInsert)
        {
            if (CheckLicense && dataRow != null)
            {
                TzTableInfo info = TzTableProvider.Instance[TableName];
                if (info != null)
                {
                    ITzServerLicenseItem licItem = TzLicenseManager.LicenseInstances[DBInfo.AccountID].
                                                        AllLicenseItems[info.TableLicense.GetLicenseType(this)]
                                                        as ITzServerLicenseItem;
                        
                    // если лиценция не содержит ограничения на количество документов
                    // то нет смысла и разбираться
                    if (licItem.IsRestrictionLicense && licItem.RestrictionCount >= 0)
                    {
                        int count = 0;
                        if (isInsert)
                        {
                            // For inserts, the count is narrowed to the new row's client and
                            // fiscal year, using key fields that are set (not -1).
                            foreach (System.Enum enumValue in info.Filter)
                            {
                                TzJoinAttribute joinAttr = TzAttributProvider.GetJoinAttribute(enumValue);
                                if (joinAttr != null &&
                                    joinAttr.GetInfo(TzClientFilter.clientID) != null &&
                                    joinAttr.GetInfo(TzClientFilter.clientID).keyEnum.Equals(TzClientFilter.clientID) &&
                                    dataRow[enumValue].IntValue != -1)
                                {
                                    criteria.Add(enumValue, TzSQLOperator.EQUAL, dataRow[enumValue].IntValue);
                                }
                                
                                joinAttr = TzAttributProvider.GetJoinAttribute(enumValue);
                                if (joinAttr != null &&
                                    joinAttr.GetInfo(TzFiscalYearFilter.fiscalYearID) != null &&
                                    joinAttr.GetInfo(TzFiscalYearFilter.fiscalYearID).keyEnum.Equals(TzFiscalYearFilter.fiscalYearID) &&
                                    dataRow[enumValue].IntValue != -1)
                                {
                                    criteria.Add(enumValue, TzSQLOperator.EQUAL, dataRow[enumValue].Value);
                                }
                            }
                        }

                        // dbCount runs the count through the shared command, so any command built
                        // before this is overwritten. Callers must build their own command
                        // afterwards.
                        err = dbCount(ref count);
                        if (err != TzCommandError.OK)
                            return err;

                        if (isInsert)
                            criteria.Reset();

                        // Example: with a limit of 100 and 100 existing documents, one more is
                        // refused.
                        if (count >= licItem.RestrictionCount)
                            return TzCommandError.LICENSE_RESTRICTION_COUNT;
                            
                    }
                    return err;
                }
            }
            return TzCommandError.OK;
        }

        /// <summary>
        /// Создать временную таблицу
        /// </summary>
        /// <param name="tableName">имя для временной таблицы</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbCreateTemporary(string tableName)
        {
            if (!GetCreateString(tableName))
                return err;
            err = dbExec();
            return err;
        }

        /// <summary>
        /// Проверить на наличие таблицы, и если она есть - удалить
        /// </summary>
        /// <param name="tableName">имя таблицы</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbCheckAndDeleteTable(string tableName)
        {
            if (!GetCheckAndDeleteString(tableName))
                return err;
            err = dbExec();
            return err;
        }

        /// <summary>
        /// Удалить определенную таблицу
        /// </summary>
        /// <param name="tableName">имя таблицы</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbDropTable(string tableName)
        {
            if (!GetDropString(tableName))
                return err;
            err = dbExec();
            return err;
        }

        /// <summary>
        /// Вставить все строки данных из текущей таблицы в целевую
        /// </summary>
        /// <param name="tableName">имя целевой таблицы</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbInsertIntoTable(string tableName, System.Enum immediateCriteriaField, out int rowsCount)
        {
            rowsCount = 0;
            if (!GetInsertIntoString(tableName, immediateCriteriaField))
                return err;
            err = dbExec(ref rowsCount);
            return err;
        }

        /// <summary>
        /// Выбрать данные из промежуточного объекта
        /// </summary>
        /// <param name="tableName">имя целевого объекта</param>
        /// <param name="from">стартовый индекс (в объекте) строки</param>
        /// <param name="until">конечный индекс строки</param>
        /// <param name="dt">таблица, куда помещать результат</param>
        /// <returns>состояние в TzComandError</returns>
        public TzCommandError dbSelectAll(string tableName, int from, int until, ref DataTable dt)
        {
            dt = null;
            if (!GetSelectAllString(tableName, from, until))
                return err;
            err = dbFill(this.tableName, ref dt);
            return err;
        }
        #region IDisposable Members

        /// <summary>
        /// Освобождение ресурсов, занятых объектом SqlDBManager
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Освобождение ресурсов, занятых объектом SqlDBManager
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }
        }

        #endregion
        }
}
