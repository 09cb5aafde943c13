/*
 * Exposes one IWebProxy that resolves and caches a proxy for each destination scheme and
 * authority, refreshing entries through ProxyResolver. GetProxy fills a missing entry on demand,
 * TryRefreshProxy re-resolves one key, and IsBypassed only reads the cache.
 * ProxyWrapperCredentials receives the same dictionary instance, so credential lookups see every
 * refresh.
 */
using Welteria.ProxyDiscovery.Extensions;
using System.Net;

namespace Welteria.ProxyDiscovery
{
	public class ProxyWrapper : IProxyWrapper
	{
		private static readonly Uri testUrl = new("https://proxy-check.example");
		private readonly Action<string> _logger;
		private readonly ProxyResolver _proxyResolver = new();
		private readonly ProxyWrapperCredentials _proxyWrapperCredentials;
		/// <summary>
		/// A stored null means resolution found no proxy; GetProxy then treats the key as found and
		/// returns null without resolving again.
		/// </summary>
		private readonly IDictionary<string, WebProxy> _proxies = new Dictionary<string, WebProxy>();

		/// <summary>
		/// Initializes a new instance of the <see cref="ProxyWrapper" /> class.
		/// </summary>
		/// <param name="logger">An optional delegate for debugging library (Credentials queries).</param>
		public ProxyWrapper(Action<string>? logger = null)
		{
			// The logger is set before the first refresh, which writes to it.
			this._logger = logger ?? (_ => { });
			this._proxyWrapperCredentials = new ProxyWrapperCredentials(this._proxies, this._logger);
			// Seeds the cache for the default lookup URL.
			_ = TryRefreshProxy();
		}

		/// <inheritdoc/>
		public ICredentials? Credentials
		{
			get => this._proxyWrapperCredentials;
			set => this._proxyWrapperCredentials.SetCredentials(value);
		}

		/// <summary>
		/// Returns whether the stored proxy for the key changed. It is true when a new address is
		/// stored or an existing proxy is cleared, and false when the address is unchanged or there
		/// is still none.
		/// </summary>
		public bool TryRefreshProxy(Uri? url = null)
		{
			url ??= testUrl;
			string key = url.GetProxyKey();
			this._proxies.TryGetValue(key, out WebProxy? currentProxy);
			IWebProxy? resolvedProxy = this._proxyResolver.Discover(url);
			if (resolvedProxy is null)
			{
				this._proxies[key] = null;
				this._logger($"Proxy not found for key '{key}'");
				return currentProxy is not null;
			}

			// Only the address resolved for this URL is kept. The new WebProxy copies bypass rules
			// when the resolved proxy is a WebProxy and falls back to default credentials.
			Uri resolvedProxyUri = resolvedProxy.GetProxy(url);
			if (resolvedProxyUri == currentProxy?.GetProxy(url))
			{
				return false;
			}

			currentProxy = new WebProxy
			{
				Address = resolvedProxyUri,
				BypassList = (resolvedProxy as WebProxy)?.BypassList,
				BypassProxyOnLocal = (resolvedProxy as WebProxy)?.BypassProxyOnLocal ?? false,
				Credentials = resolvedProxy.Credentials ?? CredentialCache.DefaultCredentials
			};
			this._logger($"Proxy '{currentProxy.Address}' initialized with key '{key}'");
			this._proxies[key] = currentProxy;
			return true;
		}

		public void AddCustomProvider(IProxyProvider provider)
		{
			this._proxyResolver.AddCustomProvider(provider);
		}

		/// <inheritdoc />
		public Uri? GetProxy(Uri destination)
		{
			string key = destination.GetProxyKey();
			bool found = this._proxies.TryGetValue(key, out WebProxy? proxy);
			if (!found)
			{
				// A miss triggers one resolution for this destination's key before the cache is
				// read again.
				_ = TryRefreshProxy(destination);
				found = this._proxies.TryGetValue(key, out proxy);
			}

			Uri? returnedUri = found
				? proxy?.Address == null ? null : proxy?.GetProxy(destination)
				: null;
			this._logger($"Using proxy '{returnedUri}' with key '{key}' for '{destination}'");
			return returnedUri;
		}

		/// <inheritdoc />
		public bool IsBypassed(Uri host)
		{
			string key = host.GetProxyKey();
			// Keys not yet cached count as not bypassed, and no refresh happens here.
			return this._proxies.TryGetValue(key, out WebProxy? proxy) && (proxy?.IsBypassed(host) ?? false);
		}
	}

	internal class ProxyWrapperCredentials(IDictionary<string, WebProxy?> proxies, Action<string> logger)
		: ICredentials
	{
		private readonly Action<string> _logger = logger;
		private readonly IDictionary<string, WebProxy?> _proxies = proxies;

		private ICredentials? _explicitCredentials;

		/// <summary>
		/// Explicit credentials set through ProxyWrapper.Credentials take precedence. Otherwise the
		/// credentials of a cached proxy whose address matches the URI's key are used, or else the
		/// default credentials.
		/// </summary>
		public NetworkCredential? GetCredential(Uri uri, string authType)
		{
			this._logger($"Credentials request for {uri}: {authType}. Explicit: {this._explicitCredentials != null}");

			if (this._explicitCredentials != null)
			{
				NetworkCredential? credential = this._explicitCredentials.GetCredential(uri, authType);
				this._logger($"Explicit credential: {DescribeCredential(credential)}");
				return credential;
			}

			ICredentials? matchingCredentials = FindCredentialsForProxy(uri);
			NetworkCredential? fallback = (matchingCredentials ?? CredentialCache.DefaultCredentials)
				.GetCredential(uri, authType);
			this._logger((matchingCredentials is null ? "Default" : "Proxy") +
						 $" credential: {DescribeCredential(fallback)}");
			return fallback;
		}

		internal void SetCredentials(ICredentials? credentials)
		{
			this._explicitCredentials = credentials;
		}

		/// <summary>
		/// Logs the user name and domain but never the password.
		/// </summary>
		private static string DescribeCredential(NetworkCredential? credential)
		{
			return credential is null
				? "<null>"
				: $"UserName='{credential.UserName}', Domain='{credential.Domain}', Password=<redacted>";
		}

		private ICredentials? FindCredentialsForProxy(Uri proxyUri)
		{
			string key = proxyUri.GetProxyKey();
			foreach (WebProxy? proxy in this._proxies.Values)
			{
				// Handle both cases - credentials from (HTTP_PROXY, HTTPS_PROXY, ...)env variables or from (Internet Options, netsh, ...)system proxies
				if (proxy?.Address is not null && proxy.Credentials is not null && proxy.Address.GetProxyKey().Equals(key, StringComparison.OrdinalIgnoreCase))
				{
					return proxy.Credentials;
				}
			}

			return null;
		}
	}
}
