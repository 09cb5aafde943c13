/*
 * Forwards directory and file operations to System.IO, so callers depend only on
 * IFileSystemHelper.
 */
using System.IO;

namespace CustomActions.Helpers;

public class FileSystemHelper : IFileSystemHelper
{
    public IEnumerable<string> GetDirectories(string path) => Directory.GetDirectories(path);

    public IEnumerable<string> GetFiles(string path) => Directory.GetFiles(path);

    public bool DirectoryExists(string path) => Directory.Exists(path);

    /// <summary>
    /// recursive defaults to true, so a plain call also removes the folder's contents.
    /// </summary>
    public void DeleteDirectory(string path, bool recursive = true) => Directory.Delete(path, recursive);

    public void DeleteFile(string path) => File.Delete(path);

    public bool IsDirectoryEmpty(string path)
    {
        // Enumeration is lazy and stops at the first entry, so a large folder is not listed in
        // full.
        return !Directory.EnumerateFileSystemEntries(path).Any();
    }

    public string CombinePath(params string[] paths)
    {
        return Path.Combine(paths);
    }

    public string GetDirectoryName(string path)
    {
        return Path.GetFileName(path);
    }
}
