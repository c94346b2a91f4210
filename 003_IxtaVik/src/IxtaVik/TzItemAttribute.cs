using System;

namespace IxtaVik
{
	#region TzItemAttribute

	/// <summary>
	/// This attributes stores the corresponding enum of the field/attribute.
	/// </summary>
	public class TzItemAttribute : Attribute
	{
		private System.Enum m_itemEnum;

		public TzItemAttribute(object itemEnum)
		{
			m_itemEnum = itemEnum as System.Enum;
		}

		/// <summary>
		/// Gets the corresponding enum of the item.
		/// </summary>
		public System.Enum Enum
		{
			get{ return m_itemEnum; }
		}
	}

	#endregion
}
