using System.IO;

namespace IxtaVik
{
    /// <summary>
    /// Source of update files (local disk or a server): lists, reads and writes the files of its
    /// current directory.
    /// </summary>
    public interface ITzUpdateFileProvider
    {
        string CurrentDirectory { get; set; }
        TzFileInfo[] GetFileList();
        string[] GetDirectoryList();
        Stream GetReadStream(string fileName);
        Stream GetWriteStream(string fileName);
        void CreateDirectory();
        string Combine(string path1, string path2);
        void DeleteFile(string fileName);
    }
}
