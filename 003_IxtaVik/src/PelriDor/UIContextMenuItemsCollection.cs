/*
 * Keeps the items of a context menu in a typed list and keeps the owning menu's layout in step
 * with it. Every add passes through Insert, which sets the item's parent, has the menu measure it,
 * inserts it and asks the menu to relocate its items. Remove also triggers relocation.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PelriDor
{
    public class UIContextMenuItemsCollection : CollectionBase
    {
        private UIContextMenu m_parent;

        public UIContextMenuItemsCollection(UIContextMenu parent)
        {
            m_parent = parent;
        }

        /// <summary>
        /// Setting an item through this indexer bypasses Insert, so the item is not parented,
        /// measured or relocated.
        /// </summary>
        public UIMenuItem this[int index]
        {
            get { return (UIMenuItem)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Appends at the current end and returns the index the item was given.
        /// </summary>
        public int Add(UIMenuItem item)
        {
            int index = this.Count;
            Insert(index, item);
            return index;
        }
        public UIMenuItem Add(string text)
        {
            UIMenuItem item = new UIMenuItem(text);
            this.Add(item);
            return item;
        }
        public UIMenuItem Add(string text, EventHandler handler)
        {
            UIMenuItem item = new UIMenuItem(text, handler);
            this.Add(item);
            return item;
        }
        public void AddRange(UIMenuItem[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                Add(items[i]);
            }
        }

        public void Insert(int index, UIMenuItem item)
        {
            // An index past the end is moved to the end; with 3 items, index 10 inserts at 3.
            if (Count == 0)
                index = 0;

            if(index > this.Count)
                index = Count;

            // The parent must be set before measuring, since measuring can depend on the owning
            // menu.
            item.Parent = m_parent;
            m_parent.MeasureItem(item);
            List.Insert(index, item);

            m_parent.Relocate();
        }

        public void Remove(UIMenuItem item)
        {
            List.Remove(item);
            m_parent.Relocate();

        }
        public int IndexOf(UIMenuItem item)
        {
            return List.IndexOf(item);
        }
    }
}
