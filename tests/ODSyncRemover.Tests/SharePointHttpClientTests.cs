/*
 * Runs an HttpListener on a free loopback port that answers every request with the status and body
 * a test sets, and records the request path and Authorization header. The tests call
 * SharePointHttpClient.IsExcludedFromOfflineClientAsync against that fake site. The client goes
 * through a ProxyWrapper given a provider that returns no proxy. They check the boolean reported,
 * the REST path asked for and the bearer header. A 500 status, a non-JSON body or a port with
 * nothing listening must all come back as false.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using ODSyncRemover.Infrastructure;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Logger;

namespace ODSyncRemover.Tests;

/// <summary>
/// Asks a listener on 127.0.0.1 that plays the SharePoint site.
/// </summary>
public sealed class SharePointHttpClientTests : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly string _siteUrl;
    private readonly Log _log = new();
    /// <summary>
    /// Set by each test before the call and read by ServeAsync for every request it answers.
    /// </summary>
    private (int Status, string Body) _response;
    /// <summary>
    /// Captured by ServeAsync from the latest request; stays null until one arrives.
    /// </summary>
    private string? _path;
    private string? _authorization;

    public SharePointHttpClientTests()
    {
        var port = FreePort();
        _siteUrl = $"http://127.0.0.1:{port}/sites/team/";
        // The prefix is the port's root, so the client's _api path under /sites/team/ reaches this
        // listener.
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        // Not awaited: the loop runs for the test's lifetime and ends when Dispose closes the
        // listener.
        _ = ServeAsync();
    }

    public void Dispose()
    {
        // Closing makes the pending GetContextAsync throw, which ServeAsync catches to leave its
        // loop.
        _listener.Close();
        _log.Dispose();
    }

    [Theory]
    [InlineData(200, """{"value":true}""", true)]
    [InlineData(200, """{"value":false}""", false)]
    [InlineData(500, """{"value":true}""", false)]
    [InlineData(200, "<html>sign in</html>", false)]
    public async Task IsExcludedFromOfflineClient_ReadsTheValueAndTakesAFailureAsNotExcluded(int status, string body, bool expected)
    {
        // Set before the client is built, so the first request already sees this case's response.
        _response = (status, body);
        using var client = new SharePointHttpClient(DirectProxy(), _log);

        Assert.Equal(expected, await client.IsExcludedFromOfflineClientAsync(_siteUrl, "tok-1"));
        Assert.Equal("/sites/team/_api/web/ExcludeFromOfflineClient", _path);
        Assert.Equal("Bearer tok-1", _authorization);
    }

    [Fact]
    public async Task IsExcludedFromOfflineClient_UnreachableSiteIsNotExcluded()
    {
        using var client = new SharePointHttpClient(DirectProxy(), _log);

        // FreePort releases the port straight away, so nothing listens at this URL when the client
        // connects.
        Assert.False(await client.IsExcludedFromOfflineClientAsync($"http://127.0.0.1:{FreePort()}/sites/gone", "tok-1"));
    }

    private static ProxyWrapper DirectProxy()
    {
        var proxy = new ProxyWrapper();
        proxy.AddCustomProvider(new NoProxyProvider());
        return proxy;
    }

    /// <summary>
    /// Binding to port 0 lets the OS pick an unused port, which is read back and released. Another
    /// process could take it before it is used again.
    /// </summary>
    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }

            // Recorded before the response is written, so the values are in place by the time the
            // client's call returns.
            _path = context.Request.Url?.AbsolutePath;
            _authorization = context.Request.Headers["Authorization"];
            var bytes = Encoding.UTF8.GetBytes(_response.Body);
            context.Response.StatusCode = _response.Status;
            // The content type stays JSON in every case, including the HTML body.
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    private sealed class NoProxyProvider : IProxyProvider
    {
        public IWebProxy? CreateProxy() => null;
    }
}
