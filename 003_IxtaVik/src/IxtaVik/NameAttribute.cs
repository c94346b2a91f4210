/*
 * Attributes that attach a name to a member. The derived attribute also stores an alternate name,
 * but both ToString overrides return only the primary Name.
 */
using System;

namespace IxtaVik
{
	public class NameAttribute : Attribute
	{
		public readonly string Name;
		public NameAttribute(string Name)
		{
			this.Name = Name;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class AlternateNameAttribute : NameAttribute
	{
		public readonly string AlternateName;
		public AlternateNameAttribute(string Name, string AlternateName) : base(Name)
		{
			this.AlternateName = AlternateName;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
