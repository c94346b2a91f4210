/*
 * Builds the per-table lists of field rewrite rules that TzXmlReader uses. A rule is an attribute
 * derived from TzXmlReplaceField, placed on one of a table's field enum values. TzXmlReplaceInfo
 * gathers these rules from the table's Filter. FillReplaceTables then registers each table that
 * has any rule under its upper-case name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel.Design;


namespace IxtaVik
{
	// ERROR SEVERITY
	public enum TzXmlError		 {OK, FATAL_ERROR, SHORT_WARNING, WARNING};

	public class TzXmlReplaceInfo
	{
		private string m_tableName;
		private List<TzXmlReplaceField> m_fields;

		public TzXmlReplaceInfo(Enum tableEnum)
		{
			TzTableInfo info = TzTableProvider.Instance[tableEnum];
			Init(info);
		}

		public TzXmlReplaceInfo(TzTableInfo tableInfo)
		{
			Init(tableInfo);
		}

		public string TableName
		{
			get{return m_tableName;}
		}

		public List<TzXmlReplaceField> Fields
		{
			get{return m_fields;}
		}

		private void Init(TzTableInfo tableInfo)
		{
			m_tableName = tableInfo.TableName;
			m_fields = new List<TzXmlReplaceField>();
			TzXmlReplaceField t;
			foreach(Enum enumv in tableInfo.Filter)
			{
				// Fields without a TzXmlReplaceField attribute give null and are skipped.
				t = TzAttributProvider.GetAttribute(enumv, typeof(TzXmlReplaceField)) as TzXmlReplaceField;
				if(t != null)
					Fields.Add(t);
			}
		}

		public TzXmlReplaceField GetField(string fieldName)
		{
			foreach(TzXmlReplaceField f in Fields)
			{
				if(f.Name.ToUpper() == fieldName.ToUpper())
					return f;
			}
			return null;
		}
		
		public static void FillReplaceTables(Hashtable ht)
		{
			TzXmlReplaceInfo info;
			foreach(TzTableInfo i in TzTableProvider.Instance.tableInfoList)
			{
				info = new TzXmlReplaceInfo(i);
				// Tables without rules are left out. A second table with the same upper-case name
				// makes Hashtable.Add throw.
				if(info.Fields.Count > 0)
					ht.Add(info.TableName.ToUpper(), info);
			}
		}
	}

   
	public abstract class TzXmlReplaceField : Attribute
   {
      public readonly string Name;
 
      public abstract String ReplaceValue(string value);

		public TzXmlReplaceField(object fieldEnum)
		{
			// The name is stored in upper case, and GetField upper-cases its argument too, so
			// lookups ignore case.
			Name = TzAttributProvider.GetShortName((Enum)fieldEnum).ToUpper();
		}
	}
   public class TzXmlDateReplaceField : TzXmlReplaceField
   { 
	   public TzXmlDateReplaceField(object fieldEnum) : base (fieldEnum)
	   {
	   }
      public override string ReplaceValue(string value)
      {
	      // Keeps the text before the first T or t, so "12t30" becomes "12". Text without either
	      // letter is returned unchanged.
	      int i = value.ToUpper().IndexOf("T");
	      if(i != -1)
		      return value.Substring(0, i);
	      return value;
      }
   }
}
