using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Models.Requests;
using Renrolor.Huginn.Client.Services;
using Renrolor.Platform.Exceptions.Client;

namespace RenrolorHuginnClient.Tests;

/// <summary>
/// Drives the client from AddHuginnClient against a listener on 127.0.0.1 that serves the tenancy
/// metadata, the token endpoint and the telemetry API.
/// </summary>
public sealed class HuginnClientTests : IDisposable
{
    /// <summary>
    /// Fixed ids let the tests compare the expected paths and the session header exactly.
    /// </summary>
    private static readonly Guid TenancyId = Guid.Parse("5d0c6a2e-8f1b-4c3d-9e7a-1b2c3d4e5f60");
    private static readonly Guid SessionId = Guid.Parse("0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0");

    private readonly HttpListener _listener = new();
    private readonly string _baseUrl;
    /// <summary>
    /// The serve loop writes to this queue on another thread while the test reads it, so a
    /// concurrent queue is used.
    /// </summary>
    private readonly ConcurrentQueue<(string Method, string Path, string? Auth, string? Session, string Body)> _requests = new();
    /// <summary>
    /// This is the default token reply. Its "tok-1" is the value the tests expect to see as "Bearer
    /// tok-1" on the API calls.
    /// </summary>
    private (int Status, string Body) _tokenResponse = (200, """{"access_token":"tok-1","token_type":"Bearer","expires_in":3600}""");

    public HuginnClientTests()
    {
        // HttpListener needs an explicit port, so a TcpListener on port 0 borrows a free one from
        // the OS. That port is read back and released before the HttpListener binds it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        _baseUrl = $"http://127.0.0.1:{port}";
        // HttpListener prefixes must end with "/".
        _listener.Prefixes.Add(_baseUrl + "/");
        _listener.Start();
        // The task is not awaited. It runs until Dispose closes the listener.
        _ = ServeAsync();
    }

    public void Dispose() => _listener.Close();

    [Fact]
    public async Task PostV2_SendsEventWithSessionIdAndBearerTokenFromTokenEndpoint()
    {
        var client = BuildServices().GetRequiredService<IHuginnClient>();

        var response = await client.Tenancies[TenancyId].Priverio.Provider.Events.Request()
            .PostV2(new TelemetryEventsPostRequest(2, new TelemetryEventV1 { Method = "GET", ResponseCode = 429 }))
            .ExecuteAsync();

        Assert.Equal(HttpStatusCode.Created, response.StatusCode);

        // Exactly one token request is expected. Its form body carries the grant type, the
        // configured id token and the licence.
        var token = Assert.Single(_requests, r => r.Path == "/auth/connect/token");
        Assert.Contains("grant_type=msal_delegation", token.Body);
        Assert.Contains("token=id-token", token.Body);
        Assert.Contains("priverio_license=licence-1", token.Body);

        // Only one POST may reach the v2 events path built from the tenancy id.
        var post = Assert.Single(_requests, r => r.Method == "POST" && r.Path == $"/v2/tenancies/{TenancyId}/priverio/provider/events");
        Assert.Equal("Bearer tok-1", post.Auth);
        // The welteria-session-id header must carry SessionId from the configuration.
        Assert.Equal(SessionId.ToString(), post.Session);
        using var body = JsonDocument.Parse(post.Body);
        Assert.Equal(2, body.RootElement.GetProperty("version").GetInt32());
        var evt = body.RootElement.GetProperty("event");
        Assert.Equal("GET", evt.GetProperty("method").GetString());
        Assert.Equal(429, evt.GetProperty("responseCode").GetInt32());
        // Only properties the caller set are written.
        Assert.False(evt.TryGetProperty("metadata", out _));
    }

    [Fact]
    public async Task TokenEndpoint401_SurfacesAsUnauthorizedException()
    {
        // The error_description holds a problem JSON with status 401 as an escaped string. The
        // test expects LanlalorUnauthorizedException from it.
        _tokenResponse = (401, """{"error":"invalid_grant","error_description":"{\"title\":\"Unauthorized\",\"status\":401,\"detail\":\"token rejected\"}"}""");
        var client = BuildServices().GetRequiredService<IHuginnClient>();

        await Assert.ThrowsAsync<LanlalorUnauthorizedException>(() => client.Tenancies[TenancyId].Priverio.Provider.Events.Request()
            .PostV2(new TelemetryEventsPostRequest(2, new TelemetryEventV1 { Method = "GET" }))
            .ExecuteRawAsync());

        // The token failure must stop the call before any events request is sent.
        Assert.DoesNotContain(_requests, r => r.Path.EndsWith("/events"));
    }

