/*
 * Builds, sends and decodes the client's HTTP requests. A static constructor loads contract
 * metadata from this assembly into the accessor behind the shared request serializer options. The
 * constructor prepares the injected HttpClient with base address, user agent and session header,
 * and resolves a HAR capture service when capturing is enabled. CreateRequest turns method, path,
 * version and body into a RequestMessage, setting request option flags and encoding the body as
 * JSON or multipart form data. SendAsync sends through SendRequestAsync, throws on failure, then
 * deserializes; the token methods resolve the token service on each call.
 */
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Extensions;
using BriteNex.Client.Har;
using BriteNex.Client.Har.Extensions;
using BriteNex.Client.Har.Models;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Services;
using Common = BriteNex.OpenApi.Common;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Helpers;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Extensions;
using BriteNex.OpenApi.Common.Serialization;
using Renrolor.Platform.Exceptions;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace BriteNex.Client;

public class InternalBifrostClient : IInternalClient
{
    /// <summary>
    /// Has a setter; an instance assigned later would not carry the base address and headers that
    /// the constructor sets on the original.
    /// </summary>
    internal HttpClient HttpClient { get; set; }
    internal BifrostClientOptions Options { get; }
    internal IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// Independent of the session header value; a new Guid per client instance, passed here to HAR
    /// capture initialization.
    /// </summary>
    internal Guid ExecutionSessionId { get; }
    /// <summary>
    /// Null unless HAR capturing is enabled in options; SendRequestAsync picks its path by checking
    /// this.
    /// </summary>
    private readonly IHarFileCaptureService? _harCaptureService;

    /// <summary>
    /// Static and shared by all instances; requestSerializerOptions is built holding a reference to
    /// it, and the static constructor fills it after the field initializers have run.
    /// </summary>
    private static readonly ContractMetadataAccessor contractMetadataAccessor = new();
    private static readonly JsonSerializerOptions requestSerializerOptions = BifrostJsonSerializer
        .SetClientOptions(BifrostJsonSerializer.CreateOptions(), contractMetadataAccessor);

    static InternalBifrostClient()
    {
        // Runs once per process, before the type is first used.
        contractMetadataAccessor.BuildMetadata([typeof(InternalBifrostClient).Assembly]);
    }

    public InternalBifrostClient(HttpClient httpClient, IOptions<BifrostClientOptions> options, IServiceProvider serviceProvider)
    {
        HttpClient = httpClient;
        ServiceProvider = serviceProvider;
        // BaseUrl must be an absolute URI string, otherwise the Uri constructor throws and
        // construction fails.
        HttpClient.BaseAddress = new Uri(options.Value.BaseUrl);

        Options = options.Value;
        // ProductInfoHeaderValue validates its parts as header tokens, so an AppName containing a
        // space throws a FormatException here.
        HttpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(Options.AppName, Options.AppVersion));

