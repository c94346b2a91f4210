namespace IxtaVik.Archive.Core
{
	/// <summary>
	/// Scanning filters support
	/// </summary>
	public interface IScanFilter
	{
		/// <summary>
		/// Match a name to the filter.
		/// </summary>
		/// <param name="name">The name to check.</param>
		/// <returns>True if the name matches, false if it does not match.</returns>
		bool IsMatch(string name);
	}
}
