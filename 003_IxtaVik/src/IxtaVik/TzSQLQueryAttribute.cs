/*
 * Attribute that holds an SQL string with its parameters; an explicit null array becomes an empty
 * list, so Parameters is never null.
 */
using System;

namespace IxtaVik
{	
	public class TzSQLQueryAttribute : Attribute
	{
		public readonly System.Collections.IList Parameters;
		public readonly string SQL;
        public TzSQLQueryAttribute(String SQL, params Object[] parameters)
		{
			this.SQL = SQL;
			if (parameters == null) Parameters = new System.Collections.ArrayList(0); else Parameters = parameters;
		}	
	}
}
