namespace IxtaVik
{
    /// <summary>
    /// Specify the type of account tree item
    /// </summary>
    public enum TzTreeItemState
    {
        /// <summary>
        /// Sub, not None, is 0, so default(TzTreeItemState) is Sub.
        /// </summary>
        Sub = 0,

        Add = 1,

        None = 2,
    }
}
