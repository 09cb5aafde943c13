using System.Net;

namespace Welteria.ProxyDiscovery;

/// <summary>
/// Provides system proxy configuration for the application.
/// </summary>
public interface IProxyWrapper : IWebProxy
{
	/// <summary>
	/// Try to refresh the proxy settings.
	/// </summary>
	/// <param name="url">The url to use for the proxy configuration lookup.</param>
	/// <returns>Bool indicating if proxy was refreshed corretly.</returns>
	bool TryRefreshProxy(Uri? url = null);

	/// <summary>
	/// Replaces any earlier custom provider, and it then takes the place of all built-in providers.
	/// </summary>
	void AddCustomProvider(IProxyProvider provider);
}
