/*
 * Keeps HTTP responses as JSON files in the configured cache directory, one file per request
 * method and path, so they can be read back later. When CachePath is empty, IsEnabled is false and
 * every public operation does nothing, with loads returning null. Saving serializes the
 * CachedResponse and writes the file, then on Windows limits the file's permissions to the current
 * user. Each file name comes from GenerateCacheFileName, and GetCacheFilePath checks that the
 * resolved path stays under the cache root before any read, write or delete.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Caching;
using BriteNex.Client.Options;
using BriteNex.OpenApi.Common.Serialization;
using Microsoft.Extensions.Options;

namespace BriteNex.Client.Services;
using System = global::System;

/// <summary>
/// Service for caching and retrieving HTTP responses for offline scenarios.
/// </summary>
internal class OfflineCacheService : IOfflineCacheService
{
    private readonly OfflineCacheOptions _options;

    private readonly IBifrostClientLogger _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="OfflineCacheService"/> class.
    /// </summary>
    /// <param name="options">The client options.</param>
    /// <param name="logger">The logger.</param>
    public OfflineCacheService(IOptions<BifrostClientOptions> options, IBifrostClientLogger logger)
    {
        _options = options.Value.OfflineCache;
        _logger = logger;

        // The directory is created here when caching is enabled, so the first save has somewhere
        // to write.
        EnsureCacheDirectoryExists();
    }

    /// <inheritdoc />
    public bool IsEnabled => !string.IsNullOrEmpty(_options.CachePath);

    /// <inheritdoc />
    public async Task SaveResponseAsync(
        HttpMethod method,
        Uri requestUri,
        CachedResponse response,
        CancellationToken cancellationToken = default)
    {
        if (!IsEnabled)
            return;

        // This check runs again on every save, in case the directory was removed after the
        // constructor ran.
        EnsureCacheDirectoryExists();

        var cacheFilePath = GetCacheFilePath(GenerateCacheFileName(method, requestUri));

        _logger.LogTrace($"Saving response to cache for {requestUri}");

        var json = BifrostJsonSerializer.Serialize(response);

        // A later save for the same method and path overwrites the earlier file.
        await File.WriteAllTextAsync(cacheFilePath, json, cancellationToken);

        // Permissions can only be applied once the file exists, so this call must follow the
        // write.
        SetUserOnlyFilePermissionsAsync(cacheFilePath);
    }

    /// <inheritdoc />
    public Task<CachedResponse?> LoadResponseAsync(
        HttpMethod method,
        Uri requestUri,
        CancellationToken cancellationToken = default) =>
        LoadAsync<CachedResponse>(GenerateCacheFileName(method, requestUri), cancellationToken);

    /// <inheritdoc />
    public Task<CachedResponse?> LoadJsonWebKeySetAsync(CancellationToken cancellationToken = default) =>
        LoadResponseAsync(HttpMethod.Get, new Uri("/jwks", UriKind.RelativeOrAbsolute), cancellationToken);

    /// <inheritdoc />
    public void DeleteResponse(HttpMethod method, Uri requestUri)
    {
        if (!IsEnabled)
            return;

        var cacheFileName = GenerateCacheFileName(method, requestUri);
        var filePath = GetCacheFilePath(cacheFileName);

        if (File.Exists(filePath))
        {
            _logger.LogTrace($"Deleting cached file for {requestUri}");
            File.Delete(filePath);
        }
    }

    /// <inheritdoc />
    public void ClearCache()
    {
        if (!IsEnabled ||
            !Directory.Exists(_options.CachePath))
        {
            return;
        }

        _logger.LogWarning("Clearing cache");

        // Only files with the .cache suffix made by GenerateCacheFileName are removed; other files
        // and the directory itself are left in place.
        foreach (var filePath in Directory.GetFiles(_options.CachePath!, "*.cache"))
        {
            File.Delete(filePath);
        }
    }

    private static string GenerateCacheFileName(HttpMethod method, Uri requestUri)
    {
        var requestPath = requestUri.IsAbsoluteUri
            ? requestUri.PathAndQuery
            : requestUri.OriginalString;

        var rawKey = $"{method.Method}:{requestPath}";
        var hashBytes = System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(rawKey));
        // A SHA-256 hash is 32 bytes, which is 44 base64 characters ending in one '='. Dropping
        // the '=' and replacing '/' and '+' leaves a 43-character name that is valid as a file
        // name.
        var base64Safe = Convert.ToBase64String(hashBytes)
            .Replace('/', '_')
            .Replace('+', '-')
            .Replace("=", string.Empty);

        return $"{base64Safe}.cache";
    }

    private void SetUserOnlyFilePermissionsAsync(string filePath)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            return;

        _logger.LogTrace("Setting cached file permissions");

        var fileInfo = new FileInfo(filePath);
        var fileSecurity = fileInfo.GetAccessControl();

        // Inherited rules are removed and inheritance is turned off, so the single rule added
        // below is the only one that grants access.
        fileSecurity.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

        var fileSystemAccessRule = new FileSystemAccessRule(
            Environment.UserName,
            FileSystemRights.FullControl,
            AccessControlType.Allow);
        fileSecurity.AddAccessRule(fileSystemAccessRule);

        fileInfo.SetAccessControl(fileSecurity);
    }

    private async Task<T?> LoadAsync<T>(string cacheFileName, CancellationToken cancellationToken = default)
        where T : class
    {
        if (!IsEnabled)
            return null;

        var cacheFilePath = GetCacheFilePath(cacheFileName);

        if (!File.Exists(cacheFilePath))
        {
            _logger.LogTrace("Cached file not found");
            return null;
        }

        var json = await File.ReadAllTextAsync(cacheFilePath, cancellationToken);

        return BifrostJsonSerializer.Deserialize<T>(json);
    }

    private void EnsureCacheDirectoryExists()
    {
        if (IsEnabled && !Directory.Exists(_options.CachePath))
            Directory.CreateDirectory(_options.CachePath!);
    }

    private string GetCacheFilePath(string cacheFileName)
    {
        if (string.IsNullOrEmpty(_options.CachePath))
            throw new InvalidOperationException("Cache path is not configured.");

        var combined = Path.Combine(_options.CachePath, cacheFileName);
        var fullPath = Path.GetFullPath(combined);
        var cacheRoot = Path.GetFullPath(_options.CachePath);

        // The full path must begin with the full cache root, compared without regard to case.
        // Otherwise the name would point outside the cache directory.
        if (fullPath.StartsWith(cacheRoot, StringComparison.OrdinalIgnoreCase))
            return fullPath;

        // Note(s):
        // This should not occur because the cacheFileName is generated from the request URI and not from the user input.
        // It will most likely be a bug in the code if this exception is thrown and needs to be investigated and fixed.
        throw new InvalidOperationException("Invalid cache file path detected.");
    }
}
