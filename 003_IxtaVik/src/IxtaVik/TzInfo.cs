/*
 * Keeps a record as a table of named, typed fields with default values, one of which may be marked
 * as the ID. Subclasses declare fields in InitFields, which the constructor runs before Reset.
 * Import fills the fields from a DataRow, Export builds a new DataRow, and CopyTo moves values
 * between records; display and sorting go through ToString.
 */
using System;
using System.Collections;
using System.Data;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzInfo.
	/// </summary>
	public class TzInfo: IComparable, IDisposable
	{
		/// <summary>
		/// Holds its value as an object; the typed getters convert on read, so the declared Type is
		/// not enforced on assignment.
		/// </summary>
		public class Field
		{
			public readonly string Name;
			public readonly Type Type;
			public readonly object DefValue;
			private object m_Value;
			public Field(string Name, Type Type, object Value)
			{
				this.Name=Name;
				this.Type=Type;
				DefValue = Value;
				m_Value=Value;
			}
			public object Value
			{
				get
				{
					return m_Value;
				}
				set
				{
					m_Value = value;
				}
			}

			public string StringValue
			{
				get
				{
					return m_Value.ToString();
				}
			}

			public string StringTrimValue
			{
				get
				{
					return StringValue.Trim();
				}
			}

			public bool BooleanValue
			{
				get
				{
					return Convert.ToBoolean(m_Value);
				}
			}

			public int IntValue
			{
				get
				{
					return Convert.ToInt32(m_Value);
				}
			}
			
			public decimal DecimalValue
			{
				get
				{
					return Convert.ToDecimal(m_Value);
				}
			}

			public DateTime DateValue
			{
				get
				{
					return DateTimeValue.Date;
				}
			}

			public DateTime DateTimeValue
			{
				get
				{
					return Convert.ToDateTime(m_Value);
				}
			}
			public Guid GuidValue
			{
				get
				{
					// An unboxing cast, so any value other than a boxed Guid throws
					// InvalidCastException.
					return (Guid)m_Value;
				}
			}

			public override string ToString()
			{
				return "Field: "+Name+" Value: "+Value;
			}
		}

		private event EventHandler m_onUpdate = null;
		public event EventHandler OnUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { m_onUpdate += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { m_onUpdate -= value; }
		}
		
		private Hashtable m_fields = null;
		private Field m_fieldID = null;
		
		public Field this[string name]
		{
			get
			{
				Field f=m_fields[name] as Field;
				if(f==null)
					throw new Exception("Field not exist: "+name);
				return f;
			}
		}

		public Field ID
		{
			get
			{
				return m_fieldID;
			}
		}
		protected string tableName;
		public TzInfo()
		{
			// InitFields is virtual and runs before derived constructor bodies, so overrides must
			// not rely on state set there.
			InitFields();
			Reset();
		}

		public System.Data.DataTable CreateDataTable()
		{
			return CreateDataTable(tableName);
		}

		public System.Data.DataTable CreateDataTable(string name)
		{
			DataTable table = new DataTable(name);
			foreach(Field f in m_fields.Values)
			{
				// Column order follows the hashtable's enumeration, not the order of the AddField
				// calls.
				table.Columns.Add(f.Name, f.Type);
			}
			return table;
		}

		public virtual int CompareTo(Object obj)
		{
			TzInfo info=(TzInfo)obj;
			// Sorts ascending by ToString: with "A" and "B", "B".CompareTo("A") is 1, negated to
			// -1, so "A" comes first; a different type throws.
			if(obj!=null && obj.GetType().Equals(GetType()))
				return -info.ToString().CompareTo(this.ToString());
			throw new ArgumentException("object is null or of wrong type!");
		}

		public void AddField(string Name, Type Type, object Value)
		{
			Field f = new Field(Name, Type, Value);
			// A duplicate name makes Hashtable.Add throw ArgumentException.
			m_fields.Add(f.Name, f);
		}

		public void SetID(string name)
		{
			if(!Contains(name))
				throw new Exception("Field \""+name+"\" not exist");
			m_fieldID = this[name];
		}

		public bool Contains(string name)
		{
			return m_fields.ContainsKey(name);
		}

		public void InvokeUpdate()
		{
			if(m_onUpdate!=null)
				m_onUpdate(this, EventArgs.Empty);
		}
		
		public void Reset()
		{
			foreach(Field f in m_fields.Values)
			{
				f.Value = f.DefValue;
			}
		}

		public virtual void Import(DataTable table, DataRow row)
		{
			// Reset runs first, so fields without a matching column keep their defaults; a null
			// row leaves the record reset and skips the ID check.
			Reset();
			// With no ID field the check passes at once; otherwise a column named exactly like the
			// ID field must appear.
			bool isID = ID==null;
			if(row==null)
				return;
			foreach(DataColumn col in table.Columns)
			{
				string name = col.ColumnName;
				if(Contains(name))
				{
					if(Convert.IsDBNull(row[col]))
					{
						this[col.ColumnName].Value = this[col.ColumnName].DefValue;
					}
					else
					{
						// Values are stored as they come from the row, with no conversion to the
						// field's Type.
						this[col.ColumnName].Value = row[col];
					}
				}
				if(ID!=null && ID.Name==name)
					isID=true;
			}
			if(!isID)
				throw new Exception("ID field \""+ID.Name+"\" not imported. TzInfo.");
		}

		public virtual DataRow Export(DataTable table)
		{
			// The row is created from the table but not added to it; columns with no matching
			// field keep the row's own initial values.
			DataRow row = table.NewRow();
			foreach(DataColumn col in table.Columns)
			{
				string name = col.ColumnName;
				if(Contains(name))
				{
					if(this[col.ColumnName].Value==null)
						row[col] = DBNull.Value;
					else
						row[col] = this[col.ColumnName].Value;
				}
			}
			return row;
		}
		
		//this = TzInfo object this
		//TzInfo info = TzInfo object to copy
		public void CopyTo(TzInfo info)
		{
			foreach(Field f in m_fields.Values)
			{
				// Throws through the indexer if the target lacks any of this record's fields;
				// CopyToSafly skips those instead.
				info[f.Name].Value = f.Value;
			}
		}
		//this = TzInfo object this
		//TzInfo info = TzInfo object to copy
		public void CopyToSafly(TzInfo info)
		{
			foreach (Field f in m_fields.Values)
			{
				if (info.Contains(f.Name))
				{
					info[f.Name].Value = f.Value;
				}
			}
		}
		protected virtual void InitFields()
		{
			m_fields = new Hashtable();
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Afterwards every indexer lookup throws, and all handlers are dropped.
			m_fields.Clear();
			m_onUpdate = null;
		}

		#endregion
	}
}
