/*
 * Keeps the TzCell objects of one TzRow in a CollectionBase list, wrapping each raw value passed
 * to Add in a new cell. The owner row reaches cells in two ways: Add stamps the current owner on
 * the new cell, and setting OwnerRow rewrites it on every cell already held. The On* hooks accept
 * only objects whose exact type is TzCell.
 */
using System;
using System.Collections;

namespace PelriDor
{
    public class TzCellCollection : CollectionBase
    {
        private TzRow ownerRow;

        public TzCell this[int index]
        {
            get
            {
                // Valid indices run from 0 to Count - 1, so with an empty collection every index
                // throws.
                if (index < 0 || index >= Count)
                    throw new ArgumentException("There is no cell with such index");
                return (TzCell)this.List[index];
            }
            set
            {
                // A cell stored here keeps its own owner row; only Add and the OwnerRow setter
                // assign it.
                this.List[index] = value;
            }
        }

        public TzRow OwnerRow
        {
            get
            {
                return ownerRow;
            }
            set
            {
                ownerRow = value;
                foreach (TzCell cell in this)
                    cell.m_ownerRow = value;
            }
        }

        public TzCellCollection()
        {
        }

        /// <summary>
        /// Always wraps the argument, so passing a TzCell makes it the Value of a new cell; returns
        /// the new cell's index in the list.
        /// </summary>
        public int Add(object value)
        {
            TzCell cell = new TzCell();
            cell.Value = value;
            cell.m_ownerRow = ownerRow;
            return this.List.Add(cell);
        }

        public int IndexOf(TzCell value)
        {
            return this.List.IndexOf(value);
        }

        public void Remove(TzCell value)
        {
            this.List.Remove(value);
        }

        public bool Contains(TzCell value)
        {
            return this.List.Contains(value);
        }

        protected override void OnClear()
        {
            base.OnClear();
        }

        protected override void OnInsert(int index, object value)
        {
            // Compares exact types, so a subclass of TzCell is rejected too; a null value fails at
            // the GetType call.
            if (value.GetType() != typeof(TzCell))
            {
                throw new ArgumentException("1value must be of type TzGridCell.", "value");
            }
        }

        protected override void OnRemove(int index, object value)
        {
            if (value.GetType() != typeof(TzCell))
            {
                throw new ArgumentException("2value must be of type TzGridCell.", "value");
            }
        }

        protected override void OnSet(int index, object oldValue, object
          newValue)
        {
            if (newValue.GetType() != typeof(TzCell))
            {
                throw new ArgumentException("3newValue must be of type TzGridCell.", "newValue");
            }
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
        }

    }
}
