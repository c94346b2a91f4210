/*
 * Holds one TzSarInfo access entry for each TzAccessArea value returned by
 * TzAttributProvider.GetEnums, taken from that value's TzAccessAreaAttribute, and gathers the
 * entries into TzSarGroup objects built from the group area attributes. Init fills several
 * parallel views of the same objects: the area list, Items, an area-keyed table, the groups with
 * their own table, and AccessItems, which mixes entries and groups. The string constructor runs
 * Init and then overlays stored access values through TzConfigManager; SarToString serializes back
 * the same state. Access answers per area, Merge copies access values of one kind from another
 * instance, and enumeration walks Items.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    /// <summary>
    /// Sicherheitsrelevanzbaukasten: stellt die Zugriffsberechtigungen dar
    /// </summary>
    [TzCustomConfigClass]
    public class SaR : IEnumerable
    {
        /// <summary>
        /// areas, list and hash hold the same TzSarInfo objects; list backs the serialized Items,
        /// and hash is the lookup table, which must be re-keyed whenever list changes, as
        /// StringToSar does.
        /// </summary>
        List<TzAccessArea> areas = null;
        ArrayList list = null;
        Hashtable hash = null;

        Hashtable hashGroups = null;

        List<TzSarGroup> groups = null;
        List<ITzAccessItem> accessItems = null;


        #region indexator's

        /// <summary>
        /// indexator
        /// </summary>
        public TzSarInfo this[TzAccessArea area]
        {
            // Hashtable returns null for an unknown key, so an area without an entry yields null
            // rather than throwing.
            get { return this.hash[area] as TzSarInfo; }
        }

        /// <summary>
        /// indexator
        /// </summary>
        public TzSarGroup this[TzGroupAccessArea groupArea]
        {
            get { return this.hashGroups[groupArea] as TzSarGroup; }
        }

        #endregion

        #region areas, items

        /// <summary>
        /// Access areas
        /// </summary>
        public List<TzAccessArea> Areas
        {
            get { return this.areas; }
        }

        /// <summary>
        /// SaR items
        /// </summary>
        [TzConfigItem]
        public ArrayList Items
        {
            get { return this.list; }
        }

        /// <summary>
        /// SaR groups
        /// </summary>
        public List<TzSarGroup> Groups
        {
            get { return this.groups; }
        }


        /// <summary>
        /// items of the SaR
        /// </summary>
        public List<ITzAccessItem> AccessItems
        {
            get { return this.accessItems; }
        }

        #endregion

        #region construction

        /// <summary>
        /// c'tor
        /// </summary>
        public SaR()
        {
            this.Init();
        }

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="strSar"></param>
        public SaR(string strSar)
        {
            this.Init();
            this.StringToSar(strSar);
        }

        /// <summary>
        /// Groups are created lazily: the first area naming a group area creates that group and
        /// adds it to groups, hashGroups and accessItems, and later areas reuse it. For areas A1
        /// and A2 in G1 and A3 in G2, AccessItems becomes [A1, G1, A2, A3, G2].
        /// </summary>
        void Init()
        {
            this.areas = new List<TzAccessArea>();
            this.list = new ArrayList();
            this.hash = new Hashtable();

            this.groups = new List<TzSarGroup>();
            this.hashGroups = new Hashtable();

            this.accessItems = new List<ITzAccessItem>();

            IList enums = TzAttributProvider.GetEnums(typeof(TzAccessArea));
            TzAccessAreaAttribute attribute;
            TzSarInfo sarInfo;
            TzSarGroup sarGroup;

            TzGroupAccessAreaAttribute groupAreaAttr;

            foreach (TzAccessArea area in enums)
            {
                attribute = TzAttributProvider.GetAccessAreaAttribute(area);
                sarInfo = attribute.sarInfo;

                this.areas.Add(area);
                this.list.Add(sarInfo);
                this.hash.Add(area, sarInfo);
                this.accessItems.Add(sarInfo);

                // The group indexer returns null until this group area has been put into
                // hashGroups, which is the signal to create it.
                sarGroup = this[sarInfo.groupArea];
                if (sarGroup == null)
                {
                    groupAreaAttr = TzAttributProvider.GetGroupAccessAreaAttribute(sarInfo.groupArea);
                    sarGroup = groupAreaAttr.sarGroup;
                    this.groups.Add(sarGroup);
                    this.hashGroups.Add(sarInfo.groupArea, sarGroup);
                    this.accessItems.Add(sarGroup);
                }

                // TzSarGroup.Add uses Hashtable.Add, so two entries with the same area in one
                // group throw ArgumentException.
                sarGroup.Add(sarInfo);
            }
        }

        #endregion

        #region bool Access(area)


        /// <summary>
        /// returns data access method
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        public bool Access(TzAccessArea area)
        {
            return this.Access(area, TzAccessMethod.SELECT);
        }

        /// <summary>
        /// returns data access method
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        public bool Access(TzAccessArea area, TzAccessMethod accessMethod)
        {
            TzSarInfo info = this[area];
            // An area with no entry is denied instead of raising an exception.
            return info != null && info.Access(accessMethod);
        }


        #endregion

        #region Merging

        /// <summary>
        /// merges with other sar
        /// </summary>
        /// <param name="sarString"></param>
        public void Merge(string sarString, TzSarKind kind)
        {
            // The string is parsed into a fresh instance; if it is empty or fails to parse,
            // StringToSar returns false and the freshly built entries are merged as they are.
            this.Merge(new SaR(sarString), kind);
        }

        /// <summary>
        /// merges with other sar
        /// </summary>
        /// <param name="sar"></param>
        public void Merge(SaR sar, TzSarKind kind)
        {
            TzAccessArea area;
            foreach (TzSarInfo item in this)
            {
                // Only entries of the requested kind are overwritten; all others keep their
                // current access. The other instance must hold an entry for each such area, or
                // sar[area] is null and dereferencing it throws.
                if (item.kind == kind)
                {
                    area = item.area;
                    item.access = sar[area].access;                    
                }
            }
        }

        #endregion

        #region conversion string <-> sar

        /// <summary>
        /// strSar --> SaR
        /// </summary>
        /// <param name="strSar"></param>
        /// <returns></returns>
        public bool StringToSar(string strSar)
        {
            // Null or empty input returns false without touching state; any deserialization
            // exception is swallowed and also gives false.
            if (!String.IsNullOrEmpty(strSar))
            {
                try
                {
                    TzConfigManager.Deserialize(this, strSar);
                    // Re-keys the area table from the deserialized list so the indexer and Access
                    // see the same objects Items holds.
                    foreach (TzSarInfo item in this.list)
                        this.hash[item.area] = item;
                    return true;
                }
                catch (Exception)
                { }
            }
            return false;
        }

        /// <summary>
        /// SaR --> strSar
        /// </summary>
        /// <returns></returns>
        public string SarToString()
        {
            string strSar = string.Empty;
            try
            {
                // Any serialization exception is swallowed, leaving the empty string as the
                // result.
                strSar = TzConfigManager.Serialize(this);
            }
            catch (Exception)
            { }
            return strSar;
        }

        #endregion

        #region module access

        /// <summary>
        /// returns true if module is licensed
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public bool IsModuleLicensed(TzAccessModule module)
        {
            // Reads the TzLicenseAccessModule attribute placed on the module value; Licensed then
            // runs that attribute's OnGetIsLicensed check.
            TzLicenseAccessModule attribute = TzAttributProvider.GetAttribute(module, typeof(TzLicenseAccessModule)) as TzLicenseAccessModule;
            return attribute.Licensed;
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates Items, so a foreach over this object yields TzSarInfo entries in Init
            // order; Merge relies on this.
            return this.list.GetEnumerator();
        }

        #endregion
    }
}