    [Fact]
    public async Task BatchService_SendsQueuedEventsInOneBatchOnShutdown()
    {
        // With ValidateScopes on, resolving a scoped service from the root provider throws.
        // Resolving through a scope here therefore checks the lifetimes with which the batch
        // service is registered.
        var services = BuildServices(validateScopes: true);
        using var scope = services.CreateScope();
        var batchService = scope.ServiceProvider.GetRequiredService<ITelemetryBatchService>();

        batchService.QueueEvent(TenancyId, new TelemetryEventsPostRequest(2, new TelemetryEventV1 { Method = "GET" }));
        batchService.QueueEvent(TenancyId, new TelemetryEventsPostRequest(2, new TelemetryEventV1 { Method = "PUT" }));
        // BatchSize is 10 and ReportingPeriod is 3600, so the single $batch request is expected to
        // come from ShutdownAsync.
        await batchService.ShutdownAsync();

        var batch = Assert.Single(_requests, r => r.Path == "/$batch");
        Assert.Equal("Bearer tok-1", batch.Auth);
        using var body = JsonDocument.Parse(batch.Body);
        var items = body.RootElement.GetProperty("requests").EnumerateArray().ToArray();
        // The two queued events must appear as entries "0" and "1" in queue order. Each entry
        // targets the events URL and carries its own event body.
        Assert.Equal(["0", "1"], items.Select(i => i.GetProperty("id").GetString()));
        Assert.All(items, i => Assert.Equal($"/v2/tenancies/{TenancyId}/priverio/provider/events", i.GetProperty("url").GetString()));
        Assert.Equal(["GET", "PUT"], items.Select(i => i.GetProperty("body").GetProperty("event").GetProperty("method").GetString()));
    }

    private ServiceProvider BuildServices(bool validateScopes = false)
    {
        // BaseUrl, BifrostUrl and the metadata's authUrl all point at this listener, so every
        // request the client makes is recorded.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["HuginnClient:BaseUrl"] = _baseUrl,
            ["HuginnClient:BifrostUrl"] = _baseUrl,
            ["HuginnClient:Scope"] = "huginn",
            ["HuginnClient:MsalToken"] = "id-token",
            ["HuginnClient:MsalPriverioLicence"] = "licence-1",
            ["HuginnClient:TenancyId"] = TenancyId.ToString(),
            ["HuginnClient:SessionId"] = SessionId.ToString(),
            ["TelemetryBatch:BatchSize"] = "10",
            ["TelemetryBatch:ReportingPeriod"] = "3600",
        }).Build();

        return new ServiceCollection().AddHuginnClient(configuration)
            .BuildServiceProvider(new ServiceProviderOptions { ValidateScopes = validateScopes });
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
            catch (Exception) when (!_listener.IsListening)
            {
                return;
            }

            var request = context.Request;
            var path = request.Url!.AbsolutePath;
            var body = await new StreamReader(request.InputStream).ReadToEndAsync();
            // The request is recorded before the response is written, so it is already in the
            // queue when the client receives the answer.
            _requests.Enqueue((request.HttpMethod, path, request.Headers["Authorization"], request.Headers["welteria-session-id"], body));

            // Metadata gives authUrl, the token path gives _tokenResponse, and events or $batch
            // give 201 with "{}". Anything else gives 404 with an empty body.
            var (status, responseBody) = path switch
            {
                _ when path == $"/tenancies/{TenancyId}/metadata" => (200, $$"""{"authUrl":"{{_baseUrl}}/auth"}"""),
                "/auth/connect/token" => _tokenResponse,
                _ when path.EndsWith("/events") || path == "/$batch" => (201, "{}"),
                _ => (404, "")
            };

            var bytes = Encoding.UTF8.GetBytes(responseBody);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            // Closing the response sends it and releases the connection.
            context.Response.Close();
        }
    }
}
