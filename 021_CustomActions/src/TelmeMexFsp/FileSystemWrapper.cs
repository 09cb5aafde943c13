/*
 * Implements IFileSystem over System.IO. The move and delete members, GetFiles and DirectoryExists
 * throw ArgumentException for any path containing "..". The remaining members pass paths straight
 * through. DirectoryExists reports whether a folder holds anything, not merely whether it exists.
 * DeleteDirectory clears a tree from the bottom up, removing each folder only after its contents.
 */
using System.IO;

namespace CustomActions.TelmeMexFsp;

public class FileSystemWrapper : IFileSystem
{
    /// <summary>
    /// Returns false for a missing or empty folder. Returns true when the folder has at least one
    /// file or subfolder, and also true when listing it throws.
    /// </summary>
    public bool DirectoryExists(string path)
    {
        if (path.Contains(".."))
        {
            throw new ArgumentException("Invalid file path");
        }

        if (!Directory.Exists(path))
        {
            return false;
        }

        try
        {
            // Check if the directory is empty or if we have permission to view it.
            var files = Directory.GetFiles(path);
            var dirs = Directory.GetDirectories(path);
            return files.Length > 0 || dirs.Length > 0;
        }
        catch
        {
            // If we can't access it, it still "exists" for our purposes of detecting uninstallation/reinstallation
            return true;
        }
    }

    public void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    public void MoveDirectory(string source, string destination)
    {
        if (source.Contains("..") || destination.Contains(".."))
        {
            throw new ArgumentException("Invalid file path");
        }

        Directory.Move(source, destination);
    }

    public bool FileExists(string path)
    {
        return File.Exists(path);
    }

    public string[] GetDirectories(string path, string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        return Directory.GetDirectories(path, searchPattern, searchOption);
    }

    public string[] GetFiles(string path, string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        if (path.Contains(".."))
        {
            throw new ArgumentException("Invalid file path");
        }
        return Directory.GetFiles(path, searchPattern, searchOption);
    }
    /// <inheritdoc />
    public IEnumerable<string> EnumerateDirectories(string path, string searchPattern)
    {
        return Directory.EnumerateDirectories(path, searchPattern);
    }

    /// <summary>
    /// With recursive set to true, files are deleted first, then each subfolder through this same
    /// method, and finally the now-empty folder. With false, Directory.Delete throws if the folder
    /// still has contents. The ".." check is repeated at every level of the recursion.
    /// </summary>
    public void DeleteDirectory(string path, bool recursive)
    {
        if (path.Contains(".."))
        {
            throw new ArgumentException("Invalid file path");
        }
        if (recursive)
        {
            foreach (string subDir in Directory.GetFiles(path))
            {
                File.Delete(subDir);
            }

            foreach (string subDir in Directory.GetDirectories(path))
            {
                DeleteDirectory(subDir, true);
            }
        }

        Directory.Delete(path);
    }

    public void MoveFile(string sourceFileName, string destFileName)
    {
        if (sourceFileName.Contains("..") || destFileName.Contains(".."))
        {
            throw new ArgumentException("Invalid file path");
        }

        // An existing destination file is deleted first, so the move replaces it.
        if (File.Exists(destFileName))
        {
            File.Delete(destFileName);
        }

        File.Move(sourceFileName, destFileName);
    }
}
