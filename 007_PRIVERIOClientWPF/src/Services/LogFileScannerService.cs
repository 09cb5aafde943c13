/*
 * Lists every file, recursively, under either the shared log directory or the runtime log
 * directory taken from IApplicationPaths. Both scan methods resolve their path with a local
 * GetPath, return an empty array when that directory doesn't exist, and otherwise wrap each
 * enumerated path in a FileInfo, skipping any entry whose FileInfo construction throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.WPF.Services.Interfaces;

namespace PRIVERIO.Client.WPF.Services;

public class LogFileScannerService : ILogFileScannerService
{
    private readonly IApplicationPaths _applicationPaths;

    public LogFileScannerService(IApplicationPaths applicationPaths) => _applicationPaths = applicationPaths;
    public IReadOnlyList<FileInfo> ScanSharedLogFiles()
    {
        var path = GetPath();

        // An unset path becomes string.Empty, for which Directory.Exists is false, so the result
        // is an empty list rather than an exception.
        if (!Directory.Exists(path))
        {
            return Array.Empty<FileInfo>();
        }

        var result = new List<FileInfo>();
        // Enumeration is lazy, and errors raised while walking directories come from the loop
        // itself, outside the per-file try.
        foreach (var file in Directory.EnumerateFiles(
                     path,
                     "*",
                     SearchOption.AllDirectories))
        {
            try
            {
                // FileInfo reads no file data here; its properties are fetched when first used.
                result.Add(new FileInfo(file));
            }
            catch
            {
                // Intentionally ignore per-file failures
            }
        }

        return result;

        string GetPath()
        {
            string result = string.Empty;

            // Null and empty are both replaced by string.Empty.
            if (!string.IsNullOrEmpty(_applicationPaths.SharedLogDirectoryPath))
            {
                result = _applicationPaths.SharedLogDirectoryPath;
            }

            return result;
        }
    }

    public IReadOnlyList<FileInfo> ScanRuntimeLogFiles()
    {
        var path = GetPath();

        if (!Directory.Exists(path))
        {
            return Array.Empty<FileInfo>();
        }

        var result = new List<FileInfo>();
        foreach (var file in Directory.EnumerateFiles(
                     path,
                     "*",
                     SearchOption.AllDirectories))
        {
            try
            {
                result.Add(new FileInfo(file));
            }
            catch
            {
                // Intentionally ignore per-file failures
            }
        }

        return result;

        string GetPath()
        {
            string result = string.Empty;

            // Same rule as the shared scan, but for LogDirectoryPath.
            if (!string.IsNullOrEmpty(_applicationPaths.LogDirectoryPath))
            {
                result = _applicationPaths.LogDirectoryPath;
            }

            return result;
        }
    }
}
