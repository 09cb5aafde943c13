/*
 * Hands out cached HTTP client wrappers for the Graph endpoint and for each SharePoint host, each
 * carrying the bearer token from the current authentication state. One lock guards all mutable
 * state. Changing the base URL or application id drops every cached client so the next Get call
 * rebuilds it, while a new authentication state only rewrites headers on clients already cached.
 * SharePoint clients are keyed by host and port and matched against the realms listed in the
 * authentication state. Every wrapper created here gets the same memory cache and the same
 * shutdown token, which BeginShutdown cancels.
 */
using System.Net;
using System.Net.Http.Headers;
using Lanlalor.Providers.Microsoft365.Helpers;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Extensions;
using Microsoft.Extensions.Caching.Memory;

namespace Lanlalor.Providers.Microsoft365.Clients;

// IHttpClientFactory 
//
// The lifetime of an HttpClient depends on how you instantiate it.
// Microsoft recommends using IHttpClientFactory to instantiate shared HttpClient as transient object.
// Each call to the factory returns a new HttpClient instance with a new underlying HttpMessageHandler,
// though the handler may be reused from a pool managed by the factory. HttpMessageHandler instances have
// lifetimes defined by HttpMessageHandlerBuilder.

public class MicrosoftHttpClientsPool
{
  private readonly ILogger _logger;
  private readonly IHttpClientFactory _httpClientFactory;
  /// <summary>
  /// Cancelled by BeginShutdown; its token is passed to every wrapper this pool creates.
  /// </summary>
  private readonly CancellationTokenSource _shutdownTokenSource;
  /// <summary>
  /// One cache instance, handed to every wrapper this pool creates.
  /// </summary>
  private readonly MemoryCache _memoryCache;

  /// <summary>
  /// Guards the cached clients, the auth state, the base URL and the application id across the Get
  /// and Set methods.
  /// </summary>
  private readonly object _lock;
  private HttpClientWrapper? _graphClient;
  /// <summary>
  /// Keyed by SPOUrlHelper.GetSafeHostAndPort, so URLs on the same host and port share one client.
  /// </summary>
  private Dictionary<string, HttpClientWrapper> _sharePointClients;
  private ProviderAuthState? _authState;
  private Uri? _baseUrl;
  /// <summary>
  /// Null until SetApplicationId runs; wrappers take whatever value is current when they are built.
  /// </summary>
  private string _applicationId = default!;

  public ProviderAuthState? ProviderAuthState => _authState;

  public MicrosoftHttpClientsPool(
    ILogger logger,
    IHttpClientFactory httpClientFactory)
  {
    _logger = logger;
    _httpClientFactory = httpClientFactory;

    _lock = new object();
    _memoryCache = new MemoryCache(new MemoryCacheOptions());
    _sharePointClients = [];
    _shutdownTokenSource = new CancellationTokenSource();
  }

  /// <summary>
  /// Clearing the cache makes the next Get build clients for the new URL; wrappers already returned
  /// to callers keep the old one.
  /// </summary>
  public void SetBaseUrl(Uri baseUrl)
  {
    lock (_lock)
    {
      _baseUrl = baseUrl;
      _graphClient = null;
      _sharePointClients.Clear();
    }
  }

  public void SetApplicationId(string applicationId)
  {
    lock (_lock)
    {
      _applicationId = applicationId;
      _graphClient = null;
      _sharePointClients.Clear();
    }
  }

  /// <summary>
  /// Not taken under the lock; cancellation reaches the wrappers through the shared token.
  /// </summary>
  public void BeginShutdown()
  {
    _shutdownTokenSource.Cancel();
  }

  /// <summary>
  /// SetBaseUrl must have run before the first Graph client is built, since _baseUrl is used with a
  /// null-forgiving operator.
  /// </summary>
  public HttpClientWrapper GetGraphClient(
    CloudDriveContext cloudDriveContext)
  {
    lock (_lock)
    {
      if (_graphClient != null)
      {
        return _graphClient;
      }

      // A missing state gives AuthenticationFailed, while an empty Graph token gives
      // AuthenticationNeeded.
      if (_authState == null)
      {
        _logger?.Error(cloudDriveContext, "No Graph client found", nameof(GetGraphClient));
        throw new ProviderException(
          ProviderError.AuthenticationFailed);
      }
      
      if (string.IsNullOrEmpty(_authState.GraphToken))
      {
        throw new ProviderException(
          ProviderError.AuthenticationNeeded);
      }
      
      _graphClient = CreateNewHttpClient(
        cloudDriveContext,
        _baseUrl!);

      UpdateHeaders(
        _graphClient,
        _authState.GraphToken);

      return _graphClient;
    }
  }

