using System.Net;

namespace Welteria.ProxyDiscovery;

/// <summary>
/// Reads proxy settings from the HTTPS_PROXY, HTTP_PROXY and NO_PROXY environment variables,
/// checking upper-case names first.
/// </summary>
public class ProxyProviderEnvProxy : IProxyProvider
{
    /// <summary>
    /// Creates new instance.
    /// </summary>
    public ProxyProviderEnvProxy()
    {
    }

    /// <inheritdoc/>
    public IWebProxy? CreateProxy()
    {
        string? https = Environment.GetEnvironmentVariable("HTTPS_PROXY") ??
                        Environment.GetEnvironmentVariable("https_proxy");
        string? http = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
        // The HTTPS proxy wins whenever it is set; HTTP_PROXY is used only when the HTTPS one is
        // empty or whitespace.
        string? chosen = string.IsNullOrWhiteSpace(https) ? http : https;
        if (string.IsNullOrWhiteSpace(chosen))
        {
            return null;
        }

        // NO_PROXY entries become the WebProxy bypass list, for example ".corp.local" becomes
        // "*.corp.local" and "*" becomes ".*", which matches every host.
        string[] bypass = BuildBypassFromNoProxy();
        // Local addresses are always bypassed for environment proxies.
        IWebProxy webProxy = CreateWebProxyFromUri(chosen, bypass, true);
        // Credentials embedded in the URL take priority over default credentials.
        webProxy.Credentials ??= CredentialCache.DefaultCredentials;

        return webProxy;
    }

    /// <summary>
    /// Returns an empty array when NO_PROXY is unset, so BypassList is never null.
    /// </summary>
    private string[] BuildBypassFromNoProxy()
    {
        string? noProxy = Environment.GetEnvironmentVariable("NO_PROXY") ??
                          Environment.GetEnvironmentVariable("no_proxy");
        if (string.IsNullOrWhiteSpace(noProxy))
        {
            return Array.Empty<string>();
        }

        // Split by comma or semicolon; trim entries
        string[] items = noProxy.Split(
            [','
				, ';'],
            StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // Normalize for .NET WebProxy.BypassList (wildcards: *, ?). Accept list already compatible.
        return items.Select(t => t == "*"
				? ".*"
				: t.StartsWith(".")
					? "*" + t
					: t).ToArray();
    }

    private IWebProxy CreateWebProxyFromUri(string uri, string[] bypass, bool bypassOnLocal)
    {
        // A value without a scheme, such as "host:8080", is read as http; the caller does not
        // catch parse errors.
        Uri proxyUri = new(uri.Contains("://") ? uri : "http://" + uri, UriKind.Absolute);

        WebProxy webProxy = new(proxyUri)
        {
            BypassProxyOnLocal = bypassOnLocal,
            BypassList = bypass
        };

        // Respect credentials in user-info if present
        if (string.IsNullOrEmpty(proxyUri.UserInfo))
        {
            return webProxy;
        }

        // Splits only at the first colon, so a password may contain ':'; "user" alone gives an
        // empty password.
        string[] userInfoParts = proxyUri.UserInfo.Split(':', 2);
        string user = Uri.UnescapeDataString(userInfoParts[0]);
        string pwd = userInfoParts.Length > 1 ? Uri.UnescapeDataString(userInfoParts[1]) : string.Empty;
        webProxy.Credentials = new NetworkCredential(user, pwd);

        return webProxy;
    }
}
