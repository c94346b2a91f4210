/*
 * A TzValidationInfo wraps one row under validation, together with the join that links it to a
 * reference table and the validation table that owns it. Init must run before any other member is
 * used, because the parameterless constructor leaves every field null. The field indexer reads
 * values from the raw DataRow and falls back to the field defaults. On top of it,
 * GetCriteriaString builds a filter expression, GetPreferedRows narrows the candidate reference
 * rows, and Validate links the row to the first candidate. CreateReferenceRow and CommitValidation
 * build or update reference rows. Virtual hooks let subclasses adjust the criteria, new rows and
 * commits.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Globalization;

namespace IxtaVik
{
	public class TzValidationInfo:System.Attribute
	{
		private TzValidationJOIN m_joinItem;
		private DataRow        m_validationRow;
		private TzDataRow        m_tzDataRow;
		private TzValidationTable m_table;

		public TzValidationInfo(TzValidationTable table ,TzValidationJOIN joinItem, DataRow validationRow)
		{
			Init(table, joinItem, validationRow);
		}
		public TzValidationInfo()
		{
		}
		public void Init(TzValidationTable table, TzValidationJOIN joinItem, DataRow validationRow)
		{
			m_table         = table;
			m_joinItem      = joinItem;
			m_validationRow = validationRow;
			// The TzDataRow view supplies column names, defaults and Assigned flags for fields,
			// and it caches the last value read through the indexer.
			m_tzDataRow		  = new TzDataRow(validationRow);
			// The hook runs only after all four fields are set, so overrides can already use the
			// indexer.
			OnAfterInit();
		}
		protected DataRow ValidationRow
		{
			get { return m_validationRow;}
		}
		protected TzValidationJOIN JoinIntem
		{
			get {return m_joinItem;}
		}
		#region Public properties, indexator
		public bool Validatable
		{
			get {return IsValidatable();}
		}

		protected object this[Enum field]
		{
			get{ 
				try
				{
					// A field whose column is absent from the row yields its default, and reading
					// also refreshes the cached value in m_tzDataRow.
					if(m_validationRow.Table.Columns.Contains(m_tzDataRow[field].Name))
					{
						m_tzDataRow[field].Value = m_validationRow[m_tzDataRow[field].Name];
						return m_tzDataRow[field].Value;
					}
					else
						return m_tzDataRow[field].DefValue;
				}
				catch(System.ArgumentException)
				{
					// An ArgumentException from the lookup is treated like a missing column and
					// returns the default.
					return m_tzDataRow[field].DefValue;
				}
			}
			set
			{
				try
				{
					// If the column is missing, the write to the DataRow is skipped silently and
					// the value is kept only in m_tzDataRow. The getter still returns the default
					// for such a field.
					m_validationRow[m_tzDataRow[field].Name] = value;
				}
				catch(System.ArgumentException){}
				m_tzDataRow[field].Value = value;
			}
		}
		public Enum	ReferenceTable
		{
			get
			{
				return m_joinItem.ReferenceTable;
			}
		}
		#endregion Public properties, indexator

		#region public methods
		/// <summary>
		/// Возвращает по критериям JOIN строку вида [AcFe.CostCenterCode] = Value.
		/// Где [AcFe.CostCenterCode] - имя поля среди возвращаемых функцией полей условия, 
		/// Value - значение из TzValidationInfo.ValidationRow. 
		/// </summary>
		/// <param name="dt"> Таблица строк условия (функции условия).</param>
		/// <param name="byJOIN"> Для фильтрации ссылочных таблиц. Если false - то фильтраця не делается.</param>
		/// <returns>Строка условия или string.Empty</returns>
		public string GetCriteriaString(DataTable dt, bool byJOIN)
		{
			// Each qualifying join field adds "Name = value", joined with AND. For example, two
			// fields holding 'A' and 5 give "F1 = 'A' AND F2 = 5". The reference table's key,
			// non-selectable fields and columns that dt lacks are skipped.
			string criteriaString = string.Empty;
			string boolOperator   = string.Empty; 
            foreach (Enum ownField in m_joinItem.Fields.Keys)
			{
				TzValidationReference reference = m_joinItem.Fields[ownField] as TzValidationReference;
                if (
                        reference.UseInValidation 
					&&  !reference.ReferenceEnum.Equals(m_joinItem.ReferenceTableInfo.Settings.KeyEnum) 
					&&  reference.Selectable 
					&&  dt.Columns.Contains(reference.ReferenceEnumName)
					)
				{
					bool isCriteria;
					string value = GetValue(ownField, out isCriteria);
					// A field enters when it is non-default and assigned, or when UseDefault is
					// set and it is assigned. Bool values never count as criteria through
					// GetValue, so they enter only by the UseDefault route.
					if(isCriteria || (reference.UseDefault && IsAssigned(ownField)))
						criteriaString += boolOperator + reference.ReferenceEnumName + " = " + value;
					// After the first clause is appended, every later one is prefixed with AND.
					if(criteriaString != string.Empty) boolOperator = " AND ";
				}
			}
            bool isvalue;
			// The join field itself is added only when byJOIN is set, it has a non-default value
			// and dt has its column.
			if (
                    byJOIN 
                &&  !IsDefault(m_joinItem.JoinEnum) 
                &&  dt.Columns.Contains(m_joinItem.ReferenceFieldName) 
                &&  m_joinItem.ReferenceFieldName != string.Empty
                )
				criteriaString += boolOperator + m_joinItem.ReferenceFieldName + " = " + GetValue(m_joinItem.JoinEnum, out isvalue);
			return OnGetCriteriaString(criteriaString, dt);
		}
		/// <summary>
		/// Выбирает строки таблицы по критерию JOIN и строки связанной таблицы,
		/// отфильтрованной по критериям для выбранной строки таблицы.
		/// </summary>
		/// <param name="selectedRows"> Отфильтрованные данные.</param>
		/// <returns> Массив лучших строк.</returns>
		public DataRow[] GetPreferedRows(DataRow[] selectedRows)
		{
			// With fewer than two rows there is nothing to choose, so the input is returned as is.
			if(selectedRows.Length < 2) return selectedRows;
			
			TzValidationTable refTable      = m_table.Validator[ReferenceTable];
			DataRow[]         factorRows    = selectedRows;			

			// Joins of this table and of the reference table that point to the same reference
			// field narrow the rows first by the join value and then by each pair of fields aimed
			// at the same reference enum. Narrowing stops as soon as one row remains.
			foreach (TzValidationJOIN factorItem in m_table.ValidationJOINs)
			{
				if (factorItem.ReferenceField != null)
				{
					foreach (TzValidationJOIN refItem in refTable.ValidationJOINs)
					{
						if (refItem.ReferenceField != null && factorItem.ReferenceField.Equals(refItem.ReferenceField))
						{
							factorRows = GetFilteredRows(factorItem.JoinEnum, refItem.JoinFieldName, factorRows);
							if(factorRows.Length == 1) return factorRows;
							else
							{
								foreach (TzValidationReference factorRef in factorItem.Fields.Values)
									foreach (TzValidationReference refRef in refItem.Fields.Values)
										if (factorRef.ReferenceEnum.Equals(refRef.ReferenceEnum))
										{
											factorRows = GetFilteredRows(factorRef.ValidateEnum, refRef.ValidateEnumName, factorRows);
											if(factorRows.Length == 1) return factorRows;
										}
							}
						}
					}
				}
			}
			// Next, the primary filter fields of this table that appear in the reference joins
			// narrow the rows further. The result may still hold several rows.
			foreach (TzValidationJOIN refItem in refTable.ValidationJOINs)
			{
				foreach (TzValidationReference refRef in refItem.Fields.Values)
					foreach (Enum refSet in m_table.TableInfo.FilterPrimary)
						if (refRef.ReferenceEnum.Equals(refSet))
						{
							factorRows = GetFilteredRows(refSet, refRef.ValidateEnumName, factorRows);
							if(factorRows.Length == 1) return factorRows;
						}
			}
			return factorRows;
		}
		private DataRow[] GetFilteredRows(Enum ownField, string referenceField, DataRow[] referenceRows)
		{
			// A default own value gives nothing to match on, so the rows pass through unchanged.
			if (IsDefault(ownField))
				return referenceRows;

			System.Collections.Generic.List<DataRow> refrows = new System.Collections.Generic.List<DataRow>();
			foreach(DataRow row in referenceRows)
				if (row.Table.Columns.Contains(referenceField) && !row.IsNull(referenceField) && this[ownField].Equals(row[referenceField]))
 					refrows.Add(row);
			// When no row matches, the input is returned unchanged, so narrowing never empties the
			// set.
			if (refrows.Count > 0) return refrows.ToArray();
			else return referenceRows;
		}
		/// <summary>
		/// Проверяет совместимость двух строк и создает связь.
		/// </summary>
		/// <param name="referencedRows"> Таблица строк связанной таблицы.</param>
		/// <returns> false если размер таблицы равен 0.</returns>
		public bool Validate(DataRow[] referencedRows)
		{
			// Only the first referenced row is used, and an empty array returns false without
			// changing anything.
			if(referencedRows.Length == 0) return false;
			TzDataRow linkedTable = new TzDataRow(referencedRows[0]);
			m_tzDataRow = new TzDataRow(m_validationRow);
			// If the join column is missing, it is added with the referenced key's type and
			// default, so the assignments below have a target.
			if(!m_validationRow.Table.Columns.Contains(m_joinItem.JoinFieldName))
			{
				m_validationRow.Table.Columns.Add(m_joinItem.JoinFieldName, linkedTable.PKey.Type);
				m_validationRow.Table.Columns[m_joinItem.JoinFieldName].DefaultValue = linkedTable.PKey.DefValue;
			}
			m_table.CheckRowID(referencedRows[0]);
			// When the join field is this row's own key, the link is stored in the other
			// direction: the referenced row's filter column receives this row's key.
			if(m_tzDataRow.PKeyEnum.Equals(m_joinItem.JoinEnum))
			{
				TzTableInfo filterTable = TzTableProvider.Instance.FindTableInfoByFilter(linkedTable.PKeyEnum);
				foreach(Enum filterEnum in filterTable.FilterPrimary)
				{
					TzJoinAttribute joinFiltr = TzAttributProvider.GetJoinAttribute(filterEnum);
					if(joinFiltr != null && joinFiltr.GetInfo(m_tzDataRow.PKeyEnum) != null
						&& joinFiltr.GetInfo(m_tzDataRow.PKeyEnum).keyEnum.Equals(m_tzDataRow.PKeyEnum))
					{
						string filterName = TzAttributProvider.GetShortName(filterEnum);
						if(referencedRows[0].Table.Columns.Contains(filterName))
						{
							// If the referenced row held a different value, every join whose only
							// reference enum is this filter has its values changed from the old
							// value to the new one before the overwrite.
							if(
								!IsDefault(m_joinItem.JoinEnum) 
								&& !this[m_joinItem.JoinEnum].Equals(referencedRows[0][filterName]))
							{
								foreach(TzValidationTable table in m_table.Validator)
								{
									foreach (TzValidationJOIN itemJoin in table.ValidationJOINs)
									{
										Enum[] enums = itemJoin.ReferenceEnums;
										if(enums.Length == 1 && enums[0].Equals(filterEnum))
										{
											m_table.Validator.ChangeValidationFieldsValue(itemJoin.JoinEnum, referencedRows[0][filterName], this[m_joinItem.JoinEnum]);
										}
									}
								}
							}
							referencedRows[0][filterName] = m_validationRow[m_joinItem.JoinFieldName];
						}
					}
				}
			}
			else
			{
				// In the usual case, the referenced row's primary key is copied into this row's
				// join column.
				m_validationRow[m_joinItem.JoinFieldName] = referencedRows[0][linkedTable.PKey.Name];
			}
			return true;
		}

		/// <summary>
		/// Проверяется наличие полей валидации  у таблицы, из которой вычисляются значения.
		/// </summary>
		/// <param name="dt"> Таблица</param>
		/// <returns> true - может, false - не может.</returns>
		public bool CanBesource(DataTable dt)
		{
			if(dt == null) return false;
            foreach (Enum reference in m_joinItem.Fields.Keys)
			{
				TzValidationReference vTableReference = m_joinItem.Fields[reference] as TzValidationReference;
				// Any selectable, non-default field whose reference column dt lacks makes dt
				// unusable as a source.
				if(vTableReference.Selectable && !IsDefault(reference)	&& !dt.Columns.Contains(vTableReference.ReferenceEnumName))
					return false;
			}
			return true;
		}
		public DataRow CreateReferenceRow()
		{
			// The new reference row is filled field by field through the join mapping, and the
			// hook may reject it, which yields null.
			TzDataRow newRow = new TzDataRow(ReferenceTable);
			foreach(TzValidationReference reference in m_joinItem.Fields.Values)
				newRow[reference.ReferenceEnum].Value = this[reference.ValidateEnum];
			if(OnCreateDataRow(newRow))
				return newRow.ExportToDataRow((DataTable)null);
			else 
				return null;
		}
		public void CommitValidation(DataTable dataTable)
		{
			// Nothing happens unless a subclass overrides Commitable to return true.
			if(Commitable && dataTable != null)
			{
				TzTableSettingsAttribute settings = TzTableProvider.Instance[m_joinItem.ReferenceTable].Settings;
				if(dataTable.Columns.Contains(settings.KeyEnumName))
				{
					bool isCriteria;
					string value = GetValue(m_joinItem.JoinEnum, out isCriteria);
					// The linked row is found by key equality, using the same literal formatting
					// as the criteria strings. Only the first match is updated, and the changes
					// are copied back into it.
					DataRow[] rows = dataTable.Select(settings.KeyEnumName + " = " + value);
					if(rows.Length > 0)
					{
						TzDataRow linkedRow = new TzDataRow(rows[0]);
						OnCommitValidation(linkedRow);
						linkedRow.CopyToDataRow(rows[0]);
					}
				}
			}
		}
		protected virtual void OnCommitValidation(TzDataRow linkedRow){}
		protected virtual bool		Commitable			{get {return false;}}
		#endregion Public methods

		#region Вызываемые методы
		/// <summary>
		/// Вызывается при выполнении конструктора каждой таблицы валидации товара.
		/// </summary>
		protected virtual void OnAfterInit(){}
		/// <summary>
		/// Вызывается методом <see cref="GetCriteriaString"/> после формирования 
		/// строки критерия по критериям соединений.
		/// </summary>
		/// <param name="criteriaString">Строка критерия по критериям соединений.</param>
		/// <param name="dt">Таблица, по которой формируется критерий. Используется для сверки наличия
		/// колонки по которой идет критерий. </param>
		/// <returns>Новая строка критерия или string.Empty или null</returns>
		protected virtual string OnGetCriteriaString(string criteriaString, DataTable dt)
		{
			return criteriaString;
		}
		/// <summary>
		/// Вызывается методом <see cref="CreateReferenceRow"/> после формирования строки TzDataRow, на основе значений 
		/// вычисляемой по критериям строки, для занесения строки в таблицу.
		/// </summary>
		/// <param name="dr">Строка созданная по критериям вычисляемой строки. Свойствами строки можно манипулировать.</param>
		/// <returns>False, если перед занесением строки в таблицу необходимо откоректировать какие-либо свойства строки</returns>
		protected virtual bool OnCreateDataRow(TzDataRow dr)
		{
			// The base hook records a create item in the owning table when one is set.
			if(m_table != null)
				m_table.AddError(new TzValidatorCreateItem(dr));
			return true;
		}
		#endregion Вызываемые методы
		#region Private helpers
		private string GetValue(Enum field, out bool isCriteria)
		{
			// A value counts as a criterion only when it is both non-default and assigned.
			isCriteria = !IsDefault(field) && IsAssigned(field);
			return GetValue(this[field], ref isCriteria);
		}
        /// <summary>
        /// The value is formatted as a literal for filter expressions. A string is quoted with its
        /// quotes doubled, so O'Neil becomes 'O''Neil'. A Guid is quoted, and a DateTime is wrapped
        /// in # using the invariant culture. A bool still gets text but clears isCriteria. Other
        /// types use the invariant converter, so 1.5 becomes "1.5", and null gives an empty string.
        /// </summary>
        public static string GetValue(object value, ref bool isCriteria)
        {
            if (value != null)
            {
                Type t = value.GetType();
                if (t.Equals(typeof(string)))
                    return "'" + value.ToString().Replace("'", "''") + "'";
                else
                    if (t.Equals(typeof(System.Guid)))
                        return "'" + value.ToString() + "'";
                    else
                        if (t.Equals(typeof(System.DateTime)))
                            return "#" + ((DateTime)value).ToString(System.Globalization.CultureInfo.InvariantCulture) + "#";
                        else
                            if (t.Equals(typeof(bool))) isCriteria = false;
                return TypeDescriptor.GetConverter(t).ConvertToInvariantString(value);
            }
            else
                return string.Empty;
        }
		private bool IsValidatable()
		{
			// A row that is already marked Validated is never validated again.
			if(TzPreValidator.GetValidationState(m_validationRow) == TzValidationState.Validated)
				return false;
			return OnCheckValidatable();
		}
		protected virtual bool OnCheckValidatable()
			/// <summary>
			/// Вызывается методом <see cref="Validatable"/>
			/// </summary>
			/// <returns>Проверяет присутствует ли хоть одно значения в полях основной таблицы,
			/// которые будут участвововать в валидации. </returns>
		{
            // The row is validatable when some field is non-default or allows defaults, and its
            // reference is marked Validatable.
            foreach(Enum enm in m_joinItem.Fields.Keys)
				if(!IsDefault(enm) || (m_joinItem.Fields[enm] as TzValidationReference).UseDefault)
					if((m_joinItem.Fields[enm] as TzValidationReference).Validatable)
						return true;
			return false;
		}
		protected virtual bool IsDefault(Enum field)
		{
			// Reference equality alone would miss equal boxed values, since boxed 0 and a default
			// boxed 0 are separate objects. So IComparable values are compared with CompareTo
			// instead.
			bool isDefault = this[field] == m_tzDataRow[field].DefValue;
			if(this[field] is System.IComparable)
			{
				int compare = ((System.IComparable)this[field]).CompareTo(m_tzDataRow[field].DefValue);
				isDefault = compare == 0;
			}
			return isDefault;
		}
		protected virtual bool IsAssigned(Enum field)
		{
			return m_tzDataRow[field].Assigned;
		}
		#endregion Private helpers
	}
}
