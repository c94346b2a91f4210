using System;

namespace IxtaVik
{
    /// <summary>
    /// Compression Level Enum
    /// </summary>
    public enum TzZipLevel : int
    {
        /// <summary>
        /// None
        /// </summary>
        [TzLocalizationAttribute(534350, "None")]
        None = 0,
        /// <summary>
        /// Fast
        /// </summary>
        [TzLocalizationAttribute(150282, "Fast")]
        Fast = 1,
        /// <summary>
        /// Normal
        /// </summary>
        [TzLocalizationAttribute(150283, "Normal")]
        Normal = 5,
        /// <summary>
        /// Maximum
        /// </summary>
        [TzLocalizationAttribute(150284, "Maximum")]
        Maximum = 9
    }
}
