using ICSharpCode.SharpZipLib.Tar;

namespace IxtaVik.Archive.Tar
{
	/// <summary>
	/// Type of method invoked to report progress messages when extracting or creating archives.
	/// </summary>
	public delegate void ProgressMessageHandler(TarArchive archive, TarEntry entry, string message);
}
