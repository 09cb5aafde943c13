/*
 * Contract that returns a read-only list of database files found by a scan.
 */
using System.Collections.Generic;
using System.IO;

namespace PRIVERIO.Client.WPF.Services.Interfaces
{
    public interface IUserDatabaseScannerService
    {
        IReadOnlyList<FileInfo> ScanDatabaseFiles();
    }
}