        // Falls back to a fresh Guid when none is configured; that fallback is not written back to
        // Options.SessionId.
        var sessionId = Options.SessionId ?? Guid.NewGuid();
        HttpClient.DefaultRequestHeaders.Add("welteria-session-id", sessionId.ToString());
        ExecutionSessionId = Guid.NewGuid();
        if (Options.EnableHarFileCapturing)
        {
            _harCaptureService = serviceProvider.GetRequiredService<IHarFileCaptureService>();
            _harCaptureService.Initialize(ExecutionSessionId);
        }
    }

    /// <summary>
    /// Remove must precede Add because DefaultRequestHeaders.Add appends a second value rather than
    /// replacing, which would send two session ids.
    /// </summary>
    public void SetSessionId(Guid sessionId)
    {
        Options.SessionId = sessionId;
        HttpClient.DefaultRequestHeaders.Remove("welteria-session-id");
        HttpClient.DefaultRequestHeaders.Add("welteria-session-id", sessionId.ToString());
    }

    /// <summary>
    /// Mutates the options object taken from IOptions.Value, so any other holder of that same
    /// instance sees the change.
    /// </summary>
    public void InitializeGcrConfiguration(Guid tenancyId, string gcrRelativeTempFolder)
    {
        Options.TenancyId = tenancyId;
        Options.GcrRelativeTempFolder = gcrRelativeTempFolder;
    }

    /// <summary>
    /// The token service is registered as a singleton, so every resolve here and in the methods
    /// below reaches the same instance.
    /// </summary>
    public async Task RefreshAuthTokenAsync()
    {
        var tokenService = ServiceProvider.GetRequiredService<IBifrostTokenService>();
        await tokenService.RefreshTokenAsync();
    }

    public void SetMsalToken(string token)
    {
        var tokenService = ServiceProvider.GetRequiredService<IBifrostTokenService>();
        tokenService.SetMsalToken(token);
    }

    public void SetTenancyId(Guid tenancyId)
    {
        var tokenService = ServiceProvider.GetRequiredService<IBifrostTokenService>();
        tokenService.SetTenancyId(tenancyId);
    }

    public void SetMsalCredentials(string token, string priverioLicence)
    {
        var tokenService = ServiceProvider.GetRequiredService<IBifrostTokenService>();
        tokenService.SetMsalCredentials(token, priverioLicence);
    }

    public void OnMsalTokenRefresh(Func<Task<string>> onRefresh)
    {
        var tokenService = ServiceProvider.GetRequiredService<IBifrostTokenService>();
        tokenService.OnMsalTokenRefresh(onRefresh);
    }

    /// <summary>
    /// Sends, throws via EnsureSuccessOrThrow on a failed response, then either returns a
    /// ResponseMessage carrying only the status code (body ignored) or deserializes the JSON body;
    /// a null result raises NullReferenceException.
    /// </summary>
    public async Task<TResponse> SendAsync<TResponse>(RequestMessage request,
        CancellationToken cancellationToken = default)
        where TResponse : class
    {
        var response = await SendRequestAsync(request.Message, cancellationToken);
        await EnsureSuccessOrThrow(response);

        if (typeof(TResponse) == typeof(ResponseMessage))
        {
            return new ResponseMessage(response.StatusCode) as TResponse ??
                   throw new InvalidCastException($"Invalid cast to {typeof(TResponse).Name}");
        }
        var parsed = await BifrostJsonSerializer.Deserialize<TResponse>(response.Content, cancellationToken);
        return parsed ?? throw new NullReferenceException("The response data is null");
    }

    /// <summary>
    /// Skips the status check and deserialization; the caller receives the raw response and is
    /// responsible for disposing it.
    /// </summary>
    public async Task<HttpResponseMessage> SendRawAsync(RequestMessage request,
        CancellationToken cancellationToken = default)
    {
        return await SendRequestAsync(request.Message, cancellationToken);
    }

    /// <summary>
    /// Null values are skipped without consuming the leading "?", because isFirst is cleared only
    /// after an append: {a=1, b=null, c="x y"} yields "?a=1&amp;c=x%20y", and an empty or all-null
    /// dictionary yields "". Values use ToString, so numbers and dates follow the current culture.
    /// </summary>
    public static string BuildQueryParams(Dictionary<string, object> queryParams)
    {
        StringBuilder sb = new StringBuilder();
        bool isFirst = true;
        foreach (var param in queryParams)
        {
            if (param.Value is null) continue;
            sb.Append(isFirst ? "?" : "&");
            sb.Append($"{Uri.EscapeDataString(param.Key)}={Uri.EscapeDataString(param.Value.ToString() ?? string.Empty)}");
            isFirst = false;
        }
        return sb.ToString();
    }

    public static RequestMessage CreateRequest(HttpMethod method,
        string path,
        string version,
        bool allowBatching,
        object? body = null,
        string? contentType = null,
        bool isAnonymous = false,
        bool isOfflineCapable = false,
        string? offlineSigningKey = null)
    {
        // The path is prefixed via ToVersionedPath unless version is empty.
        var request = new HttpRequestMessage(method, GetVersionPrefix(path, version));

        // Flags ride in HttpRequestMessage.Options, where message handlers can read them; each is
        // set only when true or non-empty.
        if (isAnonymous)
        {
            request.Options.Set(new HttpRequestOptionsKey<bool>("BriteNex.IsAnonymous"), true);
        }

        if (isOfflineCapable)
        {
            request.Options.Set(new HttpRequestOptionsKey<bool>("BriteNex.IsOfflineCapable"), true);
        }

        if (!string.IsNullOrEmpty(offlineSigningKey))
        {
            request.Options.Set(new HttpRequestOptionsKey<string>("BriteNex.OfflineSigningKey"), offlineSigningKey);
        }

        // A bodyless request returns before any contract versioning or content is set.
        if(body is null)
        {
            return new RequestMessage(request, allowBatching);
        }

        // The version is stamped into contract metadata before serialization, so it appears in the
        // JSON.
        if(body is IContract contract)
        {
            SetContractVersion(contract, version);
        }

        // Only an exact "multipart/form-data" match yields form content; any other value,
        // including null or "text/plain", is sent as UTF-8 application/json.
        request.Content = contentType == "multipart/form-data"
            ? ConvertToFormDataContent(body)
            : new StringContent(JsonSerializer.Serialize(body, requestSerializerOptions), Encoding.UTF8,
                "application/json");

        return new RequestMessage(request, allowBatching);
    }

    /// <summary>
    /// Recursively stamps versions: the root contract gets the given version, and each nested
    /// contract or contract list gets its property's ExpandVersion when one matches, else the
    /// parent's. Example: version "v2" with a property attributed ObjectVersion "v2", ExpandVersion
    /// "v1" gives that child "v1", and its own children are then matched against "v1".
    /// </summary>
    private static void SetContractVersion(IContract contract, string version)
    {
        contract.ContractMetadata["version"] = version;

        foreach (var property in contract.GetType().GetProperties())
        {
            if (property.GetValue(contract) is IEnumerable<IContract> items)
            {
                foreach (var item in items)
                {
                    SetContractVersion(item, GetPropertyVersion(property));
                }
            }

            if (property.GetValue(contract) is IContract obj)
            {
                SetContractVersion(obj, GetPropertyVersion(property));
            }
        }

        string GetPropertyVersion(global::System.Reflection.PropertyInfo property)
        {
            // Matching is case-insensitive; with no match the current version carries down
            // unchanged.
            var expandAttribute = property
                .GetCustomAttributes<ExpandVersionAttribute>()
                .FirstOrDefault(a => string.Equals(a.ObjectVersion, version, StringComparison.OrdinalIgnoreCase));

            return expandAttribute?.ExpandVersion ?? version;
        }
    }

    /// <summary>
    /// Only top-level public properties become parts, named by the CLR property name. Properties
    /// marked JsonIgnore and null values are dropped, files become stream parts, and values of
    /// types outside IsValidMultipartFormDataType are dropped silently.
    /// </summary>
    private static MultipartFormDataContent ConvertToFormDataContent(object body)
    {
        var content = new MultipartFormDataContent();

        foreach (var prop in body.GetType().GetProperties())
        {
            if (prop.GetCustomAttributes(typeof(JsonIgnoreAttribute), true).Length > 0)
            {
                continue;
            }

            var value = prop.GetValue(body);

            if (value is null)
            {
                continue;
            }

            if (value is IFormFile formFile)
            {
                // The opened stream is owned by the StreamContent, which disposes it when the
                // multipart content is disposed.
                var stream = formFile.OpenReadStream();
                var streamContent = new StreamContent(stream);
                streamContent.Headers.ContentType = new MediaTypeHeaderValue(formFile.ContentType);
                content.Add(streamContent, prop.Name, formFile.FileName);
            }
            else
            {
                if (!IsValidMultipartFormDataType(prop.PropertyType))
                {
                    continue;
                }

                // ToString is culture-dependent, so a DateTime or decimal part is formatted in the
                // current culture.
                content.Add(new StringContent(value.ToString() ?? string.Empty), prop.Name);
            }
        }

        return content;
    }

    private static bool IsValidMultipartFormDataType(Type type)
    {
        // IsPrimitive covers int, bool, double and char but not decimal, DateTime or Guid, hence
        // the explicit checks.
        if(type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
           type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) ||
           type == typeof(Guid))
        {
            return true;
        }

        // Unwraps Nullable<T>: int? checks int and passes; a non-nullable complex type gives null
        // and fails.
        var underlyingType = Nullable.GetUnderlyingType(type);

        return underlyingType != null && IsValidMultipartFormDataType(underlyingType);
    }

    private static string GetVersionPrefix(string? path, string version)
    {
        // With an empty version the path is returned unchanged.
        return string.IsNullOrEmpty(version) ? path : path.ToVersionedPath(version);
    }

    private static async Task EnsureSuccessOrThrow(HttpResponseMessage response) =>
        await ResponseExceptionHandler.EnsureSuccessOrThrowAsync(response);

    private async Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request,
        CancellationToken cancellationToken = default)
    {
        return _harCaptureService == null
            ? await ResponseExceptionHandler.ExecuteWithNetworkHandlingAsync(
                () => HttpClient.SendAsync(request, cancellationToken))
            : await SendRequestWithHarCaptureAsync(request, cancellationToken);
    }

    private async Task<HttpResponseMessage> SendRequestWithHarCaptureAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        if (_harCaptureService == null)
        {
            return await ResponseExceptionHandler.ExecuteWithNetworkHandlingAsync(
                () => HttpClient.SendAsync(request, cancellationToken));
        }

        // The stopwatch spans HAR request conversion, the send and HAR response conversion, so
        // Time and Wait both include conversion work; Receive is fixed at 0.
        var startedDateTime = DateTime.UtcNow;
        var stopwatch = global::System.Diagnostics.Stopwatch.StartNew();

        // Captured before sending, while the request content is still available to read.
        var harRequest = await request.ToHarRequestAsync(HttpClient.BaseAddress, cancellationToken);

        var response = await ResponseExceptionHandler.ExecuteWithNetworkHandlingAsync(
            () => HttpClient.SendAsync(request, cancellationToken));

        // If the send throws, no entry is recorded and the exception propagates.
        var harResponse = await response.ToHarResponseAsync(cancellationToken);

        stopwatch.Stop();

        var entry = new HarEntry
        {
            StartedDateTime = startedDateTime,
            Time = stopwatch.Elapsed.TotalMilliseconds,
            Request = harRequest,
            Response = harResponse,
            Timings = new HarTimings
            {
                Wait = stopwatch.Elapsed.TotalMilliseconds,
                Receive = 0
            }
        };

        // Awaited before returning, so the entry is stored before the caller sees the response;
        // cancellation here can throw even though a response arrived.
        await _harCaptureService.AddEntryAsync(entry, cancellationToken);

        return response;
    }
}
