/*
 * Ties one data view enum member to its table column and to the select, order and criteria
 * attributes declared on it, all looked up through TzAttributProvider. The constructor resolves
 * the column, the table to edit (following a reference attribute when present) and whether the
 * column lives in a foreign table, then links each attribute back to this item. The attributes
 * later read TableEnum, Field and DataView from here when building selects, orders and criteria,
 * and Reset returns all of them to their defaults.
 */
using System;
using System.Windows.Forms;

namespace IxtaVik
{
    /// <summary>
    /// This class maintains DataView relevant data for a specified item.
    /// </summary>
    public class TzDataViewItem
    {
        #region Members ----------------------------------------------------------------------

		private System.Enum m_itemEnum;

		//Table
		private TzDataView m_parentView;
		private TzTable m_editTable;
		private string m_editTableName;
		private bool m_isForeign = false;
		private TzFieldAttribute m_field;

		//Interfaces
		private TzSelectFieldAttribute m_selectField = null;
		private TzCriteriaFieldAttribute m_criteriaField = null;
		private TzOrderFieldAttribute m_orderField = null;

		//Interface for table
		private TzItemAttribute m_itemField;

        #endregion

        #region Constructor ------------------------------------------------------------------

        /// <summary>
        /// Default constructor used by TzLib.
        /// </summary>
		public TzDataViewItem(TzDataView parentView, System.Enum itemEnum)
		{
			// m_itemField must be assigned before anything reads TableEnum, since that property is
			// taken from it.
			m_itemEnum = itemEnum;
			m_parentView = parentView;

			//Get interface for table
			TzItemAttribute itemField = TzAttributProvider.
				GetAttribute(itemEnum, typeof(TzItemAttribute)) as TzItemAttribute;
			m_itemField = itemField;

			TzSetupTableAttribute tableAttribute = TzAttributProvider.GetSetupTableAttribute(this.TableEnum.GetType());

			// Foreign status comes from the setup attribute of the column enum's type, not from
			// the item.
			m_isForeign = tableAttribute.isForeign;

			// The edit table is the referenced table when the column carries a reference
			// attribute, otherwise the column's own table.
			System.Enum editTableEnum = this.TableEnum;
			TzReferenceAttribute refAttribute = TzAttributProvider.GetReferenceAttribute(this.TableEnum);
			if (refAttribute != null)
				editTableEnum = refAttribute.ReferenceEnum;
			TzSetupTableAttribute editTableAttribute = TzAttributProvider.GetSetupTableAttribute(
				editTableEnum.GetType());
			m_editTable = (TzTable)editTableAttribute.Table;
			m_editTableName = editTableAttribute.TableName;

            //Generate all necessary attributes
            m_selectField = TzAttributProvider.GetSelectFieldAttribute(this.ItemEnum);
            if (m_selectField != null)
            {
                m_selectField.ParentItem = this;
                // An order attribute is only looked up for items that have a select attribute.
                m_orderField = TzAttributProvider.GetOrderFieldAttribute(this.ItemEnum);
                if (m_orderField != null)
                    m_orderField.ParentItem = this;
			}

			// ParentItem is set before m_field is filled below, so the criteria's Type is usable
			// only after the constructor finishes.
			m_criteriaField = TzAttributProvider.GetCriteriaFieldAttribute(this.ItemEnum);
			if (m_criteriaField != null)
				m_criteriaField.ParentItem = this;

			m_field = TzAttributProvider.GetRecursiveFieldAttribute(this.TableEnum);
		}

        #endregion

        #region Properties -------------------------------------------------------------------

		/// <summary>
		/// The numeric value of the item enum, written into each attribute's data row as itemFID.
		/// </summary>
		public int ItemFID { get { return Convert.ToInt32(m_itemEnum); } }
		public TzDataView DataView { get { return m_parentView; } }

		public System.Enum TableEnum
		{
			get { return m_itemField.Enum; }
		}

		public System.Enum ItemEnum
		{
			get { return m_itemEnum; }
		}

		public TzFieldAttribute Field
		{
			get{ return m_field;}
		}

		public bool IsForeign
		{
			get{return m_isForeign;}
		}

        public TzSelectFieldAttribute SelectField
        {
            get{ return m_selectField; }
        }

		public TzCriteriaFieldAttribute CriteriaField
        {
            get{ return m_criteriaField; }
		}

		public TzOrderFieldAttribute OrderField
		{
			get{ return m_orderField;}
		}

		public TzTable Table
		{
			get{return m_editTable;}
		}

		public string TableName
		{
			get{return m_editTableName;}
		}

        #endregion

        #region Functions --------------------------------------------------------------------

        /// <summary>
        /// Resets all interfaces to default.
        /// </summary>
        public void Reset()
        {
            if (SelectField != null)
                SelectField.Reset();
            if (OrderField != null)
            	OrderField.Reset();
            if (CriteriaField != null)
                CriteriaField.Reset();
        }

        #endregion
    }
}
