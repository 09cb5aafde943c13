/*
 * Lists every file under the configured user database directory and all its subdirectories as
 * FileInfo objects. It returns an empty list when the directory is unset or does not exist.
 */
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.WPF.Services.Interfaces;
using Microsoft.Extensions.Options;
using System.IO;

namespace PRIVERIO.Client.WPF.Services
{
    public sealed class UserDatabaseFileScannerService : IUserDatabaseScannerService
    {
        private readonly IApplicationPaths _applicationPaths;

        public UserDatabaseFileScannerService(IApplicationPaths applicationPaths)
        {
            _applicationPaths = applicationPaths;
        }
        public IReadOnlyList<FileInfo> ScanDatabaseFiles()
        {
            string userProfilePath = string.Empty;
            if (!string.IsNullOrEmpty(_applicationPaths.UserDatabaseDirectoryPath))
            {
                userProfilePath = _applicationPaths.UserDatabaseDirectoryPath;
            }
            

            // An unset path stays empty, which Directory.Exists reports as missing, so the scan
            // returns no files.
            if (!Directory.Exists(userProfilePath))
            {
                return Array.Empty<FileInfo>();
            }

            var files = new List<FileInfo>();

            foreach (var path in Directory.EnumerateFiles(
                userProfilePath,
                "*",
                SearchOption.AllDirectories))
            {
                // A path that FileInfo rejects is skipped instead of failing the whole scan.
                try
                {
                    files.Add(new FileInfo(path));
                }
                catch
                {
                }
            }

            return files;
        }
    }
}
