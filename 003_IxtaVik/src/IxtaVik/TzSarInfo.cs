using System;


namespace IxtaVik
{
    /// <summary>
    /// info about sar
    /// </summary>
    [TzCustomConfigClass("area")]
    public class TzSarInfo : ITzAccessItem
    {
        #region sar relevant --> must be readonly, never change it!!!

        /// <summary>
        /// module
        /// </summary>
        public readonly TzAccessModule module;

        /// <summary>
        /// user friendly name of the module
        /// </summary>
        public readonly string moduleName;

        /// <summary>
        /// item kind
        /// </summary>
        public readonly TzSarKind kind;

        /// <summary>
        /// group area
        /// </summary>
        public readonly TzGroupAccessArea groupArea;

        /// <summary>
        /// user friendly name of the group area
        /// </summary>
        public readonly string groupAreaName;

        /// <summary>
        /// area if access
        /// </summary>
        public readonly TzAccessArea area;

        /// <summary>
        /// user friendly name of the area
        /// </summary>
        public readonly string areaName;

        #endregion

        private Enum[] accessEnums;


        /// <summary>
        /// converts <code>accessValue</code> into TzAccessMethod
        /// </summary>
        public TzAccessMethod access
        {
            // The value is kept as an int field so the config can store it, but only its low byte
            // is used. A value above 255 loses its high bits when read back.
            get { return (TzAccessMethod)(byte)this.accessValue; }
            set { this.accessValue = (byte)value; }
        }

        /// <summary>
        /// access value --> read from config
        /// </summary>
        [TzConfigItem]
        public int accessValue;

        /// <summary>
        /// c'tor
        /// </summary>
        public TzSarInfo(TzGroupAccessArea groupArea, TzAccessArea area, TzAccessModule module, TzSarKind kind)
        {
            this.groupArea = groupArea;
            this.groupAreaName = TzLocalization.GetEnumText(groupArea);
            this.area = area;
            this.areaName = TzLocalization.GetEnumText(area);
            // Every entry starts with ALL access until loaded config overrides it.
            this.access = TzAccessMethod.SELECT | TzAccessMethod.INSERT | TzAccessMethod.UPDATE | TzAccessMethod.DELETE;
            this.module = module;
            this.moduleName = TzLocalization.GetEnumText(module);
            this.kind = kind;

            this.accessEnums = new Enum[] { area };
        }


        #region bool Access(accessMethod)

        /// <summary>
        /// tests all possible methods for sar
        /// </summary>
        /// <returns></returns>
        public bool Access()
        {
            return this.Access(TzAccessMethod.SELECT);
        }

        /// <summary>
        /// check it
        /// </summary>
        /// <param name="accessMethod"></param>
        /// <returns></returns>
        public bool Access(TzAccessMethod accessMethod)
        {
            // The NONE area and a NONE request are always allowed.
            if (this.area == TzAccessArea.NONE || accessMethod == TzAccessMethod.NONE)
                return true; // kommt manchmal vor

            // Checks every TzAccessMethod flag except NONE. Each flag present in the request must
            // also be present in access. A request for several flags fails as soon as one of them
            // is not granted.
            TzFilter filter = new TzFilter(typeof(TzAccessMethod)).All ^ TzAccessMethod.NONE;
            foreach (TzAccessMethod method in filter)
            {
                if (((byte)method & (byte)accessMethod) != 0
                    && ((byte)method & (byte)this.access) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        public override string ToString()
        {
            return this.area.ToString();
        }


        #region ITzAccessItem Members

        public Enum[] ItemEnums
        {
            get { return this.accessEnums; }
        }

        public bool Accessed
        {
            // Accessed checks READ only.
            get { return this.Access(); }
        }

        #endregion
    }
}
