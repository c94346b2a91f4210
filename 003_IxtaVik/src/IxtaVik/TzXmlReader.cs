/*
 * XmlTextReader that rewrites the text of chosen fields while a DataSet loads XML through it. Read
 * tracks which registered table element the reader is inside and picks a replace rule for each
 * named node. The Value getter then applies that rule once. The static ReadXml helpers wrap a path
 * or TextReader in this reader and dispose it after loading.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections;

namespace IxtaVik
{
	public class TzXmlReader : XmlTextReader
	{
		private Hashtable ht_replaceInfo;
		private TzXmlReplaceInfo m_currentInfo;
		private TzXmlReplaceField m_replaceField;

		public TzXmlReader(string path) : base(path)
		{
			// External DTDs and entities are not resolved.
			XmlResolver = null;
			ht_replaceInfo = new Hashtable();
			TzXmlReplaceInfo.FillReplaceTables(ht_replaceInfo);
		}

		public TzXmlReader(System.IO.TextReader textReader) : base(textReader)
		{
			XmlResolver = null;
			ht_replaceInfo = new Hashtable();
			TzXmlReplaceInfo.FillReplaceTables(ht_replaceInfo);
		}
      public override string Value
      {
         get
         {
            if(m_replaceField != null)
            {
               string returnValue = m_replaceField.ReplaceValue(base.Value);
               // The rule is cleared after one use, so it changes only one value.
               m_replaceField = null;
               return returnValue;
            }
            return base.Value;
         }
      }

		public override bool Read()
		{
			if(base.Read())
			{
				// Tables are matched by upper-case name, which is the key form used by
				// FillReplaceTables. A table's start tag makes it current, and its end tag clears
				// it.
				if(ht_replaceInfo.ContainsKey(this.Name.ToUpper()))
				{
               if(this.IsStartElement())
                  m_currentInfo = ht_replaceInfo[this.Name.ToUpper()] as TzXmlReplaceInfo;
               else
                  m_currentInfo = null;
				}
				// Text nodes have an empty Name, so the rule chosen at a field's start tag stays
				// set for the text that follows. A field with no rule sets the rule to null.
				if(m_currentInfo != null && this.Name != string.Empty)
				{
					m_replaceField = m_currentInfo.GetField(this.Name);
				}
				return true;
			}
			return false;
		}

		public static void ReadXml(System.Data.DataSet ds, string filePath)
		{
			using(TzXmlReader reader = new TzXmlReader(filePath))
			{
				ds.ReadXml(reader);
			}
		}

		public static void ReadXml(System.Data.DataSet ds, string filePath, XmlReadMode mode)
		{
			using(TzXmlReader reader = new TzXmlReader(filePath))
			{
				ds.ReadXml(reader, mode);
			}
		}

		public static void ReadXml(System.Data.DataSet ds, System.IO.TextReader textReader)
		{
			using(TzXmlReader reader = new TzXmlReader(textReader))
			{
				ds.ReadXml(reader);
			}
		}
	}
}
