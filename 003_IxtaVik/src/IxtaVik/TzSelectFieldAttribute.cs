/*
 * Stores whether one data view item is shown as a column, its position and its width, in a
 * TzSelectFieldDataRow. Defaults from the constructor are kept for Reset, and CompareTo sorts
 * attributes by Order so columns can be arranged. SetSelectFiled picks the local or the foreign
 * filter according to the parent item.
 */
using System;

namespace IxtaVik
{
    #region TzSelectField

    public class TzSelectFieldAttribute : Attribute, System.IComparable
    {
        private TzDataViewItem m_parentItem;
        private TzSelectFieldDataRow m_dataRow;

        /// <summary>
        /// -1 means no default order yet; the first non-negative Order set becomes the default.
        /// </summary>
        private int m_defOrder = -1;
        private bool m_defVisible = true;

		public TzSelectFieldAttribute(bool defVisible)
        {
			m_dataRow = new TzSelectFieldDataRow();

			m_defVisible = defVisible;

			Visible = m_defVisible;
			Order = m_defOrder;
			// -1 is written initially, whereas Reset writes 0.
			ColumnWidth = -1;
        }

        public TzSelectFieldAttribute(bool defVisible, int defOrder)
        {
			m_dataRow = new TzSelectFieldDataRow();

			m_defVisible = defVisible;
			m_defOrder = defOrder;

			Visible = m_defVisible;
			Order = m_defOrder;
			ColumnWidth = -1;
        }

        public TzDataViewItem ParentItem
        {
            get { return m_parentItem; }
            set
            {
                m_parentItem = value;
                if (m_parentItem == null)
                    return;
				m_dataRow[TzSelectFieldFilter.itemFID].Value = m_parentItem.ItemFID;
            }
		}

		public bool Visible
		{
			get{ return m_dataRow[TzSelectFieldFilter.isVisible].BooleanValue; }
			set{ m_dataRow[TzSelectFieldFilter.isVisible].Value = value; }
		}

		public int Order
		{
			get{ return m_dataRow[TzSelectFieldFilter.fieldOrder].IntValue; }
			// Negative values are ignored and the old order stays. Example: built with defOrder
			// -1, setting Order to 3 stores 3 and also makes 3 the default for Reset.
			set
			{
				if (value < 0)
					return;

				if (m_defOrder < 0)
					m_defOrder = value;

				m_dataRow[TzSelectFieldFilter.fieldOrder].Value = value;
			}
		}

		public int ColumnWidth
		{
			get	{ return m_dataRow[TzSelectFieldFilter.columnWidth].IntValue; }
			set	{ m_dataRow[TzSelectFieldFilter.columnWidth].Value	= value; }
		}

		public TzDataRow DataRow
		{
			get {	return m_dataRow;	}
			set
			{
				// Goes through the property setters, so a negative order in the source row keeps
				// the current order.
				this.Visible = value[TzSelectFieldFilter.isVisible].BooleanValue;
				this.Order = value[TzSelectFieldFilter.fieldOrder].IntValue;
				this.ColumnWidth = value[TzSelectFieldFilter.columnWidth].IntValue;
			}
		}

        /// <summary>
        /// Returns false without a parent item; otherwise the column goes into frnFlt for foreign
        /// items, else into flt.
        /// </summary>
        public bool SetSelectFiled(TzFilter flt, TzFilter frnFlt)
        {
            if (m_parentItem == null)
                return false;

            if (m_parentItem.IsForeign)
                frnFlt |= m_parentItem.TableEnum;
            else
                flt |= m_parentItem.TableEnum;
			
			return true;
		}

        public void Reset()
        {
			Order = m_defOrder;
            Visible = m_defVisible;
			ColumnWidth = 0;
        }

        #region IComparable Members

        /// <summary>
        /// Sorts ascending by Order: Order 2 against 5 gives -1. Objects of another type compare as
        /// equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            TzSelectFieldAttribute otherItem = obj as TzSelectFieldAttribute;
            if (otherItem == null)
                return 0;

            if (otherItem.Order > this.Order)
                return -1;
            if (otherItem.Order < this.Order)
                return 1;
            return 0;
        }

        #endregion
    }

    #endregion
}