  public HttpClientWrapper GetSharePointClient(
    CloudDriveContext cloudDriveContext,
    Uri url)
  {
    lock (_lock)
    {
      var requestUrlAsSpoUrl = new SPOUrlHelper(url);
      var requestHostAndPort = requestUrlAsSpoUrl.GetSafeHostAndPort();

      var client = _sharePointClients.GetValueOrDefault(requestHostAndPort);
      if (client != null)
      {
        return client;
      }

      if (_authState == null
          || _authState.SPOAuthentications == null)
      {
        _logger?.Error(cloudDriveContext, "No SPO client found for '{0}'", nameof(GetSharePointClient), url.AbsoluteUri);
        throw new ProviderException(
          ProviderError.AuthenticationFailed);
      }

      // The first realm with the same host and port wins, and the client's base address is that
      // realm's base URL, not the requested url.
      var spoAuthenticationStates = ParseSpoAuthenticationState();
      foreach (var (spoHostAndPort, spoAbsoluteUri, spoBearerToken) in spoAuthenticationStates)
      {
        if (spoHostAndPort != requestHostAndPort)
        {
          continue;
        }

        // A matching realm without a token gives AuthenticationNeeded; no matching realm at all
        // ends in AuthenticationFailed below.
        if (string.IsNullOrEmpty(spoBearerToken))
        {
          throw new ProviderException(
            ProviderError.AuthenticationNeeded);
        }

        client = CreateNewHttpClient(
          cloudDriveContext,
          spoAbsoluteUri);

        UpdateHeaders(
          client,
          spoBearerToken);

        // The lookup above ran under the same lock and found no entry for this key, so Add meets
        // no duplicate.
        _sharePointClients.Add(spoHostAndPort, client);
        return client;
      }

      throw new ProviderException(
        ProviderError.AuthenticationFailed);
    }
  }

  /// <summary>
  /// Rejects null before locking, then refreshes headers on cached clients only; it creates no new
  /// ones.
  /// </summary>
  public void SetAuthenticationState(
    ProviderAuthState authState)
  {
    if (authState == null)
    {
      throw new ProviderException(
        ProviderError.AuthenticationNeeded);
    }

    lock (_lock)
    {
      _authState = authState;

      if (_graphClient != null)
      {
        UpdateHeaders(
          _graphClient,
          _authState.GraphToken);
      }

      var spoAuthenticationStates = ParseSpoAuthenticationState();
      // Only realms with a cached client are updated; a cached client whose host is no longer
      // listed keeps its previous headers.
      foreach (var (spoHostAndPort, _, spoBearerToken) in spoAuthenticationStates)
      {
        if (_sharePointClients.ContainsKey(spoHostAndPort))
        {
          var spoHandler = _sharePointClients[spoHostAndPort];
          UpdateHeaders(
            spoHandler,
            spoBearerToken);
        }
      }
    }
  }

  private List<(string SpoHostAndPort, Uri SpoAbsoluteUri, string SpoBearerToken)> ParseSpoAuthenticationState()
  {
    var results = new List<(string SpoHostAndPort, Uri SpoAbsoluteUri, string SpoBearerToken)>();

    if (_authState?.SPOAuthentications == null)
    {
      return results;
    }

    // The SPOAuthenticationState-list is not guaranteed to give Urls given by the user.
    // An example is 'sharepoint.aadrm.com', which is turned into 'microsoft-my.sharepoint.com'.
    // And as this website is given a valid SPOAuthenticationState, it will also be added to our own state!
    // To the resulting SPOAuthenticationState, we can only match on host and port.

    foreach (var spoAuthentication in _authState!.SPOAuthentications!)
    {
      var spoScheme = !string.IsNullOrEmpty(spoAuthentication.SPOBaseAuthScheme) ? spoAuthentication.SPOBaseAuthScheme : "https";
      var spoAbsoluteUrl = new SPOUrlHelper($"{spoScheme}://{spoAuthentication.SPOBaseAuthRealm}");
      var spoHostAndPort = new SPOUrlHelper($"{spoScheme}://{spoAuthentication.SPOBaseAuthRealm}").GetSafeHostAndPort();
      results.Add((spoHostAndPort, new Uri(spoAbsoluteUrl.GetBaseUrl()), spoAuthentication.SPOToken!));
    }
    
    return results;
  }

  /// <summary>
  /// Asks the factory for a client named after the DNS host, so any per-host factory setup applies.
  /// </summary>
  private HttpClientWrapper CreateNewHttpClient(
    CloudDriveContext cloudDriveContext,
    Uri baseAddress)
  {
    _logger?.Debug(cloudDriveContext, "New HTTP client for '{0}' is added", nameof(CreateNewHttpClient), baseAddress?.AbsoluteUri);

    var httpClientName = baseAddress?.DnsSafeHost;
    var httpClient = _httpClientFactory
                       .CreateClient(httpClientName!);

    return new HttpClientWrapper(
      httpClient!,
      _memoryCache,
      _shutdownTokenSource.Token,
      "application/json")
    {
      BaseAddress = baseAddress!,
      DefaultTelemetryContext =
      {
        ApplicationId = _applicationId,
        RemoteBackendService = baseAddress!.ToString()
      }
    };
  }

  /// <summary>
  /// User-Agent is set only when absent, so a later state cannot replace it. Authorization is
  /// cleared when the state is not authenticated. The tenancy id is copied on every call.
  /// </summary>
  private void UpdateHeaders(
    HttpClientWrapper httpClient,
    string bearerToken)
  {
    httpClient.DefaultRequestHeaders.SetHeaderIfNotExist(
      "User-Agent", _authState!.UserAgentHeader);

    httpClient.DefaultRequestHeaders.Authorization =
      _authState.IsAuthenticated()
        ? new AuthenticationHeaderValue("Bearer", bearerToken)
        : null;

    httpClient.DefaultTelemetryContext.ProviderTenancyId = _authState.GraphTenancyId;
  }
}
