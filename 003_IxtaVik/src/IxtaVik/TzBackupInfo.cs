/*
 * Plain record of one backup file's name, creation time, length and version.
 */
using System;

namespace IxtaVik
{
	[TzConfigClass]
	public class TzBackupInfo
	{
		public string FileName;
		public DateTime CreationTime = DateTime.MinValue;
		public long FileLength = 0;
		public string Version;
	}
}
