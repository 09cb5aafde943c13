/*
 * Lists two groups of dump files, the application's own and third-party ones, and reports a
 * boolean state for the system error service.
 */
using System.Collections.Generic;
using System.IO;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface IDumpFileScannerService
{
    IReadOnlyList<FileInfo> ScanPriverioDumpFiles();
    IReadOnlyList<FileInfo> ScanThirdPartyDumpFiles();
    bool CheckSystemErrorServiceState();
}
