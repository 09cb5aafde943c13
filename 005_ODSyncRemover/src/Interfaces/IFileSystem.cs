using System.Text;

namespace ODSyncRemover.Interfaces;

/// <summary>
/// The file system calls the cleanup makes, so services can run against files made in a test.
/// </summary>
internal interface IFileSystem
{
    bool FileExists(string path);
    bool DirectoryExists(string path);
    byte[] ReadAllBytes(string path);
    void WriteAllText(string path, string text, Encoding encoding);
    DateTime GetLastWriteTimeUtc(string path);
    string[] GetFiles(string path, string searchPattern);
    string[] GetFiles(string path);
    string[] GetDirectories(string path);
    void DeleteFile(string path);
    void DeleteDirectory(string path, bool recursive);

    /// <summary>
    /// Last write time and size, read together so a change to either can be seen.
    /// </summary>
    (DateTime LastWriteTimeUtc, long Length) GetFileState(string path);

    FileAttributes GetAttributes(string path);
    void SetAttributes(string path, FileAttributes attributes);
}
