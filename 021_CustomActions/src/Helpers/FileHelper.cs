/*
 * Exposes file existence and version info behind IFileHelper. Version info is wrapped in
 * FileVersionInfoWrapper, so callers see only IFileVersionInfo.
 */
using System.Diagnostics;
using System.IO;

namespace CustomActions.Helpers;

public class FileHelper : IFileHelper
{
    public bool Exists(string path) => File.Exists(path);

    public IFileVersionInfo GetVersionInfo(string path) => 
        new FileVersionInfoWrapper(FileVersionInfo.GetVersionInfo(path));
}
