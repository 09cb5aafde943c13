/*
 * Returns content-cache files and shared-cache files as two separate read-only FileInfo lists.
 */
using System.Collections.Generic;
using System.IO;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface ICacheScannerService
{
    IReadOnlyList<FileInfo> ScanContentCache();
    IReadOnlyList<FileInfo> ScanSharedCache();
}
