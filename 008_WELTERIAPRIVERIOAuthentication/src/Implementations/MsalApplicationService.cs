using System;
using System.Text;
using System.Threading.Tasks;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensions.Msal;
using Newtonsoft.Json.Linq;

namespace WELTERIA.PRIVERIO.Authentication.Implementations;

/// <summary>
/// Handles MSAL application creation and lifecycle management
/// Responsible for initializing MSAL clients with proper configuration
/// </summary>
public class MsalApplicationService : IDisposable
{
    private readonly string _clientId;
    private readonly string _authCachePath;
    private readonly ILog _log;
    private readonly IProxyWrapper _proxyWrapper;

    private AzureEnvironment _azureEnvironment;
    private IPublicClientApplication _clientApp;
    private JObject _userTokenCache;
    private bool _disposed;
    private bool _initialized = false;

    /// <summary>
    /// Creates a new MSAL application service instance (configuration only - no initialization)
    /// </summary>
    /// <param name="clientId">Azure AD client ID</param>
    /// <param name="authCachePath">Path for authentication cache storage</param>
    /// <param name="log">Logger instance</param>
    /// <param name="proxyWrapper">Proxy wrapper for network configuration</param>
    public MsalApplicationService(string clientId, string authCachePath, ILog log, IProxyWrapper proxyWrapper)
    {
        _clientId = clientId;
        _authCachePath = authCachePath;
        _log = log;
        _proxyWrapper = proxyWrapper;
    }

    /// <summary>
    /// Initializes the service with Azure environment information
    /// This must be called before using the service
    /// </summary>
    /// <param name="azureEnvironment">Azure environment information</param>
    public void Initialize(AzureEnvironment azureEnvironment)
    {
        if (_disposed)
        {
            throw new ObjectDisposedException(nameof(MsalApplicationService));
        }

        _azureEnvironment = azureEnvironment;
        _initialized = true;
    }

    /// <summary>
    /// Gets or creates the MSAL public client application
    /// </summary>
    /// <returns>Configured MSAL public client application</returns>
    public async Task<IPublicClientApplication> GetMsalAppAsync()
    {
        // The initialization check comes first, so an uninitialized instance throws even after it
        // has been disposed.
        if (!_initialized)
        {
            throw new InvalidOperationException($"{nameof(MsalApplicationService)} must be initialized before getting MSAL app");
        }

        if (_disposed)
        {
            // After disposal the method returns null rather than throwing, so callers must handle
            // a null app.
            return null;
        }

        // One client is created and then reused. Only RecreateClientAsync replaces it.
        if (_clientApp != null)
        {
            return _clientApp;
        }

        return await CreateNewMsalAppAsync();
    }

    /// <summary>
    /// Gets the current user token cache
    /// </summary>
    /// <returns>JSON object containing the current token cache</returns>
    public JObject GetUserTokenCache()
    {
        return _userTokenCache;
    }

    private async Task<IPublicClientApplication> CreateNewMsalAppAsync()
    {
        _log.WriteTrace("Creating MSAL client");

        // The persisted token cache file sits under _authCachePath, and the client ID is passed as
        // the third builder argument.
        var cacheStorageProps = new StorageCreationPropertiesBuilder("priverio-cache.txt", _authCachePath, _clientId).Build();
        var msalCache = await MsalCacheHelper.CreateAsync(cacheStorageProps);

        // The "organizations" tenant accepts work or school accounts from any tenant in the chosen
        // cloud, with authority validation turned on.
        var msalClient = PublicClientApplicationBuilder.Create(_clientId)
            .WithAuthority(_azureEnvironment.AzureCloudInstance, "organizations", true)
            .WithRedirectUri("https://signin.example/connect")
            .WithHttpClientFactory(new ProxyAwareHttpClientFactory(_log, _proxyWrapper))
            .WithLogging(
                new LogCallback((lvl, msg, pii) =>
                {
                    // Messages that MSAL marks as containing personal data are dropped, in
                    // addition to enablePiiLogging being false.
                    if (!pii)
                    {
                        _log.WriteTrace("MSAL {0}: {1}", null, nameof(CreateNewMsalAppAsync), lvl, msg);
                    }
                }),
                Microsoft.Identity.Client.LogLevel.Verbose,
                enablePiiLogging: false)
            .Build();

        msalCache.RegisterCache(msalClient.UserTokenCache);

        // Before every cache access, the current contents are copied into _userTokenCache, so
        // GetUserTokenCache reflects what MSAL is about to read.
        msalClient.UserTokenCache.SetBeforeAccessAsync(async (args) =>
        {
            await TokenCacheBeforeAccessNotification(args);
            await Task.CompletedTask;
        });

        // After an access the snapshot is refreshed only if MSAL reports that the cache changed.
        msalClient.UserTokenCache.SetAfterAccessAsync(async (args) =>
        {
            if (args.HasStateChanged)
            {
                _log.WriteTrace($"We have updated the users cache information");
            }

            await TokenCacheAfterAccessNotification(args);
        });

        _clientApp = msalClient;
        return msalClient;
    }

    /// <summary>
    /// Recreates the MSAL client (useful after errors or configuration changes)
    /// </summary>
    public async Task RecreateClientAsync()
    {
        _log.WriteTrace("Recreating MSAL client");

        if (!_initialized)
        {
            throw new InvalidOperationException($"{nameof(MsalApplicationService)} must be initialized before recreating client");
        }

        // The new client replaces the old reference. The disposed flag is not checked here.
        _clientApp = await CreateNewMsalAppAsync();
    }

    #region Token Cache Notifications

    private Task TokenCacheBeforeAccessNotification(TokenCacheNotificationArgs args)
    {
        var serializedCache = args.TokenCache.SerializeMsalV3();
        // The cache is deserialized as JSON. GetUserTokenCache returns null until the first cache
        // access has happened.
        _userTokenCache = JObject.Parse(Encoding.UTF8.GetString(serializedCache));
        return Task.CompletedTask;
    }

    private Task TokenCacheAfterAccessNotification(TokenCacheNotificationArgs args)
    {
        // We don't want to update the cache if it hasn't been written to
        if (args.HasStateChanged)
        {
            var serializedCache = args.TokenCache.SerializeMsalV3();
            _userTokenCache = JObject.Parse(Encoding.UTF8.GetString(serializedCache));
        }

        return Task.CompletedTask;
    }

    #endregion

    public void Dispose()
    {
        if (!_disposed)
        {
            // Disposal only drops the client reference. Afterwards GetMsalAppAsync returns null.
            _clientApp = null;
            _disposed = true;
        }
    }
}
