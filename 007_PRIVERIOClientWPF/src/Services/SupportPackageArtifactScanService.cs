/*
 * Builds one ArtifactCollectionResult for a support package by calling each injected scanner and
 * storing each of its results in the matching property. Each of the seven scans runs
 * synchronously, one after another, in the order shown. Scan therefore takes as long as all of
 * them together, and an exception from any scanner propagates out with no partial result returned.
 */
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Services.Models;

namespace PRIVERIO.Client.WPF.Services;

public class SupportPackageArtifactScanService : ISupportPackageArtifactScanService
{
    private readonly IDumpFileScannerService _dumpFileScannerService;
    private readonly ICacheScannerService _cacheFileScannerService;
    private readonly ILogFileScannerService _logFileScannerService;
    private readonly IUserDatabaseScannerService _userDatabaseScannerService;

    public SupportPackageArtifactScanService(IDumpFileScannerService dumpScanner, ICacheScannerService cacheScanner, ILogFileScannerService logScanner, IUserDatabaseScannerService userDatabaseScannerService)
    {
        _dumpFileScannerService = dumpScanner;
        _cacheFileScannerService = cacheScanner;
        _logFileScannerService = logScanner;

        _userDatabaseScannerService = userDatabaseScannerService;
    }

    /// <summary>
    /// Performs a unified scan of all artifact locations.
    /// </summary>
    /// <returns>An ArtifactCollectionResult containing all found files.</returns>
    public ArtifactCollectionResult Scan()
    {
        // The dump, cache and log scanners each fill two properties and the database scanner one.
        // No result is filtered or merged here.
        var result = new ArtifactCollectionResult
        {
            PriverioDumpFiles        = _dumpFileScannerService.ScanPriverioDumpFiles(),
            ThirdPartyDumpFiles = _dumpFileScannerService.ScanThirdPartyDumpFiles(),
            ContentCacheFiles   = _cacheFileScannerService.ScanContentCache(),
            SharedCacheFiles    = _cacheFileScannerService.ScanSharedCache(),
            RuntimeLogFiles     = _logFileScannerService.ScanRuntimeLogFiles(),
            SharedLogFiles      = _logFileScannerService.ScanSharedLogFiles(),
            DatabaseFiles       = _userDatabaseScannerService.ScanDatabaseFiles()
        };

        return result;
    }
}
