/*
 * Collects the TzSarInfo entries sharing one group area, keeping them in a list for ordered
 * enumeration and in a Hashtable keyed by area for lookup; Add, Remove and Clear update both
 * together. A group grants an access method as soon as any member grants it, and Accessed reports
 * this for SELECT. Name is the localized text of the group area, and ItemEnums exposes that group
 * area as the item's only enum.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    /// <summary>
    /// group SaR
    /// </summary>
    public class TzSarGroup : IEnumerable,  ITzAccessItem
    {
        /// <summary>
        /// items and hashItems must hold the same entries; code outside Add, Remove and Clear
        /// should not change one without the other.
        /// </summary>
        private TzGroupAccessArea groupArea;
        private List<TzSarInfo> items;
        private Hashtable hashItems;

        private Enum[] accessEnums;


        #region Bindung

        private int imageIndex = 0;

        #endregion

        #region fields / properties

        /// <summary>
        /// text for user
        /// </summary>
        public string Name
        {
            get { return TzLocalization.GetEnumText(this.groupArea); }
        }

        /// <summary>
        /// group area
        /// </summary>
        public TzGroupAccessArea GroupArea
        {
            get { return this.groupArea;  }
        }

        /// <summary>
        /// indexator
        /// </summary>
        public TzSarInfo this[TzAccessArea area]
        {
            get { return this.hashItems[area] as TzSarInfo; }
        }

        /// <summary>
        /// image index
        /// </summary>
        public int ImageIndex
        {
            get { return this.imageIndex; }
        }

        #endregion

        #region contruction

        /// <summary>
        /// c'tor
        /// </summary>
        public TzSarGroup(TzGroupAccessArea groupArea, int imageIndex)
        {
            this.groupArea = groupArea;
            // Built once, so ItemEnums returns this same array instance on every call.
            this.accessEnums = new Enum[] { groupArea };
            this.imageIndex = imageIndex;
            this.Init();            
        }

        void Init()
        {
            this.items = new List<TzSarInfo>();
            this.hashItems = new Hashtable();
        }

        #endregion

        #region Clear, Add, Remove

        /// <summary>
        /// clears
        /// </summary>
        internal void Clear()
        {
            this.items.Clear();
            this.hashItems.Clear();

        }

        /// <summary>
        /// adds
        /// </summary>
        internal void Add(TzSarInfo sarInfo)
        {
            this.items.Add(sarInfo);
            // Areas must be distinct within a group: Hashtable.Add throws ArgumentException on a
            // duplicate key, after the entry has already gone into the list.
            this.hashItems.Add(sarInfo.area, sarInfo);
        }

        /// <summary>
        /// removes
        /// </summary>
        internal void Remove(TzSarInfo sarInfo)
        {
            // List.Remove matches by reference and the Hashtable by area key; removing an entry
            // that is not present is a no-op for both.
            this.items.Remove(sarInfo);
            this.hashItems.Remove(sarInfo.area);
        }

        #endregion

        #region Access

        /// <summary>
        /// tests item
        /// </summary>
        /// <returns></returns>
        public bool Access()
        {
            return this.Access(TzAccessMethod.SELECT);
        }

        /// <summary>
        /// tests item
        /// </summary>
        /// <param name="accessMethod"></param>
        /// <returns></returns>
        public bool Access(TzAccessMethod accessMethod)
        {
            // Any-of rule: with member A granting only SELECT and member B granting nothing,
            // Access(UPDATE) is false and Access(SELECT) is true. An empty group is always false.
            foreach (TzSarInfo sarInfo in this)
                if (this.Access(sarInfo.area, accessMethod))
                    return true;
            return false;
        }

        /// <summary>
        /// tests item
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        public bool Access(TzAccessArea area)
        {
            return this.Access(area, TzAccessMethod.SELECT);
        }

        /// <summary>
        /// tests item
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        public bool Access(TzAccessArea area, TzAccessMethod accessMethod)
        {
            TzSarInfo info = this[area];
            // Areas outside this group are denied here rather than being looked up anywhere else.
            if (info == null)
                return false;
            return info.Access(accessMethod);
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        #endregion

        #region ITzAccessItem Members

        public Enum[] ItemEnums
        {
            get { return this.accessEnums; }
        }

        public bool Accessed
        {
            // True when at least one member grants SELECT.
            get { return this.Access(); }
        }

        #endregion
    }
}
