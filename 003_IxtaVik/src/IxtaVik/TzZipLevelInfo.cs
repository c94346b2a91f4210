/*
 * Wraps a TzZipLevel so it can be shown by its localized enum text, with conversions to and from
 * the enum and int.
 */
#region Using directives

using System.IO.Compression;

#endregion

namespace IxtaVik
{
    public class TzZipLevelInfo
    {
        TzZipLevel level;
        public TzZipLevelInfo(TzZipLevel level)
        {
            this.level = level;
        }

        public TzZipLevel Level
        {
            get
            {
                return level;
            }
        }

        /// <summary>
        /// Conversions out are implicit because they lose nothing. Conversions in are explicit
        /// because casting an int to an enum is not range-checked, so any number yields a level.
        /// </summary>
        public static implicit operator int(TzZipLevelInfo info)
        {
            return (int)info.Level;
        }
        public static explicit operator TzZipLevelInfo(int level)
        {
            return new TzZipLevelInfo((TzZipLevel)level);
        }

        public static implicit operator TzZipLevel(TzZipLevelInfo info)
        {
            return info.Level;
        }
        public static explicit operator TzZipLevelInfo(TzZipLevel level)
        {
            return new TzZipLevelInfo(level);
        }


        public override string ToString()
        {
            return TzLocalization.GetEnumText(level);
        }
    }

}
