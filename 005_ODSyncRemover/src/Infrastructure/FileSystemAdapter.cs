/*
 * Forwards file and directory operations to System.IO, passing every path through ValidatePath
 * first. Each operation therefore rejects blank paths, forward slashes and .. segments before
 * touching the disk, and then works on the full path.
 */
using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

internal sealed class FileSystemAdapter : IFileSystem
{
    public bool FileExists(string path) => File.Exists(ValidatePath(path));
    public bool DirectoryExists(string path) => Directory.Exists(ValidatePath(path));
    public byte[] ReadAllBytes(string path) => File.ReadAllBytes(ValidatePath(path));

    public void WriteAllText(string path, string text, System.Text.Encoding encoding)
        => File.WriteAllText(ValidatePath(path), text, encoding);

    public DateTime GetLastWriteTimeUtc(string path) => File.GetLastWriteTimeUtc(ValidatePath(path));
    public string[] GetFiles(string path, string searchPattern) => Directory.GetFiles(ValidatePath(path), searchPattern);
    public string[] GetFiles(string path) => Directory.GetFiles(ValidatePath(path));
    public string[] GetDirectories(string path) => Directory.GetDirectories(ValidatePath(path));
    public void DeleteFile(string path) => File.Delete(ValidatePath(path));
    public void DeleteDirectory(string path, bool recursive) => Directory.Delete(ValidatePath(path), recursive);
    public void CreateDirectory(string path) => Directory.CreateDirectory(ValidatePath(path));

    public (DateTime LastWriteTimeUtc, long Length) GetFileState(string path)
    {
        var info = new FileInfo(ValidatePath(path));
        // FileInfo reads file state lazily, so for a missing file Length throws here rather than
        // at construction.
        return (info.LastWriteTimeUtc, info.Length);
    }

    public FileAttributes GetAttributes(string path) => File.GetAttributes(ValidatePath(path));

    public void SetAttributes(string path, FileAttributes attributes)
        => File.SetAttributes(ValidatePath(path), attributes);

    // Paths are caller-supplied throughout the cleanup, so reject NUL/whitespace and
    // parent-directory traversal segments before any filesystem access. The "{path}"
    // returned is always the normalized/absolute form to keep that in one place.
    private static string ValidatePath(string path)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(path);
        // Forward slashes are refused outright instead of being normalized, so the .. check below
        // only has to split on the backslash.
        if (path.Contains(Path.AltDirectorySeparatorChar))
        {
            throw new ArgumentException("File path contains an invalid directory separator.", nameof(path));
        }

        // Example: C:\a\..\b splits into C:, a, .., b and is rejected, while C:\a..\b passes
        // because only whole segments are compared; relative paths pass and GetFullPath resolves
        // them against the current directory.
        var segments = path.Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries);
        if (segments.Any(segment => segment == ".."))
        {
            throw new ArgumentException("File path contains a parent-directory traversal component.", nameof(path));
        }

        return Path.GetFullPath(path);
    }
}
