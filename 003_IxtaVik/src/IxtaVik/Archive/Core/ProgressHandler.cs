using ICSharpCode.SharpZipLib.Core;

namespace IxtaVik.Archive.Core
{
	/// <summary>
	/// Delegate invoked during processing to allow progress to be monitored.
	/// </summary>
	public delegate void ProgressHandler(object sender, ProgressEventArgs e);
}
