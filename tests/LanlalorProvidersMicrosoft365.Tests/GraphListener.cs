// Test stand-in for Microsoft Graph: a small HttpListener on 127.0.0.1 serving one OneDrive drive
// the way the Microsoft 365 provider (019, DirectOneDrive endpoint) calls it. Point
// ProviderPolicy.ProviderSettings.CustomProviderUrl at BaseUrl. Uses only the BCL, so it can be
// copied as is into another test project (e.g. a core stand-in's tests).
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace LanlalorProvidersMicrosoft365.Tests;

/// <summary>
/// One recorded exchange: the percent-encoded path and query, the Authorization, If-Match and
/// Content-Range headers, the full body, the status sent back (429 when throttled) and the UTC time
/// it was recorded, after routing.
/// </summary>
public sealed record GraphRequest(string Method, string PathAndQuery, string? Authorization, string? IfMatch, string? ContentRange, byte[] Body, int Status, DateTime ReceivedUtc);

/// <summary>
/// A drive item as the listener stores it; Route and ItemJson read and change these objects in
/// place, so a test holding an instance sees what requests did to it.
/// </summary>
public sealed class GraphItem
{
    public required string Id { get; init; }
    public required string Name { get; set; }
    /// <summary>
    /// New items default to the root as parent; the root itself is given an empty ParentId.
    /// </summary>
    public string ParentId { get; set; } = GraphListener.RootId;
    public bool IsFolder { get; init; }
    public byte[] Content { get; set; } = [];
    /// <summary>
    /// Starts at 1; only an upload commit raises it.
    /// </summary>
    public int Version { get; set; } = 1;
    /// <summary>
    /// The doubled braces are literal braces and the value carries its own double quotes: for Id
    /// file-1 at version 1 it is "c:{file-1},1" in quotes, and after one commit the trailing number
    /// is 2, so a tag read before a commit no longer matches.
    /// </summary>
    public string CTag => $"\"c:{{{Id}}},{Version}\"";
}

/// <summary>
/// Routes (relative to BaseUrl): GET v1.0/me/drive; under v1.0/me/drives/{DriveId}/items/{id}:
/// GET, PATCH, DELETE, GET .../delta, POST .../createUploadSession, POST .../children (answers
/// 409 on a name clash), GET {parentId}:/{name}; and the upload session url
/// upload/{id}: PUT (byte range), POST (commit), DELETE. Every request is recorded in Requests.
/// ThrottleNext makes the next matching requests answer 429 with Retry-After.
/// </summary>
public sealed class GraphListener : IDisposable
{
    /// <summary>
    /// DriveId appears in every item route and in each parentReference; DeltaToken is the only
    /// token a delta link carries.
    /// </summary>
    public const string DriveId = "drive-1";
    public const string RootId = "root-1";
    public const string DeltaToken = "token-1";

    private readonly HttpListener _listener = new();
    /// <summary>
    /// Maps a path fragment to the number of further matching requests that will get 429.
    /// </summary>
    private readonly ConcurrentDictionary<string, int> _throttles = new();
    /// <summary>
    /// Upload buffers keyed by item id, so each item has at most one open upload session.
    /// </summary>
    private readonly ConcurrentDictionary<string, MemoryStream> _uploads = new();

    public string BaseUrl { get; }
    public ConcurrentQueue<GraphRequest> Requests { get; } = new();
    public ConcurrentDictionary<string, GraphItem> Items { get; } = new();
    public int RetryAfterSeconds { get; set; } = 1;

    public GraphListener()
    {
        // Binding a TcpListener to port 0 lets the OS pick a free loopback port; the probe is
        // stopped so HttpListener can take that port for BaseUrl.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        BaseUrl = $"http://127.0.0.1:{port}/";
        _listener.Prefixes.Add(BaseUrl);
        _listener.Start();
        // The root exists from the start with an empty ParentId, so ParentPath stops at it and
        // every delta lists it.
        Items[RootId] = new GraphItem { Id = RootId, Name = "root", ParentId = "", IsFolder = true };
        // The accept loop runs in the background, so the constructor returns once the listener has
        // started.
        _ = Task.Run(LoopAsync);
    }

    public string DriveWebUrl => BaseUrl + "personal/user/Documents";

    /// <summary>The next <paramref name="times"/> requests whose path and query contain the fragment get 429.</summary>
    public void ThrottleNext(string pathFragment, int times) => _throttles[pathFragment] = times;

