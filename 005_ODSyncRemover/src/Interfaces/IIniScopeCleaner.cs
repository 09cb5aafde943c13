using ODSyncRemover.Models;

namespace ODSyncRemover.Interfaces;

internal interface IIniScopeCleaner
{
    /// <summary>
    /// Reads the local folder of a scope from the OneDrive account INI file; null when the file
    /// cannot be read or names no folder for the scope.
    /// </summary>
    string? TryResolveMountPointFromAccountIni(string iniPath, string scopeIdSeq);

    /// <summary>
    /// Removes the sites' libraryScope / libraryFolder entries from the account INI file, keeping
    /// its encoding and line endings. With <paramref name="doDelete"/> false it only reports them.
    /// </summary>
    bool RemoveLibraryScopes(string iniPath, IReadOnlyList<ExcludedSiteInfo> sites, bool doDelete);
}
