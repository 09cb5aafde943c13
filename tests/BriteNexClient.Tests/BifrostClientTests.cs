/*
 * Exercises the client library end to end against a local HttpListener. ApiListener answers token
 * requests itself and passes every other request to a per-test handler, recording what arrived.
 * BuildProvider wires the client from in-memory settings whose base and auth URLs both point at
 * that listener. Each test builds a request through the client's fluent builders, then checks what
 * reached the wire (method, path, query, headers, batch body) and how the reply was parsed or
 * turned into an exception. The offline-cache test adds an RSA key created in the test, and two
 * tests check enum serialization directly.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using BriteNex.Client;
using BriteNex.Client.Enums;
using BriteNex.Client.Extensions;
using BriteNex.OpenApi.Common.Serialization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Renrolor.Platform.Exceptions;
using Renrolor.Platform.Exceptions.Client;

namespace BriteNexClient.Tests;

/// <summary>
/// A small API stand-in on 127.0.0.1: answers the token endpoint itself and every other request
/// through the handler the test gives, recording what arrived.
/// </summary>
internal sealed class ApiListener : IDisposable
{
    /// <summary>
    /// Headers is keyed case-insensitively, so tests can look up Authorization or User-Agent
    /// whatever casing the sender used.
    /// </summary>
    public record Seen(string Method, string PathAndQuery, Dictionary<string, string> Headers, string Body);

    private readonly HttpListener _listener = new();
    /// <summary>
    /// Maps each non-token request to the status, body and optional extra response headers to send
    /// back.
    /// </summary>
    private readonly Func<Seen, (int Status, string Body, Dictionary<string, string>? Headers)> _handle;
    /// <summary>
    /// Only non-token requests go in here, so Assert.Single on it counts API calls alone.
    /// </summary>
    public ConcurrentQueue<Seen> Requests { get; } = new();
    public string BaseUrl { get; }

    public ApiListener(Func<Seen, (int, string, Dictionary<string, string>?)> handle)
    {
        _handle = handle;
        // Binding port 0 lets the OS pick a free port; the probe is then stopped so HttpListener
        // can take that number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = $"http://127.0.0.1:{port}";
        _listener.Prefixes.Add(BaseUrl + "/");
        _listener.Start();
        // The accept loop runs in the background for the listener's lifetime and is discarded
        // rather than awaited.
        _ = Task.Run(LoopAsync);
    }

    private async Task LoopAsync()
    {
        // Stop or Close makes GetContextAsync throw, and the catch below then ends the loop.
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await _listener.GetContextAsync(); }
            catch { return; }

            // The body is read to the end before answering, so Seen.Body holds the full JSON the
            // client posted, such as the batch payload.
            using var reader = new StreamReader(ctx.Request.InputStream);
            var seen = new Seen(ctx.Request.HttpMethod, ctx.Request.RawUrl ?? "",
                ctx.Request.Headers.AllKeys.Where(k => k != null).ToDictionary(k => k!, k => ctx.Request.Headers[k]!, StringComparer.OrdinalIgnoreCase),
                await reader.ReadToEndAsync());

            (int status, string body, Dictionary<string, string>? headers) answer;
            // Token requests arrive here because BuildProvider sets AuthUrl to the same base URL;
            // the fixed token is what tests expect back in the Authorization header.
            if (seen.PathAndQuery == "/connect/token")
            {
                answer = (200, """{"access_token":"test-token","token_type":"Bearer","expires_in":3600}""", null);
            }
            else
            {
                Requests.Enqueue(seen);
                answer = _handle(seen);
            }

            ctx.Response.StatusCode = answer.status;
            ctx.Response.ContentType = "application/json";
            // A null header dictionary from the handler means no extra headers are added.
            foreach (var header in answer.headers ?? new())
            {
                ctx.Response.Headers[header.Key] = header.Value;
            }
            var bytes = Encoding.UTF8.GetBytes(answer.body);
            await ctx.Response.OutputStream.WriteAsync(bytes);
            // Closing ends the response so the client sees a complete body.
            ctx.Response.Close();
        }
    }

    public void Dispose()
    {
        if (_listener.IsListening) _listener.Stop();
        _listener.Close();
    }
}

public class BifrostClientTests
{
    private static readonly Guid TenancyId = Guid.Parse("11111111-2222-3333-4444-555555555555");
    private static readonly Guid ApplicationId = Guid.Parse("66666666-7777-8888-9999-000000000000");

    /// <summary>
    /// Logger that keeps only warnings, for asserting on the offline-cache rejection message.
    /// </summary>
    private sealed class ListLogger : IBifrostClientLogger
    {
        public ConcurrentQueue<string> Warnings { get; } = new();
        public void LogTrace(string message) { }
        public void LogWarning(string message) => Warnings.Enqueue(message);
        public void LogError(string message) { }
    }

    /// <summary>
    /// Registers the client from in-memory settings; withRetry chooses between AddBifrostClient and
    /// AddBifrostClientWithoutRetry, and the offline cache path is set only when cachePath is
    /// given.
    /// </summary>
    private static ServiceProvider BuildProvider(string baseUrl, bool withRetry = true, string? cachePath = null, IBifrostClientLogger? logger = null, string clientSecret = "secret")
    {
        var settings = new Dictionary<string, string?>
        {
            ["BifrostClient:BaseUrl"] = baseUrl,
            ["BifrostClient:AuthUrl"] = baseUrl,
            ["BifrostClient:ClientId"] = "client",
            ["BifrostClient:ClientSecret"] = clientSecret,
            ["BifrostClient:Scope"] = "bifrost",
            ["BifrostClient:AppName"] = "PRIVERIO",
            ["BifrostClient:AppVersion"] = "1.2.3",
            ["BifrostClient:SessionId"] = "aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee",
        };
        if (cachePath != null)
        {
            settings["BifrostClient:OfflineCache:CachePath"] = cachePath;
        }

        var configuration = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
        var services = new ServiceCollection();
        if (withRetry) services.AddBifrostClient(configuration, logger: logger);
        else services.AddBifrostClientWithoutRetry(configuration, logger: logger);
        return services.BuildServiceProvider();
    }

    [Fact]
    public async Task NestedTenanciesCall_SendsMethodPathQueryAndHeaders_AndParsesJson()
    {
        // The reply carries @odata.count and one mapping group, which the client must map onto
        // TotalCount and Value.
        using var api = new ApiListener(_ => (200, """{"@odata.count":1,"value":[{"id":"0f8fad5b-d9cb-469f-a165-70867728950e","name":"Default","isDefault":true}]}""", null));
        await using var provider = BuildProvider(api.BaseUrl);
        var client = provider.GetRequiredService<IBifrostClient>();

        // Tenancies, Priverio, Applications and MappingGroups each add a path segment; Filter and
        // Top add OData query options.
        var result = await client.Tenancies[TenancyId].Priverio.Applications[ApplicationId].MappingGroups
            .Request()
            .Filter("isdefault eq true")
            .Top(5)
            .Get()
            .ExecuteAsync();

        var seen = Assert.Single(api.Requests);
        Assert.Equal("GET", seen.Method);
        // $ is percent-encoded as %24 and the space as %20, and the options keep the order they
        // were added in.
        Assert.Equal($"/v1/tenancies/{TenancyId}/priverio/applications/{ApplicationId}/mapping-groups?%24filter=isdefault%20eq%20true&%24top=5", seen.PathAndQuery);
        Assert.Equal("Bearer test-token", seen.Headers["Authorization"]);
        // These header values come straight from the SessionId, AppName and AppVersion settings in
        // BuildProvider.
        Assert.Equal("aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee", seen.Headers["welteria-session-id"]);
        Assert.Equal("PRIVERIO/1.2.3", seen.Headers["User-Agent"]);

        Assert.Equal(1, result.TotalCount);
        var group = Assert.Single(result.Value);
        Assert.Equal("Default", group.Name);
        Assert.True(group.IsDefault);
    }

    [Fact]
    public async Task CollectionPage_ReadsNextLinkAndCount()
    {
        // A page reporting three items in total but returning one, plus a relative next link.
        using var api = new ApiListener(_ => (200, """{"@odata.count":3,"@odata.nextLink":"configurations?$skip=1","value":[{}]}""", null));
        await using var provider = BuildProvider(api.BaseUrl);
        var client = provider.GetRequiredService<IBifrostClient>();

        var page = await client.Tenancies[TenancyId].Authentication.Applications[ApplicationId].Configurations
            .Request()
            .Get()
            .ExecuteAsync();

        Assert.Equal(3, page.TotalCount);
        // The next link is expected back exactly as sent, still relative.
        Assert.Equal("configurations?$skip=1", page.NextLink);
        Assert.Single(page.Value);
    }

    [Fact]
    public async Task ClientSecretWithComma_StillGetsToken()
    {
        using var api = new ApiListener(_ => (200, """{"id":"0f8fad5b-d9cb-469f-a165-70867728950e","name":"Startup"}""", null));
        // A comma inside the client secret must not break the token request: the token is still
        // obtained and sent as the bearer header.
        await using var provider = BuildProvider(api.BaseUrl, clientSecret: "se,cret");
        var client = provider.GetRequiredService<IBifrostClient>();

        var policy = await client.Tenancies[TenancyId].Priverio.Policies[Guid.NewGuid()].Request().Get().ExecuteAsync();

        Assert.Equal("Startup", policy.Name);
        Assert.Equal("Bearer test-token", Assert.Single(api.Requests).Headers["Authorization"]);
    }

    [Fact]
    public async Task ErrorResponse_IsThrownAsPlatformException()
    {
        using var api = new ApiListener(_ => (404, """{"title":"Not Found","status":404,"detail":"no such policy"}""", null));
        await using var provider = BuildProvider(api.BaseUrl);
        var client = provider.GetRequiredService<IBifrostClient>();

        // The 404 problem-details reply is expected to surface as LanlalorNotFoundException
        // carrying the status code.
        var ex = await Assert.ThrowsAsync<LanlalorNotFoundException>(() =>
            client.Tenancies[TenancyId].Priverio.Policies[Guid.NewGuid()].Request().Get().ExecuteAsync());
        Assert.Equal(404, ex.StatusCode);
    }

    [Fact]
    public async Task BatchRequest_SendsAllItemsInOneBatchCall()
    {
        // One batch reply holding a result per item, each with its own status.
        using var api = new ApiListener(_ => (200, """{"responses":[{"id":"0","status":200},{"id":"1","status":404}]}""", null));
        await using var provider = BuildProvider(api.BaseUrl);
        var client = provider.GetRequiredService<IBifrostClient>();

        // AddRequest takes each built request without sending it; only the sender's ExecuteAsync
        // makes a call.
        var sender = await client.BatchRequest()
            .AddRequest(client.Roles[AdminRoles.TenancyAdministrator].Permissions.Request().Get().Request)
            .AddRequest(client.Roles[AdminRoles.NoAccess].Permissions.Request().Get().Request)
            .GetRequestSender();
        var response = await sender.ExecuteAsync();

        // Both items leave in a single POST to /$batch rather than as two GETs.
        var seen = Assert.Single(api.Requests);
        Assert.Equal("POST", seen.Method);
        Assert.Equal("/$batch", seen.PathAndQuery);
        using var body = JsonDocument.Parse(seen.Body);
        var items = body.RootElement.GetProperty("requests").EnumerateArray().ToArray();
        // Item ids count up from zero in the order the requests were added.
        Assert.Equal(["0", "1"], items.Select(i => i.GetProperty("id").GetString()));
        // The role enum name appears as a path segment, and each item URL keeps the /v1 prefix.
        Assert.Equal("/v1/roles/TenancyAdministrator/permissions", items[0].GetProperty("url").GetString());
        Assert.Equal("GET", items[1].GetProperty("method").GetString());
        Assert.Equal([200, 404], response.Responses.Select(r => r.Status));
    }

    [Fact]
    public async Task OfflineCache_RefusesResponseSignedWithUntrustedKey()
    {
        // The gateway stand-in signs its key set and the policy with a key the client was never
        // given; once the gateway is gone the cached copy must not be served.
        using var rsa = RSA.Create(2048);
        // Only the public modulus and exponent are exported for the key set; the private key stays
        // in rsa for Signed.
        var p = rsa.ExportParameters(false);
        var jwks = JsonSerializer.Serialize(new { keys = new[] { new { kty = "RSA", use = "sig", kid = "untrusted", n = Base64Url(p.Modulus!), e = Base64Url(p.Exponent!) } } });
        var policyId = Guid.NewGuid();
        // A unique temp folder per run keeps other runs' cache files out of the count below.
        var cachePath = Path.Combine(Path.GetTempPath(), "bnx-cache-" + Guid.NewGuid());
        try
        {
            // Not in a using block, because the test disposes it halfway through to take the
            // server away.
            var api = new ApiListener(seen =>
            {
                // The key set is served at /jwks and the policy everywhere else; every body is
                // signed, echoing the client's X-Consumer-Signature into the signed envelope.
                var body = seen.PathAndQuery == "/jwks" ? jwks : $$"""{"id":"{{policyId}}","name":"Startup"}""";
                return (200, body, Signed(rsa, body, seen.Headers.GetValueOrDefault("X-Consumer-Signature")));
            });
            var logger = new ListLogger();
            // Without retry, the call made after the listener stops fails once instead of being
            // repeated.
            await using var provider = BuildProvider(api.BaseUrl, withRetry: false, cachePath: cachePath, logger: logger);
            var client = provider.GetRequiredService<IBifrostClient>();

            var online = await client.Tenancies[TenancyId].Priverio.Policies[policyId].Request().Get().ExecuteAsync();
            Assert.Equal("Startup", online.Name);
            // The online call is expected to leave two .cache files behind.
            Assert.Equal(2, Directory.GetFiles(cachePath, "*.cache").Length);

            // From here on every request fails to connect, so only the cache could answer.
            api.Dispose();

            // The cached copy is refused, so the network failure reaches the caller and a warning
            // names the signature failure.
            await Assert.ThrowsAsync<LanlalorNetworkException>(() =>
                client.Tenancies[TenancyId].Priverio.Policies[policyId].Request().Get().ExecuteAsync());
            Assert.Contains(logger.Warnings, w => w.Contains("failed signature validation"));
        }
        finally
        {
            if (Directory.Exists(cachePath)) Directory.Delete(cachePath, true);
        }
    }

    [Fact]
    public void CombinedComponents_SerializeAsBothNames()
    {
        // Flag combinations serialize as one JSON string of member names joined by a comma and a
        // space.
        Assert.Equal("\"Identity, Migrations\"", BifrostJsonSerializer.Serialize(Components.Identity | Components.Migrations));
    }

    [Fact]
    public void GuestAndSharedUserTypes_SerializeAsTheirOwnNames()
    {
        Assert.Equal("\"Guest\"", BifrostJsonSerializer.Serialize(IDxUserType.Guest));
        Assert.Equal("\"Shared\"", BifrostJsonSerializer.Serialize(IDxUserType.Shared));
    }

    /// <summary>
    /// Standard base64 turned into base64url: padding stripped, + becomes - and / becomes _.
    /// </summary>
    private static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    /// <summary>
    /// Builds the signature headers the offline-cache test attaches to each reply.
    /// </summary>
    private static Dictionary<string, string> Signed(RSA rsa, string content, string? consumerSignature)
    {
        var issued = DateTimeOffset.UtcNow;
        var expires = issued.AddHours(1);
        // The signed envelope binds the consumer signature, the issue and expiry times in Unix
        // seconds, a 200 status and the body; a missing consumer signature is signed as an empty
        // string. Property order here fixes the bytes that get signed.
        var envelope = JsonSerializer.Serialize(new
        {
            consumerSignature = consumerSignature ?? string.Empty,
            issuedAt = issued.ToUnixTimeSeconds(),
            expiresAt = expires.ToUnixTimeSeconds(),
            statusCode = 200,
            content
        });
        // RSA with SHA-256 and PKCS#1 v1.5 padding over the envelope's UTF-8 bytes.
        var signature = rsa.SignData(Encoding.UTF8.GetBytes(envelope), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        // Times go out in round-trip ISO 8601 form, with expiry one hour after issue.
        return new()
        {
            ["X-Bifrost-Signature"] = Convert.ToBase64String(signature),
            ["X-Issued-At"] = issued.ToString("O"),
            ["X-Expires-At"] = expires.ToString("O"),
        };
    }
}
