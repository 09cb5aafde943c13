/*
 * Chooses one proxy for a URI. It uses a single custom provider when one is set, which replaces
 * the defaults; otherwise it uses the first default provider whose proxy actually applies to that
 * URI.
 */
using System.Net;

namespace Welteria.ProxyDiscovery;

internal class ProxyResolver
{
    private static readonly List<IProxyProvider> defaultProviders =
    [
        new ProxyProviderInternal(),
        new ProxyProviderWinInet(),
        new ProxyProviderEnvProxy(),
        new ProxyProviderWinHttp()
    ];

    private IProxyProvider? _customProxyProvider;

    public IWebProxy? Discover(Uri uri)
    {
        if (this._customProxyProvider != null)
        {
            return this._customProxyProvider.CreateProxy();
        }

        // Select is lazy, so providers after the first match are never called. The order is
        // internal file, WinInet, environment, then WinHTTP.
        foreach (IWebProxy? proxy in defaultProviders.Select(x => x.CreateProxy()).Where(t => UsesAnyProxy(t, uri)))
        {
            return proxy;
        }

        return null;
    }

    public void AddCustomProvider(IProxyProvider provider)
    {
        this._customProxyProvider = provider;
    }

    private static bool UsesAnyProxy(IWebProxy? proxy, Uri uri)
    {
        // A proxy that bypasses the URI, or returns null from GetProxy, is skipped so the next
        // provider is tried.
        return proxy != null && !proxy.IsBypassed(uri) && proxy.GetProxy(uri) != null;
    }
}
