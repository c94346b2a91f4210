namespace IxtaVik
{
  /// <summary>
	/// Defines the behavior on deleting a tuple, that is referenced within other tables.
	/// </summary>
  public enum TzRemoveConstraint
  {
    /// <summary>
    /// Ignore the constraint. Connected data will not be deleted
    /// </summary>
    Ignore,

    /// <summary>
    /// Resolve the references. Colections will be emptied, scalar values will be set to null
    /// </summary>
    Resolve,

    /// <summary>
    /// Delete all connected child records. If one related data can't be deleted, the transaction will be cancled
    /// </summary>
    Auto,

    /// <summary>
    /// Abort operation if referenced data are found.
    /// </summary>
    Abort
  }
}
