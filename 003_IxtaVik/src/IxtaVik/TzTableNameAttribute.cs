/*
 * Attribute that names a table by its enum; the argument is cast to Enum.
 */
using System;

namespace IxtaVik
{
	public class TzTableNameAttribute : Attribute
	{
        public readonly Enum Table;
        public TzTableNameAttribute(Object tableEnum)
        {
            Table = (Enum)tableEnum;
        }
	}
}
