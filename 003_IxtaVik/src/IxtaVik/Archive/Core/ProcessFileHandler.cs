using ICSharpCode.SharpZipLib.Core;

namespace IxtaVik.Archive.Core
{
	/// <summary>
	/// Delegate invoked during processing of files.
	/// </summary>
	public delegate void ProcessFileHandler(object sender, ScanEventArgs e);
}
