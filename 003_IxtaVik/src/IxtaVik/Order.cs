/*
 * Builds an SQL ORDER BY clause from an ordered list of enum-identified columns, each with a sort
 * direction. Each TzOrderItem fixes its text when it is created, so Text only joins the stored
 * item texts in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace IxtaVik
{
    public class TzOrder
    {
        public TzOrder()
        {
            Init();
        }

        public TzOrder(Enum enumValue)
        {
            Init();
            Add(enumValue);
        }

        public TzOrder(Enum enumValue, SortOrder order)
        {
            Init();
            Add(enumValue, order);
        }

        public string Text
        {
            get
            {
                // Example: items rendering "A ASC" and "B DESC" give "ORDER BY A ASC, B DESC";
                // with no items the result is an empty string.
                if (Items.Count > 0)
                {
                    StringBuilder text = new StringBuilder("ORDER BY ");
                    for (int i = 0; i < Items.Count; i++)
                    {
                        if (i != 0)
                            text.Append(", ");
                        text.Append(Items[i]);
                    }
                    return text.ToString();
                }
                return string.Empty;
            }
        }

        public Enum this[int index]
        {
            get
            {
                return items[index].enumValue;
            }
        }

        /// <summary>
        /// Returns the live list, so adding or removing items through it changes Text directly.
        /// </summary>
        public List<TzOrderItem> Items
        {
            get
            {
                return items;
            }
        }

        void Init()
        {
            items = new List<TzOrderItem>();
        }

        public void Reset()
        {
            items.Clear();
        }

        public void Add(Enum enumValue)
        {
            Add(enumValue, SortOrder.Ascending);
        }

        public void Add(Enum enumValue, SortOrder order)
        {
            Add(new TzOrderItem(enumValue, order));
        }

        public void Add(TzOrderItem item)
        {
            items.Add(item);
        }

        List<TzOrderItem> items;

        public override string ToString()
        {
            return Text;
        }
    }

    public class TzOrderItem
    {
        public TzOrderItem(Enum enumValue, SortOrder order)
        {
            this.enumValue = enumValue;
            this.order = order;
            // The text is built once here from TzAttributProvider.GetFullName; UpdateValue
            // rebuilds it from a given column text and keeps the direction.
            text = CreateText(null);
        }

        public string Text
        {
            get
            {
                return text;
            }
            // Setting Text replaces the whole fragment, including the direction.
            set
            {
                text = value;
            }
        }

        public readonly Enum enumValue;
        public readonly SortOrder order;

        public override string ToString()
        {
            return text;
        }

        internal void UpdateValue(string textValue)
        {
            text = CreateText(textValue);
        }

        private string CreateText(string textValue)
        {
            // Any order other than Descending, including SortOrder.None, renders as ASC; e.g.
            // column text "T.Amount" with Descending gives "T.Amount DESC".
            return (textValue == null ? TzAttributProvider.GetFullName(enumValue) : textValue) + ' ' + (order == SortOrder.Descending ? "DESC" : "ASC");
        }

        string text;
    }
}
