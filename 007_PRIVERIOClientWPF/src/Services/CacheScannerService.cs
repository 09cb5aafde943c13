/*
 * Lists every file under the user's content cache or shared cache directory, subdirectories
 * included, as FileInfo objects. Both scan methods follow the same path: read the directory from
 * the injected application paths, return an empty array when the path is unset or the directory is
 * absent, and otherwise enumerate recursively into a new list.
 */
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.WPF.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;

namespace PRIVERIO.Client.WPF.Services
{
    /// <summary>
    /// Scans the content and shared cache directories to allow cache information to be displayed and gathered.
    /// </summary>
    public class CacheScannerService : ICacheScannerService
    {
        private readonly IApplicationPaths _applicationPaths;

        public CacheScannerService(IApplicationPaths applicationPaths)
        {
            _applicationPaths = applicationPaths;
        }   

        public IReadOnlyList<FileInfo> ScanContentCache()
        {
            string cacheDirectory = string.Empty;

            if (!string.IsNullOrEmpty(_applicationPaths.UserContentCacheDirectoryPath))
            {
                cacheDirectory = _applicationPaths.UserContentCacheDirectoryPath;
            }

            // A null or empty configured path leaves cacheDirectory empty, which Directory.Exists
            // reports as missing, so callers get an empty list instead of an exception.
            if (!Directory.Exists(cacheDirectory))
                return Array.Empty<FileInfo>();

            var files = new List<FileInfo>();

            foreach (var file in Directory.EnumerateFiles(cacheDirectory, "*", SearchOption.AllDirectories))
            {
                // A file whose FileInfo cannot be built is left out of the result instead of
                // ending the scan.
                try
                {
                    files.Add(new FileInfo(file));
                }
                catch
                {
                }
            }

            return files;
        }

        public IReadOnlyList<FileInfo> ScanSharedCache()
        {
            string cacheDirectory = string.Empty;

            if (!string.IsNullOrEmpty(_applicationPaths.UserSharedCacheDirectoryPath))
            {
                cacheDirectory = _applicationPaths.UserSharedCacheDirectoryPath;
            }

            // Same rule as the content scan: an unset path or a missing shared cache directory
            // yields an empty array.
            if (!Directory.Exists(cacheDirectory))
                return Array.Empty<FileInfo>();

            var files = new List<FileInfo>();

            foreach (var file in Directory.EnumerateFiles(cacheDirectory, "*", SearchOption.AllDirectories))
            {
                try
                {
                    files.Add(new FileInfo(file));
                }
                catch
                {
                }
            }

            return files;
        }
    }
}
