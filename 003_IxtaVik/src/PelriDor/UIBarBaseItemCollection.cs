/*
 * A list of buttons owned by one bar: inserting a button sets its Parent to the bar, removing one
 * sets it to null, and every insert, remove or clear makes the bar lay out its items again. Add,
 * AddRange and Insert all pass through the insert hook.
 */
using System.Collections;
using System.Windows.Forms;
using System;

namespace PelriDor
{
    [Serializable()]
    public class UIBarBaseItemCollection : System.Collections.CollectionBase
    {
        private UIBarBase m_parentBar;

        public UIBarBaseItemCollection(UIBarBase parentBar) : base()
        {
            this.m_parentBar = parentBar;
        }

        public int Add(UIButtonBase newItem)
        {
            return List.Add(newItem);
        }

        public void AddRange(UIButtonBase[] items)
        {
            for (int i = 0; i < items.Length; i++)
                Add(items[i]);
        }

        public void Insert(int index, UIButtonBase newItem)
        {
            List.Insert(index, newItem);
        }
        public int IndexOf(UIButtonBase item)
        {
            return List.IndexOf(item);
        }
        public void Remove(UIButtonBase item)
        {
            List.Remove(item);
        }


        protected override void OnInsertComplete(int index, object value)
        {
            (value as UIButtonBase).Parent = m_parentBar;
            base.OnInsertComplete(index, value);
            // The parent is set before this call, so the button belongs to the bar by the time
            // ResizeItems runs.
            m_parentBar.ResizeItems();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            (value as UIButtonBase).Parent = null;

            base.OnRemoveComplete(index, value);
            m_parentBar.ResizeItems();
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            m_parentBar.ResizeItems();
        }
        public UIButtonBase this[int index]
        {
            get
            {
                return (UIButtonBase)List[index];
            }
        }
    }
}
