namespace IxtaVik
{
    /// <summary>
    /// Specifies when an XML backup is made
    /// </summary>
    public enum TzXMLBackupState
    {
        /// <summary>
        /// Never
        /// </summary>
        Never = 0,
        /// <summary>
        /// When data changed
        /// </summary>
        WhenChanged = 1,
        /// <summary>
        /// Always
        /// </summary>
        Always = 2,
    }
}
