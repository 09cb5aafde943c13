/*
 * Builds a new zip archive from directory trees, single files or string contents, compressing
 * every entry at the optimal level. Each add method first rejects entry names that begin with a
 * slash or a backslash. The archive is only written out when Dispose runs, so callers must dispose
 * after the last add.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace PRIVERIO.Client.WPF.Services;

public sealed class ZipFileWriter : IDisposable
{
    private readonly ZipArchive _zipFile;
    /// <summary>
    /// Set by the first Dispose so that later calls return without doing anything.
    /// </summary>
    private bool _disposed;

    public ZipFileWriter(string outputPath)
    {
        // Create mode makes a new archive at outputPath and fails if a file already exists there.
        _zipFile = ZipFile.Open(outputPath, ZipArchiveMode.Create);
    }

    public async Task AddDirectoryAsync(string folderPath,
                                        string entryRoot = "",
                                        CancellationToken cancellationToken = default)
    {
        ValidateEntryName(entryRoot);

        // The enumeration is lazy and recursive. A cancelled call leaves the entries already added
        // in the archive.
        var files = Directory.EnumerateFiles(folderPath,
                                            searchPattern: "*",
                                            SearchOption.AllDirectories);
        foreach (var file in files)
        {
            var relativeFilename = Path.GetRelativePath(folderPath, file);
            // For example, folderPath C:\logs, file C:\logs\a\b.txt and entryRoot Logs give
            // a\b.txt, then Logs\a\b.txt, which is stored as Logs/a/b.txt. An empty entryRoot
            // gives a/b.txt.
            var entry = Path.Combine(entryRoot, relativeFilename);

            await _zipFile.CreateEntryFromFileAsync(file,
                                                    NormaliseEntryName(entry),
                                                    CompressionLevel.Optimal,
                                                    cancellationToken);
        }
    }

    public async Task AddFileAsync(string filePath,
                                   string entryName = "",
                                   CancellationToken cancellationToken = default)
    {
        ValidateEntryName(entryName);

        // Without an entry name the file's own name is used, placing the entry at the archive
        // root.
        await _zipFile.CreateEntryFromFileAsync(filePath,
                                                !string.IsNullOrEmpty(entryName)
                                                    ? NormaliseEntryName(entryName)
                                                    : Path.GetFileName(filePath),
                                                CompressionLevel.Optimal,
                                                cancellationToken);
    }

    public async Task AddEntryAsync(string entryName,
                                    string contents,
                                    CancellationToken cancellationToken = default)
    {
        ValidateEntryName(entryName);

        var entry = _zipFile.CreateEntry(entryName, CompressionLevel.Optimal);

        // Disposing the writer when the method ends closes the entry stream, which create mode
        // requires before another entry can be opened. Encoding.UTF8 makes the text start with a
        // byte order mark.
        using var writer = new StreamWriter(entry.Open(), Encoding.UTF8);
        await writer.WriteAsync(contents.AsMemory(), cancellationToken);
    }

    public void Dispose()
    {
        if (_disposed)
            return;

        _zipFile.Dispose();
        _disposed = true;
    }

    private void ValidateEntryName(string entryName)
    {
        // Checking the normalised form rejects both a leading / and a leading \. An empty name
        // passes the check.
        if (NormaliseEntryName(entryName).StartsWith('/'))
            throw new ArgumentException("Entries cannot have leading path delimiters");
    }

    /// <summary>
    /// Turns every backslash into the forward slash used in zip entry names and leaves all other
    /// characters unchanged.
    /// </summary>
    private string NormaliseEntryName(string path)
    {
        return path.Replace('\\', '/');
    }
}
