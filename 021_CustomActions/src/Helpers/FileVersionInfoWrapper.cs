/*
 * Adapts System.Diagnostics.FileVersionInfo to IFileVersionInfo by passing FileVersion and
 * ProductVersion straight through. A null argument throws at construction.
 */
using System.Diagnostics;

namespace CustomActions.Helpers;

public class FileVersionInfoWrapper : IFileVersionInfo
{
    private readonly FileVersionInfo _fileVersionInfo;

    public FileVersionInfoWrapper(FileVersionInfo fileVersionInfo)
    {
        _fileVersionInfo = fileVersionInfo ?? throw new ArgumentNullException(nameof(fileVersionInfo));
    }
    /// <inheritdoc />
    public string FileVersion => _fileVersionInfo.FileVersion;
    /// <inheritdoc />
    public string ProductVersion => _fileVersionInfo.ProductVersion;
}
