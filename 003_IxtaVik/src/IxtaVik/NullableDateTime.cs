/*
 * Wraps a DateTime and uses DateTime.MinValue as its null marker; the parameterless constructor
 * leaves that default, so IsNull stays true until a real date is set.
 */
using System;

namespace IxtaVik 
{
	/// <summary>
	/// Summary description for NullableDateTime.
	/// </summary>
	public class NullableDateTime
	{
		public NullableDateTime(){}
		public NullableDateTime(DateTime dateTime) 
		{
			this.dateTime = dateTime;
		}

		private DateTime dateTime;

		public bool IsNull 
		{
			get 
			{
				return dateTime == System.DateTime.MinValue;
			}
		}

		public DateTime DateTime
		{
			get { return this.dateTime; }
			set { this.dateTime = value; }
		}
	}
}
