/*
 * Stores whether one data view item takes part in sorting and in which direction, as boolean cells
 * in a TzOrderFieldDataRow, and adds matching entries to a TzOrder. Defaults given to the
 * constructors are remembered so Reset can restore them. Optional additional item enums are
 * appended to the order after the item itself, each with its own direction, which gives a fixed
 * tie-break sequence.
 */
using System;
using System.Windows.Forms;

namespace IxtaVik
{
    #region TzOrderField

    public class TzOrderFieldAttribute : Attribute
    {
        /// <summary>
        /// Enum members of the parent's data view; null when none were given.
        /// </summary>
        private object[] m_additionalOrders = null;
        private TzDataViewItem m_parentItem;
        private TzOrderFieldDataRow m_dataRow;

        /// <summary>
        /// Defaults restored by Reset: not ordered, ascending.
        /// </summary>
        private bool m_defIsOrdered = false;
        private bool m_defIsAsc = true;

        public TzOrderFieldAttribute()
        {
			m_dataRow = new TzOrderFieldDataRow();

			this.IsASC = m_defIsAsc;
			this.IsOrdered = m_defIsOrdered;
        }

        /// <summary>
        /// Only the direction default changes; the item starts unordered.
        /// </summary>
        public TzOrderFieldAttribute(bool isASC)
        {
			m_dataRow = new TzOrderFieldDataRow();

			m_defIsAsc = isASC;
			this.IsASC = isASC;
			this.IsOrdered = m_defIsOrdered;
		}

        public TzOrderFieldAttribute(params object[] additionalOrder)
        {
			m_dataRow = new TzOrderFieldDataRow();

			this.IsASC = m_defIsAsc;
			this.IsOrdered = m_defIsOrdered;
			
			m_additionalOrders = additionalOrder;
        }

        public TzOrderFieldAttribute(bool isOrdered, bool isASC,  params object[] additionalOrder)
        {
			m_defIsAsc = isASC;
			m_defIsOrdered = isOrdered;

			m_dataRow = new TzOrderFieldDataRow();

			this.IsASC = isASC;
			this.IsOrdered = isOrdered;

            m_additionalOrders = additionalOrder;
        }

        public TzDataRow DataRow
        {
            get
            {
                return m_dataRow;
            }
            set
            {
                // Only direction and ordered flag are copied; itemFID stays as set by ParentItem.
                m_dataRow[TzOrderFieldFilter.isASC].Value = value[TzOrderFieldFilter.isASC].Value;
                m_dataRow[TzOrderFieldFilter.isOrdered].Value = value[TzOrderFieldFilter.isOrdered].Value;
            }
        }

		public bool IsASC
		{
			get { return m_dataRow[TzOrderFieldFilter.isASC].BooleanValue; }
			set { m_dataRow[TzOrderFieldFilter.isASC].Value = value; }
		}

		public bool IsOrdered
		{
			get { return m_dataRow[TzOrderFieldFilter.isOrdered].BooleanValue; }
			set { m_dataRow[TzOrderFieldFilter.isOrdered].Value = value; }
		}

		public TzDataViewItem ParentItem
        {
            get{ return m_parentItem; }
            set
            {
                m_parentItem = value;
                if (m_parentItem == null)
                    return;
			    m_dataRow[TzOrderFieldFilter.itemFID].Value = m_parentItem.ItemFID;
            }
        }

        /// <summary>
        /// Returns false and adds nothing when this item is not ordered. Requires ParentItem to be
        /// set.
        /// </summary>
        public bool AddOrder(TzOrder order)
        {
            if (!IsOrdered)
                return false;

            SortOrder sortOrder = SortOrder.Ascending;
            if (!IsASC)
                sortOrder = SortOrder.Descending;
            order.Add(m_parentItem.TableEnum, sortOrder);
            if (m_additionalOrders != null)
                foreach (System.Enum viewItemEnum in m_additionalOrders)
                {
                    // Additional items are looked up in the parent's data view; missing ones or
                    // ones without an order attribute are skipped.
                    TzDataViewItem additionalItem = m_parentItem.DataView[viewItemEnum];
                    if (additionalItem == null || additionalItem.OrderField == null)
                        continue;
                    sortOrder = SortOrder.Ascending;
                    // The extra item's own direction is used; its IsOrdered flag is not checked.
                    if (!additionalItem.OrderField.IsASC)
                        sortOrder = SortOrder.Descending;
                    order.Add(additionalItem.TableEnum, sortOrder);
                }

            return true;
        }

		public void Reset()
		{
			IsASC = m_defIsAsc;
			IsOrdered = m_defIsOrdered;
		}
    }

    #endregion
}
