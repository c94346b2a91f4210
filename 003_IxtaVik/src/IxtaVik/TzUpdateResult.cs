namespace IxtaVik
{
    /// <summary>
    /// Update result
    /// </summary>
    public enum TzUpdateResult
    {
        /// <summary>
        /// Error occurs
        /// </summary>
        error = -1,
        /// <summary>
        /// No any update
        /// </summary>
        none = 0,
        /// <summary>
        /// Update exists
        /// </summary>
        updateExists = 1,
        /// <summary>
        /// There are no any updates
        /// </summary>
        upatesNotExists = 2,
    }
}