    /// <summary>
    /// Matches against the percent-encoded path and query, so a fragment holding a character such
    /// as # must be given encoded.
    /// </summary>
    public GraphRequest[] RequestsMatching(string method, string pathFragment) =>
        Requests.Where(r => r.Method == method && r.PathAndQuery.Contains(pathFragment)).ToArray();

    private async Task LoopAsync()
    {
        // Stopping the listener makes GetContextAsync throw, and the catch then ends the loop.
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            // Each request is handled on its own task, so a slow body read or handler does not
            // hold up the next accept.
            _ = Task.Run(() => Handle(context));
        }
    }

    private void Handle(HttpListenerContext context)
    {
        var request = context.Request;
        using var bodyStream = new MemoryStream();
        // The whole body is read before routing so Route can parse it and Requests can record it.
        request.InputStream.CopyTo(bodyStream);
        var body = bodyStream.ToArray();
        var pathAndQuery = request.Url!.PathAndQuery;

        int status;
        string? json = null;
        // Takes one entry that still has a count left and whose fragment occurs in the raw path; a
        // default KeyValuePair with a null Key means none matched. Example: after
        // ThrottleNext("/delta", 1) the first delta request takes the entry, its count drops to 0,
        // and the next delta request is routed normally.
        var throttled = _throttles.FirstOrDefault(t => t.Value > 0 && pathAndQuery.Contains(t.Key));
        if (throttled.Key != null)
        {
            _throttles[throttled.Key] = throttled.Value - 1;
            status = 429;
            context.Response.AddHeader("Retry-After", RetryAfterSeconds.ToString());
            json = "{\"error\":{\"code\":\"activityLimitReached\",\"message\":\"throttled\"}}";
        }
        else
        {
            (status, json) = Route(request.HttpMethod, Uri.UnescapeDataString(request.Url.AbsolutePath), request.Headers["Content-Range"], body);
        }

        // Throttled and routed requests alike are recorded, once the status is known.
        Requests.Enqueue(new GraphRequest(request.HttpMethod, pathAndQuery, request.Headers["Authorization"], request.Headers["If-Match"], request.Headers["Content-Range"], body, status, DateTime.UtcNow));

        context.Response.StatusCode = status;
        // Answers without a body, such as 204, send only the status.
        if (json != null)
        {
            var bytes = Encoding.UTF8.GetBytes(json);
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes);
        }
        context.Response.Close();
    }

    private (int, string?) Route(string method, string path, string? contentRange, byte[] body)
    {
        if (method == "GET" && path == "/v1.0/me/drive")
        {
            return (200, Serialize(new Dictionary<string, object?>
            {
                ["id"] = DriveId,
                ["root"] = new Dictionary<string, object?> { ["id"] = RootId, ["webUrl"] = DriveWebUrl },
                ["sharePointIds"] = new Dictionary<string, object?> { ["siteId"] = "site-1", ["siteUrl"] = BaseUrl + "personal/user", ["webId"] = "web-1", ["listId"] = "list-1" },
            }));
        }

        const string itemsPrefix = "/v1.0/me/drives/" + DriveId + "/items/";
        if (path.StartsWith(itemsPrefix))
        {
            // Splitting by '/' gives the item id and an optional action: for items/root-1:/a.txt,
            // rest[0] is root-1: and rest[1] is a.txt.
            var rest = path.Substring(itemsPrefix.Length).Split('/');
            var id = rest[0];
            var action = rest.Length > 1 ? rest[1] : "";
            // A trailing colon marks the {parentId}:/{name} form: the child is looked up by parent
            // id and exact name among all items, and 404 answers when none matches.
            if (id.EndsWith(':'))
            {
                var child = Items.Values.FirstOrDefault(x => x.ParentId == id.TrimEnd(':') && x.Name == action);
                return child == null ? (404, "{\"error\":{\"code\":\"itemNotFound\"}}") : (200, Serialize(ItemJson(child)));
            }
            // Every other item route needs an existing item, or it gets 404 before the action is
            // looked at.
            if (!Items.TryGetValue(id, out var item)) return (404, "{\"error\":{\"code\":\"itemNotFound\"}}");

            switch (method, action)
            {
                // Delta lists every item in the drive, root included, whatever id was asked for,
                // and always returns the same token in its delta link.
                case ("GET", "delta"):
                    return (200, Serialize(new Dictionary<string, object?>
                    {
                        ["value"] = Items.Values.Select(ItemJson).ToList(),
                        ["@odata.deltaLink"] = $"{BaseUrl}v1.0/me/drives/{DriveId}/items/{id}/delta?token={DeltaToken}",
                    }));
                // The when clause parses the body's name property and answers 409 only when the
                // parent already has a child with that exact name.
                case ("POST", "children") when Items.Values.Any(x => x.ParentId == id && x.Name == JsonDocument.Parse(body).RootElement.GetProperty("name").GetString()):
                    return (409, "{\"error\":{\"code\":\"nameAlreadyExists\"}}");
                case ("POST", "createUploadSession"):
                    // A new buffer replaces any earlier one for this item; the upload url ends in
                    // the item id, which the /upload/ branch uses as its key.
                    _uploads[id] = new MemoryStream();
                    return (200, Serialize(new Dictionary<string, object?>
                    {
                        ["uploadUrl"] = $"{BaseUrl}upload/{id}",
                        ["expirationDateTime"] = DateTimeOffset.UtcNow.AddHours(1),
                    }));
                case ("GET", ""):
                case ("PATCH", ""):
                    return (200, Serialize(ItemJson(item)));
                case ("DELETE", ""):
                    // The item is taken out of Items, and the 204 carries no body.
                    Items.TryRemove(id, out _);
                    return (204, null);
            }
        }

        if (path.StartsWith("/upload/"))
        {
            var id = path.Substring("/upload/".Length);
            // An unknown or already closed session gets 404.
            if (!_uploads.TryGetValue(id, out var upload)) return (404, null);
            switch (method)
            {
                case "PUT":
                    // Chunks are appended in the order they arrive.
                    upload.Write(body);
                    return (202, "{\"nextExpectedRanges\":[]}");
                case "POST":
                    // The commit copies the buffered bytes into the item and raises its Version,
                    // which changes its CTag, then closes the session.
                    var item = Items[id];
                    item.Content = upload.ToArray();
                    item.Version++;
                    _uploads.TryRemove(id, out _);
                    return (201, Serialize(ItemJson(item)));
                case "DELETE":
                    // Deleting the session drops the buffer and leaves the item untouched.
                    _uploads.TryRemove(id, out _);
                    return (204, null);
            }
        }

        // Any method or path not matched above falls through to 400.
        return (400, "{\"error\":{\"code\":\"invalidRequest\"}}");
    }

    /// <summary>
    /// Built from current state: folders report size 0 and a childCount of their direct children,
    /// files an empty file facet, and the listItem version string is Version followed by .0, for
    /// example 2.0 after one commit.
    /// </summary>
    private Dictionary<string, object?> ItemJson(GraphItem item)
    {
        var json = new Dictionary<string, object?>
        {
            ["id"] = item.Id,
            ["name"] = item.Name,
            ["cTag"] = item.CTag,
            ["size"] = item.IsFolder ? 0 : item.Content.Length,
            ["createdDateTime"] = "2024-01-02T03:04:05Z",
            ["lastModifiedDateTime"] = "2024-01-02T03:04:05Z",
            ["listItem"] = new Dictionary<string, object?> { ["fields"] = new Dictionary<string, object?> { ["_UIVersionString"] = $"{item.Version}.0" } },
        };
        if (item.IsFolder)
            json["folder"] = new Dictionary<string, object?> { ["childCount"] = Items.Values.Count(x => x.ParentId == item.Id) };
        else
            json["file"] = new Dictionary<string, object?>();
        // As Graph does, the root's parentReference names only the drive.
        json["parentReference"] = item.Id == RootId
            ? new Dictionary<string, object?> { ["driveId"] = DriveId, ["driveType"] = "business" }
            : new Dictionary<string, object?> { ["driveId"] = DriveId, ["id"] = item.ParentId, ["path"] = $"/drives/{DriveId}/root:{ParentPath(item.ParentId)}" };
        return json;
    }

    /// <summary>
    /// Walks up the parent chain to build the folder path below the root, stopping at the root or
    /// at an unknown id. For a file in folder-1, named Docs, under the root: ParentPath(folder-1)
    /// is ParentPath(root-1) + /Docs = /Docs, so the parentReference path is
    /// /drives/drive-1/root:/Docs.
    /// </summary>
    private string ParentPath(string parentId) =>
        parentId == RootId || !Items.TryGetValue(parentId, out var parent) ? "" : ParentPath(parent.ParentId) + "/" + parent.Name;

    /// <summary>
    /// Default System.Text.Json options, so the JSON property names are the dictionary keys exactly
    /// as written.
    /// </summary>
    private static string Serialize(object value) => JsonSerializer.Serialize(value);

    public void Dispose()
    {
        // Stop ends the accept loop; Close then releases the listener.
        _listener.Stop();
        _listener.Close();
    }
}
