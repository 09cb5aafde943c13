/*
 * Tests how ProxyWrapper picks a proxy, either from a JSON settings file named by TELMEMEX_PROXY
 * or from the standard proxy environment variables. Each test starts and ends with all those
 * variables cleared and gets its own temporary directory. The cases are the file's bypass list,
 * HTTPS_PROXY preferred for an https target, NO_PROXY for one host or for every host, and falling
 * back to the environment when the file's proxy scheme is not http.
 */
using Welteria.ProxyDiscovery;

namespace WelteriaProxyDiscovery.Tests;

/// <summary>
/// The wrapper reads the process environment, so these tests run one at a time.
/// </summary>
[Collection("environment")]
public class ProxyWrapperTests : IDisposable
{
    /// <summary>
    /// Both casings are cleared because on case-sensitive platforms they are separate variables.
    /// </summary>
    private static readonly string[] Names = ["TELMEMEX_PROXY", "telmemex_proxy", "HTTPS_PROXY", "https_proxy", "HTTP_PROXY", "http_proxy", "NO_PROXY", "no_proxy"];
    private readonly string _dir = Directory.CreateTempSubdirectory().FullName;

    public ProxyWrapperTests()
    {
        foreach (string name in Names)
        {
            Environment.SetEnvironmentVariable(name, null);
        }
    }

    public void Dispose()
    {
        foreach (string name in Names)
        {
            Environment.SetEnvironmentVariable(name, null);
        }

        Directory.Delete(this._dir, true);
    }

    [Fact]
    public void SettingsFileProxyIsUsedAndHonoursItsBypassList()
    {
        string file = Path.Combine(this._dir, "proxy.json");
        // JSON decoding turns the doubled backslash into a single one, so the list entry reads
        // intranet\.test.
        File.WriteAllText(file, """{"ProxyUrl":"http://proxy.test:3128","BypassLocal":false,"BypassList":["intranet\\.test"]}""");
        Environment.SetEnvironmentVariable("TELMEMEX_PROXY", file);

        ProxyWrapper wrapper = new();

        // Uri adds the root path, so the expected value ends in a slash.
        Assert.Equal(new Uri("http://proxy.test:3128/"), wrapper.GetProxy(new Uri("https://graph.test/v1.0/me")));
        Assert.False(wrapper.IsBypassed(new Uri("https://graph.test/v1.0/me")));
        // A listed host gets no proxy from GetProxy, while IsBypassed still returns false for that
        // host.
        Assert.Null(wrapper.GetProxy(new Uri("https://intranet.test/page")));
        Assert.False(wrapper.IsBypassed(new Uri("https://intranet.test/page")));
    }

    [Fact]
    public void EnvironmentProxyPrefersHttpsAndSkipsNoProxyHosts()
    {
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://plain.test:80");
        Environment.SetEnvironmentVariable("HTTPS_PROXY", "http://secure.test:8443");
        Environment.SetEnvironmentVariable("NO_PROXY", "direct.test");

        ProxyWrapper wrapper = new();
        wrapper.AddCustomProvider(new ProxyProviderEnvProxy());

        Assert.Equal(new Uri("http://secure.test:8443/"), wrapper.GetProxy(new Uri("https://api.test/")));
        // The result is discarded, and IsBypassed is asked only after GetProxy has seen the same
        // host.
        wrapper.GetProxy(new Uri("https://direct.test/"));
        Assert.True(wrapper.IsBypassed(new Uri("https://direct.test/")));
    }

    [Fact]
    public void EnvironmentProxyWithNoProxyStarBypassesEveryHost()
    {
        Environment.SetEnvironmentVariable("HTTPS_PROXY", "http://secure.test:8443");
        Environment.SetEnvironmentVariable("NO_PROXY", "*");

        ProxyWrapper wrapper = new();
        wrapper.AddCustomProvider(new ProxyProviderEnvProxy());

        wrapper.GetProxy(new Uri("https://api.test/"));
        Assert.True(wrapper.IsBypassed(new Uri("https://api.test/")));
    }

    [Fact]
    public void SettingsFileWithOtherSchemeFallsBackToEnvironment()
    {
        string file = Path.Combine(this._dir, "proxy.json");
        File.WriteAllText(file, """{"ProxyUrl":"socks5://proxy.test:1080","BypassLocal":false,"BypassList":[]}""");
        Environment.SetEnvironmentVariable("TELMEMEX_PROXY", file);
        Environment.SetEnvironmentVariable("HTTPS_PROXY", "http://secure.test:8443");

        // No provider is added here, yet the HTTPS_PROXY value is returned, so the plain wrapper
        // reads the environment when the file's socks5 proxy is not used.
        Assert.Equal(new Uri("http://secure.test:8443/"), new ProxyWrapper().GetProxy(new Uri("https://api.test/")));
    }
}
