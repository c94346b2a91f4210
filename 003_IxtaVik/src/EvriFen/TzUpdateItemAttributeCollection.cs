/*
 * Holds update items in an ordered list and also in a hashtable that maps each item's lower-cased
 * non-archived file name to the list of items with that name. Keeping a list per name means
 * duplicate names are allowed and lookups by file ignore case. Add, Remove, RemoveAt and Clear
 * update both structures together, while Sort reorders only the list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using IxtaVik;

namespace EvriFen
{

    /// <summary>
    /// Holds update items, indexed by position and by their non-archived file name.
    /// </summary>
    public class TzUpdateItemAttributeCollection : IEnumerable<TzUpdateItemAttribute>
    {
        private List<TzUpdateItemAttribute> m_items;

        /// <summary>
        /// Name keys are never removed when their list becomes empty, so readers must check the
        /// list's count as well as the key.
        /// </summary>
        private Hashtable m_htNotArchNames = new Hashtable();

        public TzUpdateItemAttributeCollection()
        {
            m_items = new List<TzUpdateItemAttribute>();
        }

        public void Add(TzUpdateItemAttribute item)
        {
            // The item's FileInfo must be set, since its non-archived name is the hash key.
            AddToHash(item);
            m_items.Add(item);
        }

        public void AddRange(IEnumerable<TzUpdateItemAttribute> items)
        {
            foreach (TzUpdateItemAttribute item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Clears the contents of the Collection.
        /// </summary>
        public void Clear()
        {
            m_htNotArchNames.Clear();
            m_items.Clear();
        }

        /// <summary>
        /// Represents the number of elements in the Collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_items.Count;
            }
        }

        public void RemoveAt(int index)
        {
            // The item is read at the index before the list removal shifts the later entries.
            RemoveFromHash(this[index]);
            m_items.RemoveAt(index);
        }

        public void Remove(TzUpdateItemAttribute item)
        {
            RemoveFromHash(item);
            m_items.Remove(item);
        }

        /// <summary>
        /// Removes the item from the list stored under its lower-cased non-archived name.
        /// </summary>
        private void RemoveFromHash(TzUpdateItemAttribute updateItem)
        {
            (m_htNotArchNames[updateItem.FileInfo.NonArchivedName.ToLower()] as List<TzUpdateItemAttribute>).Remove(updateItem);
        }

        private void AddToHash(TzUpdateItemAttribute updateItem)
        {
            if (!m_htNotArchNames.ContainsKey(updateItem.FileInfo.NonArchivedName.ToLower()))
            {
                m_htNotArchNames.Add(updateItem.FileInfo.NonArchivedName.ToLower(), new List<TzUpdateItemAttribute>());
            }
            (m_htNotArchNames[updateItem.FileInfo.NonArchivedName.ToLower()] as List<TzUpdateItemAttribute>).Add(updateItem);
        }

        /// <summary>
        /// Returns the Item object corresponding to the specified index in the Collection.
        /// </summary>
        public TzUpdateItemAttribute this[int index]
        {
            get
            {
                return m_items[index];
            }
        }

        /// <summary>
        /// Returns the Item object corresponding to the specified file in the Collection.
        /// </summary>
        public TzUpdateItemAttribute this[TzFileInfo fileInfo]
        {
            get
            {
                // Returns the first item added under the name, so with two items named "Setup.exe"
                // and "setup.EXE" the earlier one is found.
                if (m_htNotArchNames.Contains(fileInfo.NonArchivedName.ToLower()) && (m_htNotArchNames[fileInfo.NonArchivedName.ToLower()] as List<TzUpdateItemAttribute>).Count > 0)
                {
                    return (m_htNotArchNames[fileInfo.NonArchivedName.ToLower()] as List<TzUpdateItemAttribute>)[0];
                }
                return null;
            }
        }

        public void Sort()
        {
            // Reorders only the list, using the items' default comparison; the per-name lists and
            // file lookups are unchanged.
            m_items.Sort();
        }

        #region IEnumerable<TzUpdateItemAttribute> Members

        IEnumerator<TzUpdateItemAttribute> IEnumerable<TzUpdateItemAttribute>.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        #endregion
    }
}
