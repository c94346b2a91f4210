using System;

using ICSharpCode.SharpZipLib.Core;

namespace IxtaVik.Archive.Core
{
	/// <summary>
	/// Delegate invoked during processing of files
	/// </summary>
	/// <remarks>The methods invoked by these delegates should be small
	/// and not take an excessive amount of time.</remarks>
	public delegate void CompletedFileHandler(object sender, ScanEventArgs e);
}
