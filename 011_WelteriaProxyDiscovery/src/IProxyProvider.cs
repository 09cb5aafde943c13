using System.Net;

namespace Welteria.ProxyDiscovery;

/// <summary>
/// Implementations return null when they have no configuration.
/// </summary>
public interface IProxyProvider
{
    /// <summary>
	/// Create new IWebProxy instance.
	/// </summary>
	/// <returns>IWebProxy or null.</returns>
	IWebProxy? CreateProxy();
}
