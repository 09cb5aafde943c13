/*
 * Groups directory and file listing, existence checks, deletion and path helpers behind one
 * interface. DeleteDirectory defaults to recursive deletion.
 */
namespace CustomActions.Helpers;

public interface IFileSystemHelper
{
    IEnumerable<string> GetDirectories(string path);
    IEnumerable<string> GetFiles(string path);
    bool DirectoryExists(string path);
    void DeleteDirectory(string path, bool recursive = true);
    void DeleteFile(string path);
    bool IsDirectoryEmpty(string path);
    string CombinePath(params string[] paths);
    string GetDirectoryName(string path);
}
