/*
 * Builds a proxy from a JSON settings file named by the TELMEMEX_PROXY environment variable,
 * checked in upper then lower case. CreateProxy turns the variable into a file path and
 * GetInternalJsonProxy reads and checks the file. Any failure, such as a missing file, bad JSON or
 * an unparsable URL, yields null so the resolver moves on.
 */
using System.Net;
using System.Text.Json;

namespace Welteria.ProxyDiscovery;

public class ProxyProviderInternal : IProxyProvider
{
    /// <inheritdoc />
    public IWebProxy? CreateProxy()
    {
        try
        {
            string? envProxy = Environment.GetEnvironmentVariable("TELMEMEX_PROXY") ?? Environment.GetEnvironmentVariable("telmemex_proxy");
            if (string.IsNullOrEmpty(envProxy))
            {
                return null;
            }

            string path = envProxy;

            // An absolute URI must be a file URI: a rooted path such as C:\p.json parses as one
            // and its LocalPath is used, while a plain relative name fails to parse and stays a
            // path.
            if (Uri.TryCreate(envProxy, UriKind.Absolute, out Uri? uri))
            {
                if (uri.IsFile)
                {
                    path = uri.LocalPath;
                }
                else
                {
                    return null;
                }
            }

            // The extension check is case-sensitive, so a .JSON file yields null.
            return Path.GetExtension(path) == ".json"
                ? GetInternalJsonProxy(path)
                : null;
        }
        catch
        {
            return null;
        }
    }

    private static IWebProxy? GetInternalJsonProxy(string settingsFilePath)
    {
        string json = File.ReadAllText(settingsFilePath);
        ProxyInternalSettings settings = JsonSerializer.Deserialize<ProxyInternalSettings>(json);

        Uri proxyUri = new(settings.ProxyUrl, UriKind.Absolute);
        if (proxyUri.Scheme != "http" && proxyUri.Scheme != "https")
        {
            return null;
        }

        return new WebProxy(proxyUri)
        {
            BypassProxyOnLocal = settings.BypassLocal,
            BypassList = settings.BypassList,
            Credentials = settings.Credentials is null ? CredentialCache.DefaultCredentials : new NetworkCredential(settings.Credentials.Value.UserName, settings.Credentials.Value.Password)
        };
    }
}
