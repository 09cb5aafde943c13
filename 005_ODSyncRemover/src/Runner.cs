using ODSyncRemover.Helpers;
using ODSyncRemover.Interfaces;
using ODSyncRemover.Models;
using WELTERIA.PRIVERIO.Logger;

namespace ODSyncRemover;

/// <summary>
/// One run: finds the synced SharePoint libraries that their site excludes from offline use, stops
/// OneDrive, removes each site's sync and its account INI entries, then starts OneDrive again.
/// </summary>
internal sealed class Runner
{
    private const string SyncEnginesPath = @"Software\SyncEngines\Providers\OneDrive";
    private static readonly TimeSpan StopTimeout = TimeSpan.FromSeconds(60);

    private readonly AppOptions _options;
    private readonly AppPaths _paths;
    private readonly IAuthClient _authClient;
    private readonly ISharePointClient _sharePointClient;
    private readonly IRegistry _registry;
    private readonly IFileSystem _fileSystem;
    private readonly IIniScopeCleaner _iniScopeCleaner;
    private readonly IPolicyFileService _policyFileService;
    private readonly IOneDriveLocator _oneDriveLocator;
    private readonly IOneDriveController _oneDriveController;
    private readonly ISiteProcessor _siteProcessor;
    private readonly ILog _log;

    public Runner(AppOptions options, AppPaths paths, IAuthClient authClient, ISharePointClient sharePointClient,
        IRegistry registry, IFileSystem fileSystem, IIniScopeCleaner iniScopeCleaner, IPolicyFileService policyFileService,
        IOneDriveLocator oneDriveLocator, IOneDriveController oneDriveController, ISiteProcessor siteProcessor, ILog log)
    {
        _options = options;
        _paths = paths;
        _authClient = authClient;
        _sharePointClient = sharePointClient;
        _registry = registry;
        _fileSystem = fileSystem;
        _iniScopeCleaner = iniScopeCleaner;
        _policyFileService = policyFileService;
        _oneDriveLocator = oneDriveLocator;
        _oneDriveController = oneDriveController;
        _siteProcessor = siteProcessor;
        _log = log;
    }

    /// <summary>
    /// Returns the process exit code: 0 when every step succeeded or there was nothing to do.
    /// </summary>
    public async Task<int> RunAsync()
    {
        if (_options.DisableDetection)
        {
            _log.WriteInfo("Detection is disabled; nothing to do.");
            return 0;
        }

        var iniPath = FindAccountIni();
        if (iniPath == null)
        {
            _log.WriteWarning("No OneDrive for Business account INI file found in {0}.", null, nameof(RunAsync), _paths.OneDriveBusinessSettings);
            return 0;
        }

        var sites = await DetectExcludedSitesAsync(iniPath);
        if (sites.Count == 0)
        {
            _log.WriteInfo("No synced site is excluded from offline use.");
            return 0;
        }

        // OneDrive rewrites its settings and database while it runs, so nothing is removed until it
        // has stopped; read-only mode leaves it running.
        var oneDriveExe = _oneDriveLocator.GetOneDriveEnginePath() ?? string.Empty;
        if (_options.DoDelete && !await _oneDriveController.WaitForStoppedAsync(oneDriveExe, StopTimeout))
        {
            _log.WriteError("OneDrive did not stop; nothing was removed.");
            return 1;
        }

        bool ok = true;
        foreach (var site in sites)
        {
            ok &= _siteProcessor.Process(site, _options.DoDelete);
        }

        ok &= _iniScopeCleaner.RemoveLibraryScopes(iniPath, sites, _options.DoDelete);

        if (_options.DoDelete)
        {
            _oneDriveController.ExecuteCommand("/background", oneDriveExe);
        }

        return ok ? 0 : 1;
    }

    /// <summary>
    /// The account INI file is named after the account's cid, which global.ini holds as
    /// <c>cid = ...</c>.
    /// </summary>
    private string? FindAccountIni()
    {
        var globalIni = Path.Combine(_paths.OneDriveBusinessSettings, "global.ini");
        if (!_fileSystem.FileExists(globalIni))
        {
            return null;
        }

        var (text, _) = IniTextDecoder.DecodeIniBytes(_fileSystem.ReadAllBytes(globalIni));
        var cid = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
            .Where(line => line.StartsWith("cid = ", StringComparison.Ordinal))
            .Select(line => line["cid = ".Length..].Trim())
            .FirstOrDefault();
        var iniPath = string.IsNullOrEmpty(cid) ? null : Path.Combine(_paths.OneDriveBusinessSettings, cid + ".ini");
        return iniPath != null && _fileSystem.FileExists(iniPath) ? iniPath : null;
    }

    /// <summary>
    /// Asks SharePoint about each synced library of the account INI file, with the token PRIVERIO
    /// cached for the site's host, and returns the excluded ones with their local paths filled in.
    /// </summary>
    private async Task<List<ExcludedSiteInfo>> DetectExcludedSitesAsync(string iniPath)
    {
        var sites = new List<ExcludedSiteInfo>();
        var identity = _authClient.GetLastKnownIdentity();
        if (identity == null)
        {
            _log.WriteWarning("No signed-in PRIVERIO account found.");
            return sites;
        }

        var authData = await _authClient.TryGetAuthDataAsync(identity.UserId);
        if (authData == null)
        {
            return sites;
        }

        var (iniText, _) = IniTextDecoder.DecodeIniBytes(_fileSystem.ReadAllBytes(iniPath));
        var policyFiles = _policyFileService.GetClientPolicyFiles();
        foreach (var (scopeIdSeq, webUrl) in IniLineParser.ReadLibraryScopes(iniText))
        {
            var token = authData.GetTokenForWebUrl(webUrl);
            if (token == null)
            {
                _log.WriteInfo("No SharePoint token for {0}; skipped.", null, nameof(DetectExcludedSitesAsync), webUrl);
                continue;
            }

            if (!await _sharePointClient.IsExcludedFromOfflineClientAsync(webUrl, token))
            {
                continue;
            }

            using var syncEngineKey = _registry.OpenCurrentUser($@"{SyncEnginesPath}\{scopeIdSeq}", writable: false);
            var site = new ExcludedSiteInfo
            {
                WebUrl = webUrl,
                ScopeIdSeq = scopeIdSeq,
                UrlNamespace = syncEngineKey?.GetValue("UrlNamespace") as string ?? string.Empty,
            };
            site.MountPoint = _iniScopeCleaner.TryResolveMountPointFromAccountIni(iniPath, scopeIdSeq) ?? string.Empty;
            _policyFileService.AttachPolicyFile(site, policyFiles);

            _log.WriteInfo("Site {0} (scope {1}) is excluded from offline use; local folder: {2}", null,
                nameof(DetectExcludedSitesAsync), webUrl, scopeIdSeq, site.MountPoint);
            sites.Add(site);
        }

        return sites;
    }
}
