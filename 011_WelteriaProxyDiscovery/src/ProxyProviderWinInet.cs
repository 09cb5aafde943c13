using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Loader;

namespace Welteria.ProxyDiscovery;

/// <summary>
/// Retrieves Windows Internet Explorer proxy settings.
/// </summary>
public class ProxyProviderWinInet : IProxyProvider
{
    // internal System.Net.Http.SystemProxyInfo
    private const string SystemProxyClass = $"SystemProxyInfo";
    /// <summary>
    /// Cached across all instances after the first lookup; the lookup is not synchronised.
    /// </summary>
    private static MethodInfo? constructSystemProxyMethod;

    /// <inheritdoc />
    public IWebProxy? CreateProxy()
    {
        try
        {
            // Returns the runtime's system proxy built from the Internet Explorer settings, or
            // null on any reflection failure.
            IWebProxy? wp = GetSystemProxy();
            if (wp is WebProxy proxy && proxy.Credentials == null)
            {
                proxy.Credentials = CredentialCache.DefaultCredentials;
            }

            return wp;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Invoke internal undocumented method SystemProxyInfo.ConstructSystemProxy()
    /// which reads the IE configuration.
    /// For the reference implementationm see:
    /// https://github.com/dotnet/runtime/blob/master/src/libraries/System.Net.Http/src/System/Net/Http/SocketsHttpHandler/SystemProxyInfo.cs#L15
    /// </summary>
    /// <returns>Instance of IWebProxy or null on error.</returns>
    private static IWebProxy? GetSystemProxy()
    {
        try
        {
            SetupConstructSystemProxyMethod();

            // Static method with no parameters; a signature change in the runtime leaves the
            // result null.
            return constructSystemProxyMethod?.Invoke(null, null) as IWebProxy;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Locate internal undocumented method SystemProxyInfo.ConstructSystemProxy()
    /// which reads the IE configuration.
    /// For the reference implementationm see:
    /// https://github.com/dotnet/runtime/blob/master/src/libraries/System.Net.Http/src/System/Net/Http/SocketsHttpHandler/SystemProxyInfo.cs#L15
    /// </summary>
    private static void SetupConstructSystemProxyMethod()
    {
        if (constructSystemProxyMethod is not null)
        {
            return;
        }

        _ = HttpClient.DefaultProxy; // this is to force the initialization of HttpClient.DefaultProxy so that System.Net.Http.SystemProxyInfo is loaded.
        // Single throws if the type is absent or defined twice; GetSystemProxy's catch turns that
        // into null.
        constructSystemProxyMethod = AssemblyLoadContext.Default.Assemblies.Single(x => x.DefinedTypes.Any(y => y.Name == SystemProxyClass)).DefinedTypes.Single(y => y.Name == SystemProxyClass).GetMethod("ConstructSystemProxy");
    }
}
