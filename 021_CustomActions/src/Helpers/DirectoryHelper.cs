/*
 * Delegates directory existence checks and deletes to System.IO.Directory behind IDirectoryHelper.
 */
using System.IO;

namespace CustomActions.Helpers;

public class DirectoryHelper : IDirectoryHelper
{
    public bool Exists(string path) => Directory.Exists(path);

    public void Delete(string path, bool recursive)
    {
        // Basic path traversal check.
        if (path.Contains("..")) throw new ArgumentException("Invalid file path");

        // Reached only when the path contains no "..", including inside a name such as "a..b".
        Directory.Delete(path, recursive);
    }
}
