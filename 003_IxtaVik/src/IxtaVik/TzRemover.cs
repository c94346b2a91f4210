using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
	/// <summary>
	/// Элеменент удаления. Содержит список зависимых полей.
	/// В табличном удалении одного элемента поля связаны <b>OR</b>.
	/// А список табл. элементов связаны <b>AND</b>.
	/// </summary>
	public class TzRemoveItem
	{
		/// <summary> Таблица связанная.</summary>
		public readonly Enum tableEnum;
		/// <summary> Список зависимых полей </summary>
		public	List<Enum> dependentFields;

		public TzRemoveItem(Enum tableEnum)
		{
			this.tableEnum    = tableEnum;
			dependentFields = new List<Enum>(); 
		}
		public override string ToString()
		{
			return base.ToString() + "-" + tableEnum.ToString();
		}
	}
	/// <summary> Автоматическое удаление зависимых объектов с флагом таблицы конфигурирования связи <b>TzJoinAttribute.Constraint = </b>
	/// <see cref="TzRemoveConstraint.Auto"/>
	/// </summary>
	public class TzRemover
	{
		/// <summary>
		/// Кол-во собираемых в одном соединении значений
		/// </summary>
		private const int maxValuesCount = 500;
		/// <summary> Список удаляемых элементов </summary>
		private List<TzDataRow> m_rows;
		/// <summary> Описание таблицы удаляемых данных.</summary>
		private TzTableSettingsAttribute m_settings;
		/// <summary> Список объектов <see cref="TzRemoveItem"/>, сгруппированных по свойствам <see cref="TzRemoveConstraint"/>.
		/// </summary>
		private Hashtable m_constraintHash;		

		/// <summary> По кол-ву <see cref="maxValuesCount"/> сформированные условия таблиц-наследников</summary>
		private IList values;
		///<summary> Таблицы, при удалении которых не следует проверять связь </summary>
		private Hashtable m_rootTables; 
		/// <summary> Протокол удаления</summary>
		private TzErrorProtocol m_errorProtocol;
		#region ctor
		/// <summary>
		/// Throws ArgumentException when the table has no rows, because Init rejects an empty
		/// delete set.
		/// </summary>
		public TzRemover(DataTable dataTable)
		{
			Init(dataTable, null);
		}
		/// <summary>
		/// Не использовать. Служебный.
		/// </summary>
		/// <param name="rootTables">Корневые таблицы удаляемого элемента</param>
		/// <remarks>
		/// <para>При генерации таблиц-наследников удаляются записи таблиц-наследников. 
		///	Если таблица по ссылке равна одной из рекурсвиной таблиц (боевая таблица удаляемого элемента) - 
		///	не проверяем связь.
		/// </para>
		/// <para>При автоматическом удалении передаем список корневых таблиц, чтобы они не создавались в
		/// подчиненном объекте</para>
		/// </remarks>
		private TzRemover(DataTable dataTable, Hashtable rootTables)
		{
			Init(dataTable, rootTables);
		}
		#endregion
		#region Properties

		public TzErrorProtocol ErrorProtocol { get { return m_errorProtocol;} }
		/// <summary> Список объектов <see cref="TzRemoveItem"/>, с <b>TzJoinAttribute.Constraint = </b>
		/// связь <see cref="TzRemoveConstraint.Abort"/>
		/// </summary>
		public ICollection AbortItems
		{
			get {
				// The three constraint buckets are always created in Init, so the cast is never
				// null; an empty bucket yields an empty collection.
				return (m_constraintHash[TzRemoveConstraint.Abort] as Hashtable).Values;
			}
		}
		/// <summary>
		///	Список объектов <see cref="TzRemoveItem"/>, с <b>TzJoinAttribute.Constraint = </b>
		/// связь <see cref="TzRemoveConstraint.Resolve"/>
		/// </summary>
		public ICollection ResolveItems
		{
			get {
				return (m_constraintHash[TzRemoveConstraint.Resolve] as Hashtable).Values;
			}
		}
		/// <summary>
		///	Список объектов <see cref="TzRemoveItem"/>, с <b>TzJoinAttribute.Constraint = </b>
		/// связь <see cref="TzRemoveConstraint.Auto"/>
		/// </summary>
		public ICollection AutoItems
		{
			get {
				return (m_constraintHash[TzRemoveConstraint.Auto] as Hashtable).Values;
			}
		}
		#endregion
		
		/// <summary>
		/// Используется для удаление в случае вызова менеджера удаления вне транзакции.
		/// </summary>
		private TzCommandError Remove(IDBInfo dbInfo)
		{
			return Remove(dbInfo,null);
		}
		/// <summary>
		/// Удаление элементов из базы данных.
		/// </summary>
		/// <param name="ds_out">Результат отработки метода </param>
		public virtual TzCommandError Remove(IDBInfo dbInfo, DataSet ds_out)
		{
			// Order matters: Abort blocks before anything is written, Auto removes dependents,
			// Resolve clears links, and only then are the own rows deleted. Each step stops at its
			// first error and adds the protocol table to ds_out when one is given.
			TzCommandError error = TzCommandError.OK;
			//Готовим менеджер Базы данных
			TzDBManager dbm    = new TzDBManager(dbInfo);
            // License checking is turned off for every command this manager runs during the
            // delete.
            dbm.CheckLicense = false;
            dbm.AutoResetCheckLicense = false;

			TzDataTable dtLinkedItems;
			TzRemoveItem linkedRemoveItem = null;
			error = CheckForAbort(dbm, out dtLinkedItems, out linkedRemoveItem);
			if (error != TzCommandError.OK)
			{
				// When a blocking dependent is found, the own rows it refers to are also written
				// to the protocol so the log shows both sides of the conflict.
				AddNativeItems(dbm, dtLinkedItems, linkedRemoveItem);
				//Добавляем к возвращаемому датасету протокол ошибок и возвращаем значение ошибки
				if (ds_out != null) ds_out.Tables.Add(ErrorProtocol.ToDataTable(true));
				return error;
			}
			// проверка на наличие объектов с атоматическим удалением 
			// если Error.Таблица-наследник содержит количество строк >= 1 --> ошибка
			//		Error.Добавляем в протокол таблицу-ошибку
			//		Error.возвращаем ошибку deleteConstrainFK
			TzDataTable dtNativeItems;
			TzRemoveItem nativeRemoveItem = null;
			error = CheckAutoDelete(dbm,  out dtNativeItems, out nativeRemoveItem);
			if (error != TzCommandError.OK)
			{
				AddNativeItems(dbm, dtNativeItems, nativeRemoveItem);
				//Добавляем к возвращаемому датасету протокол ошибок и возвращаем значение ошибки
				if (ds_out != null) ds_out.Tables.Add(ErrorProtocol.ToDataTable(true));
				return error;
			}
			// отработка разрешения на наличие объектов без атоматического удаления 
			// если Error.Таблица-наследник содержит количество строк >= 1
			//		для каждой строки таблицы выполняем обновление ссылки на null
			error = CheckResolve(dbm);
			if (error != TzCommandError.OK)
			{
				//Добавляем к возвращаемому датасету протокол ошибок и возвращаем значение ошибки
				if (ds_out != null) ds_out.Tables.Add(ErrorProtocol.ToDataTable(true));
				return error;
			}
			// удаляем собственные записи
			error = Delete(dbm);
			if (error != TzCommandError.OK)
			{
				//Добавляем к возвращаемому датасету протокол ошибок и возвращаем значение ошибки
				if (ds_out != null) ds_out.Tables.Add(ErrorProtocol.ToDataTable(true));
				return error;
			}
			return TzCommandError.OK;
		}
		/// <summary>
		/// Генерация элемента протокола.
		/// </summary>
		private TzCommandError GetError(TzDataTable itemTable, TzRemoveItem removeItem)
		{
			// An empty result means nothing blocks the delete; any row at all turns into a
			// protocol entry and an error code.
			if(itemTable.Rows.Count == 0) return TzCommandError.OK;

			foreach (TzDataRow row in itemTable.Rows)
				m_errorProtocol.Add(new TzErrorItem(TzCommandError.REMOVER_LINKED_ITEM, row));
			return TzCommandError.REMOVER_PROTOCOL_ERROR;
		}

		/// <summary>
		/// Добавляет в протокол элемент с зависимыми точно известными объектами.
		/// </summary>
		private TzCommandError AddNativeItems(TzDBManager dbm, TzDataTable itemTable, TzRemoveItem removeItem)
		{
			// Nothing is logged when the check failed before a table or remove item was set.
			if(itemTable == null || removeItem == null) return TzCommandError.OK;

			//Create Criteria 
			IList values = new ArrayList();
			foreach(TzDataRow row in itemTable.Rows)
			{
				foreach (Enum field in removeItem.dependentFields)
				{
					// Collects distinct referenced keys, capped at maxValuesCount. Keys beyond the
					// cap are not selected, so the protocol may list fewer own rows than were
					// referenced.
					if (!values.Contains(row[field].Value) && values.Count < maxValuesCount)
						values.Add(row[field].Value);
					
				}
				m_errorProtocol.Add(new TzErrorItem(TzCommandError.REMOVER_LINKED_ITEM, row));
			}
			
			dbm.Table = TzTableProvider.Instance.GetTableEnum(m_settings.Name);
			dbm.SelFlt = dbm.SelFlt.Empty;
			// Identifying fields that have their own field attribute are selected directly; the
			// rest are fetched through the foreign filter.
			foreach(Enum field in m_settings.IdentFields)
			{
				if (TzAttributProvider.GetFieldAttribute(field) != null)
					dbm.SelFlt = dbm.SelFlt | field;
				else
					dbm.FrnFlt = dbm.FrnFlt | field;
			}
			TzDataTable dataTable = null;
			dbm.Criteria.Add(m_settings.KeyEnum, TzSQLOperator.IN, values);
			TzCommandError error = dbm.dbSelectDistinct(ref dataTable);
			if(error != TzCommandError.OK) return error;
			foreach(TzDataRow row in dataTable.Rows)
				m_errorProtocol.Add(new TzErrorItem(TzCommandError.REMOVER_LINKED_ITEM, row));
			return TzCommandError.OK;
		}

		private void AddCriteria(TzCriteria criteria, TzRemoveItem item)
		{
			foreach (Enum field in item.dependentFields)
			{
				// One IN clause is added per chunk, each joined with OR. For example, 1200 keys
				// become chunks of 500, 500 and 200, giving three OR-joined IN lists for each
				// dependent field.
				foreach(IList value in values)
				{
					criteria.GroupOperator(TzSQLGroupOperator.OR);
					criteria.Add(field, TzSQLOperator.IN, value);
				}
			}
		}
		private void FillDBManager(TzDBManager dbm, TzRemoveItem removeItem)
		{
			dbm.Table = removeItem.tableEnum;
			dbm.SelFlt = dbm.SelFlt.Empty | dbm.DataRow.PKeyEnum;
			AddCriteria(dbm.Criteria, removeItem);
		}
		/// <summary>
		/// Инициализация
		/// </summary>
		private void Init(DataTable dataTable, Hashtable rootTables)
		{
			// At least one row is required; the key chunks and the protocol table both come from
			// it.
			if(dataTable.Rows.Count == 0)
				throw new ArgumentException("Count of deleted items must be at list one");
			m_errorProtocol = new TzErrorProtocol((TzTable)TzTableProvider.Instance.GetTableEnum(dataTable.TableName));

			m_rootTables = new Hashtable();
			if(rootTables != null)
				foreach(TzTable table in rootTables.Keys)
					m_rootTables.Add(table, null); 

			m_rows = new List<TzDataRow>();
			values = new ArrayList();
			// The first chunk is added before the loop so that the first row always has a list to
			// go into.
			IList value = new ArrayList();
			values.Add(value);
			foreach (DataRow row in dataTable.Rows)
			{
				// A new chunk is started once the current one holds maxValuesCount keys. With 500,
				// the 501st key opens the second list.
				if(value.Count >= maxValuesCount)
				{
					value = new ArrayList();
					values.Add(value);
				}
				TzDataRow rw = new TzDataRow(row);
				m_rows.Add(rw);
				value.Add(rw.PKey.Value);
			}
			m_settings = TzTableProvider.Instance[dataTable.TableName].Settings;
			// The table being deleted from is registered as a root, so FillDependecies skips self
			// references and child removers never return to it.
			m_rootTables.Add(TzTableProvider.Instance.GetTableEnum(dataTable.TableName), null);
			m_constraintHash = new Hashtable();
			m_constraintHash.Add(TzRemoveConstraint.Resolve, new Hashtable());
			m_constraintHash.Add(TzRemoveConstraint.Auto,    new Hashtable());
			m_constraintHash.Add(TzRemoveConstraint.Abort,   new Hashtable());
			FillDependecies();
		}
		/// <summary>
		/// Заполнение коллекций таблиц-наследников
		/// </summary>
		protected virtual void FillDependecies()
		{
			foreach(TzTableInfo tableInfo in TzTableProvider.Instance.tableInfoList)
			{
				// Root tables are skipped so that a cascade cannot recurse into a table already
				// being deleted.
				if(m_rootTables.Contains(tableInfo.Table)) continue; 
				foreach (Enum enm in tableInfo.filterStringEnum.Values)
				{
					TzJoinAttribute joinAtt = TzAttributProvider.GetJoinAttribute(enm);
					// A field counts as dependent only when its join points to this table's key
					// and its constraint is one of the three handled kinds. All matching fields of
					// one table share one item and are OR-joined.
					if (joinAtt != null 
						&&  joinAtt.GetInfo(m_settings.KeyEnum) != null
						&&  joinAtt.GetInfo(m_settings.KeyEnum).keyEnum.Equals(m_settings.KeyEnum)
						&&  m_constraintHash.Contains(joinAtt.Constraint)
						)
					{
						TzRemoveItem removeItem = (m_constraintHash[joinAtt.Constraint] as Hashtable)[tableInfo.Table] as TzRemoveItem;
						if (removeItem == null)
						{
							removeItem = new TzRemoveItem(tableInfo.Table);
							(m_constraintHash[joinAtt.Constraint] as Hashtable).Add(tableInfo.Table, removeItem);
						}
						removeItem.dependentFields.Add(enm);
					}
				}
			}
		}
		#region Checking

		/// <summary>
		/// Проверяет наличие зависимых объектов, запрещающих удаление, и заносит их в протокол.
		/// </summary>
		/// <param name="dtLinkedItems">Найденные зависимые объекты</param>
		/// <param name="linkedRemoveItem">Элемент удаления, по которому найдены зависимые объекты</param>
		protected virtual TzCommandError CheckForAbort(TzDBManager dbm, out TzDataTable dtLinkedItems, out TzRemoveItem linkedRemoveItem)
		{
			dtLinkedItems    = null;
			linkedRemoveItem = null;
			TzCommandError error = TzCommandError.OK;
			foreach(TzRemoveItem removeItem in AbortItems)
			{
				FillDBManager(dbm, removeItem);
				TzTableSettingsAttribute removeSettings = TzTableProvider.Instance[removeItem.tableEnum].Settings;
				dbm.FrnFlt = dbm.FrnFlt.Empty;
				dbm.SelFlt = dbm.SelFlt.All;
				foreach (Enum field in removeSettings.IdentFields)
					if (TzAttributProvider.GetFieldAttribute(field) != null)
						dbm.SelFlt = dbm.SelFlt | field;
					else
						dbm.FrnFlt = dbm.FrnFlt | field;
				error = dbm.dbSelect(ref dtLinkedItems);
				// The assignment inside the condition runs only after a successful select, so a
				// select error is returned unchanged; otherwise the rows found become the error.
				if(error!= TzCommandError.OK || (error = GetError(dtLinkedItems, removeItem))!= TzCommandError.OK)
				{
					linkedRemoveItem = removeItem;
					return error;
				}
			}
			return TzCommandError.OK;
		}

		/// <summary>
		/// Удаляет зависимые объекты таблиц-наследников, имеющих признак автоматического удаления.
		/// При ошибке удаления переносит протокол подчиненного удаления в собственный.
		/// </summary>
		/// <param name="dtLinkedItems">Найденные зависимые объекты</param>
		/// <param name="linkedRemoveItem">Элемент удаления, при удалении которого возникла ошибка</param>
		protected virtual TzCommandError CheckAutoDelete(TzDBManager dbm, out TzDataTable dtLinkedItems, out TzRemoveItem linkedRemoveItem)
		{
			dtLinkedItems    = null;
			linkedRemoveItem = null;
			TzCommandError error = TzCommandError.OK;
			foreach(TzRemoveItem removeItem in AutoItems)
			{
				FillDBManager(dbm, removeItem);
				TzTableSettingsAttribute removeSettings = TzTableProvider.Instance[removeItem.tableEnum].Settings;
				dbm.FrnFlt = dbm.FrnFlt.Empty;
				dbm.SelFlt = dbm.SelFlt.All;
				foreach (Enum field in removeSettings.IdentFields)
				if (TzAttributProvider.GetFieldAttribute(field) != null)
					dbm.SelFlt = dbm.SelFlt | field;
				else
					dbm.FrnFlt = dbm.FrnFlt | field;
				error = dbm.dbSelect(ref dtLinkedItems);
				if(error!= TzCommandError.OK) return error;
				if(dtLinkedItems.Rows.Count > 0)
				{
					// A child remover receives the root set, so it runs the full Abort, Auto,
					// Resolve and Delete sequence on the dependents without touching the parent
					// tables. Its protocol is copied up only on failure.
					TzRemover remover = new TzRemover(dtLinkedItems.Export(), m_rootTables);
					error = remover.Remove(dbm.DBInfo);
					if (error != TzCommandError.OK)
					{
						foreach (TzErrorItem item in remover.ErrorProtocol)
							m_errorProtocol.Add(item);
						linkedRemoveItem = removeItem;
						return error;
					}
				}
			}
			return TzCommandError.OK;
		}

		/// <summary>
		/// - Определяем список зависимого объектов-наследников
		///		А. Если он не пустой 
		///		Б. и объекты-наследники имеют признак отсутствия авторматического удаления, то 
		///		В. для каждого объекта-наследника обновляем поле ссылки на ID удаляемого объекта.на null
		/// </summary>
		protected virtual TzCommandError CheckResolve(TzDBManager dbm)
		{
			TzCommandError error = TzCommandError.OK;
			foreach(TzRemoveItem removeItem in ResolveItems)
			{
				foreach(Enum field in removeItem.dependentFields)
				{
					dbm.Table = removeItem.tableEnum;
					dbm.SelFlt = dbm.SelFlt.Empty;
					// The criteria chunks match the ones built in Init, so every deleted key is
					// covered for each dependent field.
					foreach(IList value in values)
					{
						dbm.Criteria.GroupOperator(TzSQLGroupOperator.OR);
						dbm.Criteria.Add(field, TzSQLOperator.IN, value);
					}
					// Only the link field is updated; the dependent rows remain, with their link
					// cleared.
					dbm.UpdFlt = dbm.UpdFlt|field;
					error = dbm.dbUpdate();
					if(error != TzCommandError.OK) return error;
				}
			}			
			return TzCommandError.OK;
		}
		/// <summary>
		///  удаляем собственные записи
		/// </summary>
		protected virtual TzCommandError Delete(TzDBManager dbm)
		{
			TzCommandError error = TzCommandError.OK;
			// The own table is treated as one remove item keyed by its primary key, so the delete
			// reuses the chunked IN criteria.
			TzRemoveItem removeItem = new TzRemoveItem(TzTableProvider.Instance.GetTableEnum(m_settings.Name));
			removeItem.dependentFields.Add(m_settings.KeyEnum);
			FillDBManager(dbm, removeItem);
			error= dbm.dbDelete();
			if(error != TzCommandError.OK) return error;
			return TzCommandError.OK;
		}
		#endregion
  }
}
