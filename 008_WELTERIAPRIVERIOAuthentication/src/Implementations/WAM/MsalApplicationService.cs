using WELTERIA.PRIVERIO.Authentication.Interfaces;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Helpers;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Broker;
using Microsoft.Identity.Client.Desktop;
using Microsoft.Identity.Client.Extensions.Msal;
using System;
using System.Net.Http;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace WELTERIA.PRIVERIO.Authentication.Implementations.WAM
{
    /// <summary>
    /// MSAL application service implementation with proxy-aware HTTP handling and WAM support.
    /// </summary>
    public class MsalApplicationService : IDisposable, IMsalApplicationService
    {
        private AzureEnvironment _azureEnvironment;
        private readonly string _clientId;
        private readonly IAuthConstants _authConstants;
        private readonly ILog _log;
        private readonly IProxyWrapper _proxyWrapper;
        private readonly string _wamBrowserTitle;
        private readonly ApplicationRunStateDetector _applicationRunStateDetector;

        private ClientApp? _clientApp;
        private JObject _userTokenCache;
        private bool _disposed;
        private bool _initialized;
        private bool _wamEnabled;

        /// <summary>
        /// Initializes a new instance of the MsalApplicationService.
        /// </summary>
        /// <param name="clientId">The client ID for authentication.</param>
        /// <param name="authConstants">Authentication constants.</param>
        /// <param name="log">Logger instance.</param>
        /// <param name="proxyWrapper">Proxy wrapper for network operations.</param>
        /// <param name="wamBrowserTitle">Title of the browser</param>
        public MsalApplicationService(Guid clientId, IAuthConstants authConstants, ILog log, IProxyWrapper proxyWrapper, string wamBrowserTitle)
        {
            _clientId = clientId.ToString();
            _authConstants = authConstants;
            _log = log;
            _proxyWrapper = proxyWrapper;
            _wamBrowserTitle = wamBrowserTitle;
            _applicationRunStateDetector = new ApplicationRunStateDetector(log);
        }

        /// <summary>
        /// Controls whether WAM is enabled.
        /// </summary>
        public bool UseWam
        {
            set => _wamEnabled = value;
        }

        /// <summary>
        /// Initializes the MSAL service with the specified cloud environment.
        /// </summary>
        /// <param name="azureEnvironment">The Azure environment to use.</param>
        /// <param name="enableWam">Whether WAM support is enabled.</param>
        public async Task Initialize(AzureEnvironment azureEnvironment, bool enableWam = true)
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(MsalApplicationService));

            _azureEnvironment = azureEnvironment;
            // Must run before GetMsalAppAsync or RecreateClientAsync, both of which throw
            // otherwise.
            _initialized = true;
            UseWam = enableWam;
        }

        /// <summary>
        /// Gets or creates an MSAL public client application with appropriate proxy configuration.
        /// </summary>
        /// <returns>Configured IPublicClientApplication or null if service is disposed.</returns>
        public async Task<ClientApp?> GetMsalAppAsync()
        {
            if (!_initialized)
                throw new InvalidOperationException("MsalApplicationService must be initialized before getting MSAL app");

            if (_disposed)
                return null;

            // The cached client is reused only while its WAM state matches the requested one;
            // toggling UseWam forces a rebuild on the next call.
            if (_clientApp != null && _clientApp.WamEnabled == _wamEnabled)
            {
                // Client exists and WAM status hasn't changed, return existing
                return _clientApp;
            }

			return await CreateNewMsalAppAsync();
        }

        public JObject GetUserTokenCache()
        {
            return _userTokenCache;
        }

        /// <summary>
        /// Creates a new MSAL public client application with appropriate proxy configuration and enhanced cache settings.
        /// </summary>
        /// <returns>Configured IPublicClientApplication.</returns>
        public async Task<ClientApp?> CreateNewMsalAppAsync()
        {
			bool wamEnabled = false;

			_log.WriteTrace("Creating MSAL client");

			// The persisted cache file lives under AuthCachePath; the client id is passed as the
			// cache's client id.
			var cacheHelper = await MsalCacheHelper.CreateAsync(new StorageCreationPropertiesBuilder("priverio-cache.txt", _authConstants.AuthCachePath, _clientId).Build());

			var builder = PublicClientApplicationBuilder
				.CreateWithApplicationOptions(new PublicClientApplicationOptions
				{
					ClientId = _clientId,
					ClientName = _wamBrowserTitle
				})
				.WithAuthority(_azureEnvironment.AzureCloudInstance, "organizations", true)
				.WithRedirectUri("http://localhost")
				.WithWindowsEmbeddedBrowserSupport()
				.WithHttpClientFactory(new ProxyAwareHttpClientFactory(_log, _proxyWrapper))
				.WithLogging((lvl, msg, pii) =>
				{
					// MSAL invokes this for both normal and PII-scrubbed messages.
					// PII messages may contain sensitive information, so we only log non-PII messages
					if (!pii)
					{
						// Level and message are passed as format arguments after the null and
						// method name; the ILog overload decides how they fill the template.
						_log.WriteTrace("MSAL {0}: {1}", null, nameof(CreateNewMsalAppAsync), lvl, msg);
					}
				}, Microsoft.Identity.Client.LogLevel.Verbose, false);


			var runState = _applicationRunStateDetector.GetRunState();

			// The broker is used only for a non-elevated, interactive process running as the
			// signed-in user, and only when WAM is requested.
			if (!runState.IsElevated && runState.IsRunningAsSameUser && runState.IsRunningInteractively && _wamEnabled)
			{
				_log.WriteTrace("Running as user, interactively and is not elevated, enabling WAM");

				var brokerOptions = new BrokerOptions(BrokerOptions.OperatingSystems.Windows)
				{
					Title = _wamBrowserTitle
				};

				// Records whether the broker was actually attached, which can be false while
				// _wamEnabled is true; GetMsalAppAsync compares against this.
				wamEnabled = true;
				builder.WithBroker(brokerOptions);
			}
			else
			{
				_log.WriteDebug($"WAM cannot be enabled, WamEnabled:{_wamEnabled} IsElevated: {runState.IsElevated}, IsRunningAsSameUser: {runState.IsRunningAsSameUser}, IsRunningInteractively: {runState.IsRunningInteractively}");
			}

			IPublicClientApplication? instance = builder.Build();

			// This hooks up the cache into the application
			cacheHelper.RegisterCache(instance.UserTokenCache);

			// Attach MSAL cache notifications
			instance.UserTokenCache.SetBeforeAccessAsync(async args =>
			{
				// The in-memory JSON copy is refreshed on every read, so GetUserTokenCache
				// reflects the last cache access.
				await TokenCacheBeforeAccessNotification(args);
				await Task.CompletedTask;
			});

			instance.UserTokenCache.SetAfterAccessAsync(async args =>
			{
				if (args.HasStateChanged)
				{
					_log.WriteTrace("We have updated the users cache information");
				}

				// Only a changed cache is serialised again after access; unchanged reads keep the
				// copy taken before access.
				await TokenCacheAfterAccessNotification(args);
			});


			_clientApp = new ClientApp(instance, wamEnabled);

			return _clientApp;
        }

        /// <summary>
        /// Recreates the MSAL client application.
        /// </summary>
        /// <returns>Task representing the async operation.</returns>
        /// <exception cref="InvalidOperationException">Thrown if service is not initialized.</exception>
        public async Task RecreateClientAsync()
        {
            _log.WriteTrace("Recreating MSAL client");

            if (!_initialized)
                throw new InvalidOperationException("MsalApplicationService must be initialized before recreating client");

			// Always builds a fresh client, even when the current one matches the WAM setting, and
			// replaces the cached reference.
			_clientApp = await CreateNewMsalAppAsync();
        }

        private Task TokenCacheBeforeAccessNotification(TokenCacheNotificationArgs args)
        {
			var tokenCache = args.TokenCache.SerializeMsalV3();
			// SerializeMsalV3 yields UTF-8 JSON bytes, parsed into a JObject that replaces the
			// previous copy.
			_userTokenCache = JObject.Parse(Encoding.UTF8.GetString(tokenCache));

			return Task.CompletedTask;
		}

        private Task TokenCacheAfterAccessNotification(TokenCacheNotificationArgs args)
        {
			// if the access operation resulted in a cache update
			if (args.HasStateChanged)
			{
				// reflect changes in the in-memory copy
				var tokenCache = args.TokenCache.SerializeMsalV3();
				_userTokenCache = JObject.Parse(Encoding.UTF8.GetString(tokenCache));
			}

			return Task.CompletedTask;
		}

        /// <summary>
        /// Disposes the service and associated MSAL client.
        /// </summary>
        public void Dispose()
        {
			if (!_disposed)
			{
				// MSAL itself is not disposed; the reference is cleared and the service is marked as disposed to prevent further use.
				_clientApp = null;

				_disposed = true;
			}
        }
    }
}
