/*
 * Returns runtime log files and shared log files as two separate read-only FileInfo lists.
 */
using System.Collections.Generic;
using System.IO;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface ILogFileScannerService
{
    IReadOnlyList<FileInfo> ScanRuntimeLogFiles();
    IReadOnlyList<FileInfo> ScanSharedLogFiles();
}
