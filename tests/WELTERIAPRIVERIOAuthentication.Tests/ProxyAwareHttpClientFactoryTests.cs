/*
 * Checks that an HttpClient from ProxyAwareHttpClientFactory can still send after a second
 * GetHttpClient call, by expecting a refused connection (HttpRequestException) rather than a
 * disposal error.
 */
using System.Net;
using System.Net.Sockets;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Implementations;
using WELTERIA.PRIVERIO.Logger;

namespace WELTERIAPRIVERIOAuthentication.Tests;

public class ProxyAwareHttpClientFactoryTests
{
    [Fact]
    public async Task ClientHandedOutEarlierStillSendsAfterTheNextCall()
    {
        var log = new Log();
        var proxy = new ProxyWrapper();
        proxy.AddCustomProvider(new NoProxyProvider());
        var factory = new ProxyAwareHttpClientFactory(log, proxy);

        var first = factory.GetHttpClient();
        // The result is discarded; only the call's effect on the first client matters.
        factory.GetHttpClient();

        // A closed port on 127.0.0.1: the request is sent and refused, not stopped as disposed.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 lets the OS choose a free port, which stays closed once the listener stops.
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        await Assert.ThrowsAsync<HttpRequestException>(() => first.GetAsync($"http://127.0.0.1:{port}/"));
        log.Dispose();
    }

    private sealed class NoProxyProvider : IProxyProvider
    {
        public IWebProxy? CreateProxy() => null;
    }
}
