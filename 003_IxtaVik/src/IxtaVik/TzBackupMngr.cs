/*
 * Declares two enums, BackupType and BackupDirectory, with no other code.
 */
namespace IxtaVik
{
	public enum BackupType { NONE, STANDART_DATEREG, MY };
	public enum BackupDirectory { Backup, DataReg };
}
