/*
 * An ArrayList that raises OnRefresh after every mutating override and rejects duplicate items in
 * Add. LockRefresh suppresses the event until UnlockRefresh or Refresh clears the flag. Bulk work
 * such as Copy can then fire one notification at the end instead of one per item.
 */
namespace IxtaVik
{
    using System;
    using System.Collections;

    public class TzArrayList: ArrayList
    {
        #region Event
        private EventHandler m_RefreshHandler;
        public event EventHandler OnRefresh
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls do
            // not lose handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_RefreshHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_RefreshHandler -= value;
            }
        }
        #endregion

        public TzArrayList()
        {
        }

        #region Refersh
        private bool m_Lock;
        public void LockRefresh()
        {
            m_Lock = true;
        }

        /// <summary>
        /// Passing false only unlocks the list; changes made while it was locked then raise no
        /// event until the next mutation or Refresh.
        /// </summary>
        public void UnlockRefresh(bool value)
        {
            m_Lock = false;
            if(value)
            Invoke_OnRefresh();
        }

        public void Refresh()
        {
            m_Lock = false;
            Invoke_OnRefresh();
        }

        private void Invoke_OnRefresh()
        {
            if (((!m_Lock) && (this.m_RefreshHandler != null)))
            {
                this.m_RefreshHandler(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the target's contents with this list's items. The target stays locked during
        /// Clear and the adds, so its subscribers see a single event from UnlockRefresh(true).
        /// Because the target's Add skips items it already holds, a duplicate in the source appears
        /// only once.
        /// </summary>
        public void Copy(TzArrayList list)
        {
            list.LockRefresh();
            list.Clear();
            foreach (object obj in this)
                list.Add(obj);
            list.UnlockRefresh(true);
        }

        #region Override ArrayList Methods
        public override void Clear()
        {
            base.Clear();
            Invoke_OnRefresh();
        }

        /// <summary>
        /// Returns -1 and raises no event when an equal item is already present, as found by
        /// Contains, which uses Equals. AddRange, Insert and InsertRange do not perform this check.
        /// </summary>
        public override int Add(object value)
        {
            int res = -1;
            if (!this.Contains(value))
            {
                res = base.Add(value);
                Invoke_OnRefresh();
            }
            return res;
        }

        public override void AddRange(ICollection c)
        {
            base.AddRange(c);
            Invoke_OnRefresh();
        }

        public override void Insert(int index, object value)
        {
            base.Insert(index, value);
            Invoke_OnRefresh();
        }

        public override void InsertRange(int index, ICollection c)
        {
            base.InsertRange(index, c);
            Invoke_OnRefresh();
        }

        public override void Remove(object obj)
        {
            base.Remove(obj);
            Invoke_OnRefresh();
        }

        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
            Invoke_OnRefresh();
        }

        public override void RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
            Invoke_OnRefresh();
        }

        public override object this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // The != here compares object references, so assigning an equal but separately
                // boxed value still counts as a change and raises the event.
                if (base[index] != value)
                {
                    base[index] = value;
                    Invoke_OnRefresh();
                }
            }
        }
        #endregion
    }
}
