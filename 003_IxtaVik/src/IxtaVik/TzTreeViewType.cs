namespace IxtaVik
{
    /// <summary>
    /// Specifies the type of tree view
    /// </summary>
    public enum TzTreeViewType
    {
        /// <summary>
        /// Report is the only member and is implicitly 0, so default(TzTreeViewType) is Report.
        /// </summary>
        Report
    }
}
