using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Caching;
using Microsoft.Extensions.Logging;

namespace BriteNex.Client.Services;

/// <summary>
/// Service for fetching and parsing JSON Web Key Sets (JWKS).
/// Handles offline cache fallback and in-memory storage.
/// </summary>
internal interface IJwksService
{
    /// <summary>
    /// Initializes the JWKS by attempting to load from offline cache first,
    /// then fetching from API if no cache exists.
    /// Should be called once at application startup.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for async operations</param>
    /// <returns>Result containing the loaded RSA key if successful</returns>
    Task<JwksInitializationResult> InitializeAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Resets the cached JWKS data, forcing a fresh load on next initialization.
    /// </summary>
    void Reset();
}
