/*
 * Supplies test versions of the client's path, registry and push-channel interfaces, plus a
 * loopback HTTP server for the product API. TempPaths sends every directory to one fresh folder
 * under the temp path and deletes it on Dispose, so each instance owns its files.
 * DictionaryRegistry stores values by name alone, and RaisingNotifyClient lets a test raise a JSON
 * payload as a received push. ApiListener takes a free loopback port and serves requests on a
 * background loop. It answers the token endpoint itself and records every other request before
 * passing it to the test's handler.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Win32;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.CustomEventArgs;
using PRIVERIO.Client.CommonServices.Interfaces;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIOClientCommonServices.Tests;

/// <summary>
/// Application paths under one temp folder (the real ApplicationPaths reads the Windows registry).
/// </summary>
internal sealed class TempPaths : IApplicationPaths, IDisposable
{
    public TempPaths()
    {
        // The GUID suffix gives each instance its own folder, so tests running in parallel never
        // share or delete each other's files.
        BaseDataDirectoryPath = Path.Combine(Path.GetTempPath(), "svc-tests-" + Guid.NewGuid());
        Directory.CreateDirectory(BaseDataDirectoryPath);
    }

    public Guid ExternalUserId { get; } = Guid.NewGuid();
    public string BaseDataDirectoryPath { get; }
    public string CrashDumpDirectoryPath => BaseDataDirectoryPath;
    public string LogDirectoryPath => BaseDataDirectoryPath;
    public string SharedLogDirectoryPath => BaseDataDirectoryPath;
    public string SharedCacheDirectoryPath => BaseDataDirectoryPath;
    public string AuthCachePath => BaseDataDirectoryPath;
    public string BifrostCachePath => BaseDataDirectoryPath;
    public string UserDataDirectoryPath => BaseDataDirectoryPath;
    public string UserDatabaseDirectoryPath => BaseDataDirectoryPath;
    public string UserContentCacheDirectoryPath => BaseDataDirectoryPath;
    public string UserCoAuthDirectoryPath => BaseDataDirectoryPath;
    public string UserGrpcDirectoryPath => BaseDataDirectoryPath;
    public string UserVDIRootDirectoryPath => BaseDataDirectoryPath;
    public string UserSharedCacheDirectoryPath => BaseDataDirectoryPath;
    /// <summary>
    /// This is the only path that differs from the base folder, and the constructor does not create
    /// this "providers" subfolder.
    /// </summary>
    public string UserProviderCacheDirectoryPath => Path.Combine(BaseDataDirectoryPath, "providers");
    public string AccessibleAuthData => BaseDataDirectoryPath;
    public bool BasePathIsFromRegistry => false;
    /// <summary>
    /// Unlike the other flags, this one is settable, so a test can choose how code that checks it
    /// behaves.
    /// </summary>
    public bool CacheBasePathIsFromRegistry { get; set; }
    /// <summary>
    /// These init methods do nothing, and both registry write methods report false, so all paths
    /// stay fixed for the object's life.
    /// </summary>
    public void InitBasePaths() { }
    public void InitUserScopedPaths(Guid externalId) { }
    public bool WriteSessionDirectoryPathsToRegistry() => false;
    public bool ClearSessionDirectoryPathsFromRegistry() => false;

    public void Dispose()
    {
        // The recursive delete removes everything written under the folder, and the Exists check
        // means a second Dispose does not throw.
        if (Directory.Exists(BaseDataDirectoryPath)) Directory.Delete(BaseDataDirectoryPath, true);
    }
}

/// <summary>
/// Registry values held in a dictionary (no Windows registry here).
/// </summary>
internal sealed class DictionaryRegistry : IRegistryKeyHelper
{
    /// <summary>
    /// Entries are keyed by value name only, because every overload ignores subKey, level and hive,
    /// so one name under two subkeys shares one entry.
    /// </summary>
    public Dictionary<string, string> Values { get; } = new();
    /// <summary>
    /// Any code that reaches the underlying registry operations gets a
    /// PlatformNotSupportedException.
    /// </summary>
    public IRegistryKeyOperations SystemRegistry => throw new PlatformNotSupportedException();
    /// <summary>
    /// An absent name yields null through GetValueOrDefault.
    /// </summary>
    public string? GetStringValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null)
        => Values.GetValueOrDefault(name);
    public string? GetStringValue(string subKey, string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? overrideRegistryHive = null)
        => Values.GetValueOrDefault(name);
    /// <summary>
    /// Integer reads return null even when Values holds a numeric string under that name.
    /// </summary>
    public int? GetIntegerValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null) => null;
    /// <summary>
    /// Both setters overwrite any existing value and always report success.
    /// </summary>
    public bool SetStringValue(string name, string value) { Values[name] = value; return true; }
    public bool SetStringValue(string subKey, string name, string value) { Values[name] = value; return true; }
    /// <summary>
    /// Creating and deleting keys report success but change nothing in Values.
    /// </summary>
    public bool CreateRegistryKey(string subKey, KeyLevel keyLevel = KeyLevel.User) => true;
    public bool DeleteRegistryKey(string subKey) => true;
}

/// <summary>
/// The push channel as 007's WnsNotifyClientWrapper raises it (WinRT is not here).
/// </summary>
internal sealed class RaisingNotifyClient : INotifyClientWrapper
{
    /// <summary>
    /// Only PushNotificationReceived is raised, by Receive; the other three events are declared but
    /// never invoked here.
    /// </summary>
    public event EventHandler<PriverioPushNotificationReceivedEventArgs>? PushNotificationReceived;
    public event EventHandler<PriverioPushNotificationStartReceivedEventArgs>? PushNotificationStartReceived;
    public event EventHandler? ProcessPersistentError;
    public event EventHandler? ProcessTemporaryError;
    public bool RegisterAppToPushNotifications(string welteRiaNotifyAppId) => true;
    public void UnregisterAppFromPushNotifications() { }
    /// <summary>
    /// The JSON is UTF-8 encoded and the event runs synchronously on the caller's thread; with no
    /// subscriber nothing happens.
    /// </summary>
    public void Receive(string json) => PushNotificationReceived?.Invoke(this, new PriverioPushNotificationReceivedEventArgs(Encoding.UTF8.GetBytes(json)));
}

/// <summary>
/// The product API on 127.0.0.1: answers the token endpoint itself and every other request through
/// the test's handler, recording what arrived.
/// </summary>
internal sealed class ApiListener : IDisposable
{
    public record Seen(string Method, string PathAndQuery, string Body);

    private readonly HttpListener _listener = new();
    /// <summary>
    /// Maps each recorded request to the status code and body to send back.
    /// </summary>
    private readonly Func<Seen, (int Status, string Body)> _handle;
    /// <summary>
    /// Token requests are never added, and additions are locked because the serving loop runs on a
    /// pool thread while the test reads the list.
    /// </summary>
    public List<Seen> Requests { get; } = new();
    public string BaseUrl { get; }

    public ApiListener(Func<Seen, (int, string)> handle)
    {
        _handle = handle;
        // Binding to port 0 lets the OS choose a free port; the probe is stopped so HttpListener
        // can bind the same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = $"http://127.0.0.1:{port}";
        _listener.Prefixes.Add(BaseUrl + "/");
        _listener.Start();
        // The loop is not awaited; it keeps serving until the listener stops.
        _ = Task.Run(LoopAsync);
    }

    private async Task LoopAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            // GetContextAsync throws once the listener is stopped or closed, and the catch ends
            // the loop.
            try { ctx = await _listener.GetContextAsync(); }
            catch { return; }

            // Requests are served one at a time, because the next context is not awaited until
            // this response is closed.
            using var reader = new StreamReader(ctx.Request.InputStream);
            // RawUrl keeps the query string, so the handler sees path and query together; a null
            // RawUrl becomes an empty string.
            var seen = new Seen(ctx.Request.HttpMethod, ctx.Request.RawUrl ?? "", await reader.ReadToEndAsync());
            // The match is exact, so "/connect/token?x=1" would go to the handler instead of the
            // built-in token reply.
            var answer = seen.PathAndQuery == "/connect/token"
                ? (200, """{"access_token":"test-token","token_type":"Bearer","expires_in":3600}""")
                : Record(seen);

            ctx.Response.StatusCode = answer.Item1;
            // For example, a handler result of 404 is sent as application/problem+json, while 201
            // is sent as application/json.
            ctx.Response.ContentType = answer.Item1 >= 400 ? "application/problem+json" : "application/json";
            var bytes = Encoding.UTF8.GetBytes(answer.Item2);
            await ctx.Response.OutputStream.WriteAsync(bytes);
            ctx.Response.Close();
        }
    }

    private (int, string) Record(Seen seen)
    {
        lock (Requests) Requests.Add(seen);
        return _handle(seen);
    }

    public void Dispose()
    {
        // Stopping first faults the pending GetContextAsync, so the loop exits before Close
        // releases the listener.
        if (_listener.IsListening) _listener.Stop();
        _listener.Close();
    }
}
