namespace ODSyncRemover.Interfaces;

internal interface ISharePointClient : IDisposable
{
    /// <summary>
    /// Whether the site is excluded from offline clients; false when it cannot be asked.
    /// </summary>
    Task<bool> IsExcludedFromOfflineClientAsync(string webUrl, string bearerToken);
}
