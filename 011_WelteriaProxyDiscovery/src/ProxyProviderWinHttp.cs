/*
 * Reads the explicit default proxy that WinHTTP stores and turns it into a WebProxy. CreateProxy
 * calls the native configuration query and converts the returned UTF-16 strings. It picks one
 * proxy address through PickBestProxyUri and ToProxyUri, then maps the semicolon bypass list onto
 * WebProxy settings. Native strings are released in a finally block, and any exception or unusable
 * value gives null.
 */
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;

namespace Welteria.ProxyDiscovery;

public class ProxyProviderWinHttp : IProxyProvider
{
    /// <summary>
    /// Sequential layout matches the native structure that the WinHTTP call fills in, with its two
    /// strings returned as raw pointers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct WinhttpProxyInfo
    {
        public int dwAccessType;
        public nint lpszProxy;
        public nint lpszProxyBypass;
    }

    /// <inheritdoc />
    public IWebProxy? CreateProxy()
    {
        try
        {
            // WinHTTP’s “machine/user/system” explicit proxy (DefaultHttpProxy), not the auto config
            if (!WinHttpGetDefaultProxyConfiguration(out WinhttpProxyInfo info))
            {
                return null;
            }

            try
            {
                // Access type 1 returns null before any string is read.
                if (info.dwAccessType == 1)
                {
                    return null;
                }

                string? proxyStr = PtrToString(info.lpszProxy);
                string? bypassStr = PtrToString(info.lpszProxyBypass);
                if (string.IsNullOrWhiteSpace(proxyStr))
                {
                    return null;
                }

                Uri? uri = PickBestProxyUri(proxyStr);
                if (uri is null)
                {
                    return null;
                }

                string[] bypass = string.IsNullOrWhiteSpace(bypassStr)
                    ? Array.Empty<string>()
                    : bypassStr.Split(
                        [';'],
                        StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                // The "<local>" bypass token becomes BypassProxyOnLocal and is removed from the
                // list; e.g. "<local>;*.corp" gives BypassProxyOnLocal true and BypassList
                // ["*.corp"].
                return new WebProxy(uri)
                {
                    BypassProxyOnLocal = bypass.Any(x => x.Equals("<local>", StringComparison.OrdinalIgnoreCase)),
                    BypassList = bypass.Where(x => !x.Equals("<local>", StringComparison.OrdinalIgnoreCase)).ToArray(),
                    Credentials = CredentialCache.DefaultCredentials
                };
            }
            finally
            {
                // WinHTTP allocates both strings for the caller, so they are freed with GlobalFree
                // on every path out of the inner try, including the early returns.
                if (info.lpszProxy != IntPtr.Zero)
                {
                    _ = GlobalFree(info.lpszProxy);
                }

                if (info.lpszProxyBypass != IntPtr.Zero)
                {
                    _ = GlobalFree(info.lpszProxyBypass);
                }
            }
        }
        catch
        {
            return null;
        }
    }

    private Uri? PickBestProxyUri(string proxyStr)
    {
        // Formats:
        //  "host:port"
        //  "http=host:port;https=host:port;ftp=host:port;socks=host:port"
        string[] parts = proxyStr.Split(
            [';'],
            StringSplitOptions.RemoveEmptyEntries |
            StringSplitOptions.TrimEntries);

        string? https = parts.FirstOrDefault(p => p.StartsWith("https=", StringComparison.OrdinalIgnoreCase));
        if (https is not null)
        {
            return ToProxyUri(https["https=".Length..]);
        }

        string? http = parts.FirstOrDefault(p => p.StartsWith("http=", StringComparison.OrdinalIgnoreCase));
        return http is null ? ToProxyUri(parts.FirstOrDefault() ?? proxyStr) : ToProxyUri(http["http=".Length..]);
    }

    /// <summary>
    /// Adds an http scheme when none is given, and returns null instead of throwing when the result
    /// is not an absolute URI.
    /// </summary>
    private Uri? ToProxyUri(string hostPort)
    {
        hostPort = hostPort.Trim();
        if (!hostPort.Contains("://"))
        {
            hostPort = "http://" + hostPort; // scheme that WebProxy expects
        }

        return Uri.TryCreate(hostPort, UriKind.Absolute, out Uri? uri) ? uri : null;
    }

    private string? PtrToString(nint p) => p == System.IntPtr.Zero ? null : Marshal.PtrToStringUni(p);

    [DllImport("winhttp.dll", SetLastError = true)]
    private static extern bool WinHttpGetDefaultProxyConfiguration(out WinhttpProxyInfo pProxyInfo);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern nint GlobalFree(nint hMem);
}
