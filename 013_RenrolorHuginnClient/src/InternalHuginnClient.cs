/*
 * Builds and sends the HTTP requests that the generated request nodes produce. CreateRequest turns
 * a method, path, version and optional body into a RequestMessage with a versioned path, option
 * flags and either JSON or multipart content. SendAsync and SendRawAsync pass that message through
 * the injected HttpClient, and SendAsync also checks the status and deserializes the body. The
 * serializer options and contract metadata are static, built once and shared by every instance.
 * Each token-related call resolves IHuginnTokenService from the service provider and hands the
 * work to it.
 */
using System.Linq;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Text.Json;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Extensions;
using BriteNex.OpenApi.Common.Interfaces;
using BriteNex.OpenApi.Common.Serialization;
using Renrolor.Huginn.Client.Authentication;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Options;
using Renrolor.Huginn.Client.Services;
using Renrolor.Platform.Exceptions;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Renrolor.Huginn.Client;

/// <summary>
/// Client for the Huginn service. This class is only used internally and should not be used directly.
/// </summary>
public class InternalHuginnClient : IInternalClient
{
    private static readonly BriteNex.OpenApi.Common.Helpers.ContractMetadataAccessor contractMetadataAccessor;
    private static readonly JsonSerializerOptions requestSerializerOptions;

    /// <summary>
    /// The accessor is passed into the serializer options and then filled with metadata from this
    /// assembly's types, so every request body is serialized with that metadata.
    /// </summary>
    static InternalHuginnClient()
    {
        contractMetadataAccessor = new BriteNex.OpenApi.Common.Helpers.ContractMetadataAccessor();
        requestSerializerOptions = BifrostJsonSerializer.SetClientOptions(BifrostJsonSerializer.CreateOptions(), contractMetadataAccessor);
        contractMetadataAccessor.BuildMetadata(typeof(InternalHuginnClient).Assembly);
    }

    /// <summary>
    /// new Uri throws if BaseUrl is null or not absolute. When no SessionId is configured, a fresh
    /// Guid is sent in the header but is not written back to Options, so Options.SessionId stays
    /// null.
    /// </summary>
    public InternalHuginnClient(HttpClient httpClient, IOptions<HuginnClientOptions> options, IServiceProvider serviceProvider)
    {
        HttpClient = httpClient;
        ServiceProvider = serviceProvider;
        HttpClient.BaseAddress = new Uri(options.Value.BaseUrl);
        Options = options.Value;
        var sessionId = Options.SessionId ?? Guid.NewGuid();
        HttpClient.DefaultRequestHeaders.Add("welteria-session-id", sessionId.ToString());
    }

    internal HttpClient HttpClient { get; set; }
    internal HuginnClientOptions Options { get; }
    internal IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Options is the same instance that request senders copy, so they see the new id. Remove comes
    /// first because DefaultRequestHeaders.Add appends a value; without it the header would carry
    /// both the old and the new id.
    /// </summary>
    public void SetSessionId(Guid sessionId)
    {
        Options.SessionId = sessionId;
        HttpClient.DefaultRequestHeaders.Remove("welteria-session-id");
        HttpClient.DefaultRequestHeaders.Add("welteria-session-id", sessionId.ToString());
    }

    /// <summary>
    /// The token service is registered as a singleton, so every call here and in the MSAL methods
    /// below reaches the same instance.
    /// </summary>
    public async Task RefreshAuthTokenAsync()
    {
        var tokenService = ServiceProvider.GetRequiredService<IHuginnTokenService>();
        await tokenService.RefreshTokenAsync();
    }

    public void SetMsalToken(string token)
    {
        var tokenService = ServiceProvider.GetRequiredService<IHuginnTokenService>();
        tokenService.SetMsalToken(token);
    }

    public void SetMsalCredentials(string token, string priverioLicence)
    {
        var tokenService = ServiceProvider.GetRequiredService<IHuginnTokenService>();
        tokenService.SetMsalCredentials(token, priverioLicence);
    }

    public void OnMsalTokenRefresh(Func<Task<string>> onRefresh)
    {
        var tokenService = ServiceProvider.GetRequiredService<IHuginnTokenService>();
        tokenService.OnMsalTokenRefresh(onRefresh);
    }

    public void InitializeGcrConfiguration(Guid tenancyId, string gcrRelativeTempFolder)
    {
    }

    public ValueTask SaveHarFileAsync(string path, CancellationToken cancellationToken = default)
    {
        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// The status is checked before any deserialization, so error responses throw and are never
    /// parsed. For ResponseMessage only the status code is kept and the body is not read. Any other
    /// type must deserialize to non-null, or a NullReferenceException is thrown.
    /// </summary>
    public async Task<TResponse> SendAsync<TResponse>(RequestMessage request, CancellationToken cancellationToken = default)
        where TResponse : class
    {
        var response = await SendRequestAsync(request.Message, cancellationToken);
        await EnsureSuccessOrThrow(response);

        // Handle raw data return type
        if (typeof(TResponse) == typeof(ResponseMessage))
        {
            return new ResponseMessage(response.StatusCode) as TResponse ?? throw new InvalidCastException("Invalid cast to " + typeof(TResponse).Name);
        }

        var responseData = await BifrostJsonSerializer.Deserialize<TResponse>(response.Content, cancellationToken);

        if (responseData == null)
        {
            throw new NullReferenceException("The response data is null");
        }

        return responseData;
    }

    public async Task<HttpResponseMessage> SendRawAsync(RequestMessage request, CancellationToken cancellationToken = default)
    {
        return await SendRequestAsync(request.Message, cancellationToken);
    }

    /// <summary>
    /// Entries with null values are skipped, and the first kept entry gets '?' while later ones get
    /// '&amp;'. For example, {a:1, b:null, c:"x y"} gives "?a=1&amp;c=x%20y". An empty or all-null
    /// dictionary gives "".
    /// </summary>
    public static string BuildQueryParams(Dictionary<string, object> queryParams)
    {
        var queryString = new StringBuilder();
        var first = true;

        foreach (var param in queryParams)
        {
            if (param.Value == null)
            {
                continue;
            }

            queryString.Append(first ? "?" : "&");
            queryString.Append($"{Uri.EscapeDataString(param.Key)}={Uri.EscapeDataString(param.Value.ToString() ?? string.Empty)}");
            first = false;
        }

        return queryString.ToString();
    }

    /// <summary>
    /// The flags are stored as typed entries in request.Options, where handlers in the HttpClient
    /// pipeline can read them. With no body, the request has no content.
    /// </summary>
    public static RequestMessage CreateRequest(HttpMethod method, string path, string version, bool allowBatching, object? body = null, string? contentType = null, bool isAnonymous = false, bool isOfflineCapable = false, string? offlineSigningKey = null)
    {
        var request = new HttpRequestMessage(method, GetVersionPrefix(path, version));

        if (isAnonymous)
        {
            request.Options.Set(new HttpRequestOptionsKey<bool>("Cor.Huginn.IsAnonymous"), true);
        }

        if (isOfflineCapable)
        {
            request.Options.Set(new HttpRequestOptionsKey<bool>("Cor.Huginn.IsOfflineCapable"), true);
        }

        if (!string.IsNullOrEmpty(offlineSigningKey))
        {
            request.Options.Set(new HttpRequestOptionsKey<string>("Cor.Huginn.OfflineSigningKey"), offlineSigningKey);
        }

        if (body != null && body is IContract contract)
        {
            // Versions are stamped into the contract before it is serialized below, so the stamped
            // metadata is in place when the body is written.
            SetContractVersion(contract, version);
        }

        if (body == null)
        {
            return new RequestMessage(request, allowBatching);
        }

        // Only the exact string "multipart/form-data" selects form content. Any other contentType,
        // including null, produces UTF-8 JSON.
        request.Content = contentType == "multipart/form-data"
            ? ConvertToFormDataContent(body)
            : new StringContent(JsonSerializer.Serialize(body, requestSerializerOptions), Encoding.UTF8, "application/json");

        return new RequestMessage(request, allowBatching);
    }

    public void SetTenancyId(Guid tenancyId)
    {
        var tokenService = ServiceProvider.GetRequiredService<IHuginnTokenService>();
        tokenService.SetTenancyId(tenancyId);
    }

    /// <summary>
    /// Writes the version into this contract, then walks every public property, recursing into
    /// single nested contracts and into collections of contracts. No visited set is kept, so the
    /// object graph must not loop back on itself.
    /// </summary>
    private static void SetContractVersion(IContract contract, string version)
    {
        contract.ContractMetadata["version"] = version;

        // Recursively set version for nested contracts
        foreach (var property in contract.GetType().GetProperties())
        {
            if (property.GetValue(contract) is IEnumerable<IContract> nestedContracts)
            {
                foreach (var nestedContract in nestedContracts)
                {
                    SetContractVersion(nestedContract, GetNestedContractVersion(property));
                }
            }

            if (property.GetValue(contract) is IContract singleContract)
            {
                SetContractVersion(singleContract, GetNestedContractVersion(property));
            }
        }

        return;

        // Picks the ExpandVersion of the first attribute whose ObjectVersion matches the parent's
        // version, ignoring case, and otherwise keeps the parent's version. For example, with
        // parent "2" and an attribute (ObjectVersion "2", ExpandVersion "1"), the nested contract
        // gets "1".
        string GetNestedContractVersion(PropertyInfo property)
        {
            // Check if the property has an ExpandVersionAttribute
            var expandVersionAttribute = property.GetCustomAttributes<ExpandVersionAttribute>().FirstOrDefault(a => string.Equals(a.ObjectVersion, version, StringComparison.OrdinalIgnoreCase));

            return expandVersionAttribute?.ExpandVersion ?? version;
        }
    }

    /// <summary>
    /// Each public property becomes one part named exactly after the property. An IFormFile is
    /// streamed with its file name and content type. Null values are skipped, and any other value
    /// is sent as its ToString text.
    /// </summary>
    private static MultipartFormDataContent ConvertToFormDataContent(object body)
    {
        var formContent = new MultipartFormDataContent();

        foreach (var property in body.GetType().GetProperties())
        {
            var value = property.GetValue(body);

            if (value is IFormFile fileContent)
            {
                var streamContent = new StreamContent(fileContent.OpenReadStream());
                streamContent.Headers.ContentType = new MediaTypeHeaderValue(fileContent.ContentType);
                formContent.Add(streamContent, property.Name, fileContent.FileName);
                continue;
            }

            if (value == null)
            {
                continue;
            }

            formContent.Add(new StringContent(value.ToString() ?? string.Empty), property.Name);
        }

        return formContent;
    }

    /// <summary>
    /// A null or empty version leaves the path unchanged, so unversioned routes pass straight
    /// through.
    /// </summary>
    private static string GetVersionPrefix(string path, string version)
    {
        return string.IsNullOrEmpty(version)
            ? path
            : path.ToVersionedPath(version);
    }

    private static async Task EnsureSuccessOrThrow(HttpResponseMessage response)
    {
        await ResponseExceptionHandler.EnsureSuccessOrThrowAsync(response);
    }

    /// <summary>
    /// The message is sent as built. Network failures are handled by ResponseExceptionHandler,
    /// while status codes are checked separately by callers such as SendAsync.
    /// </summary>
    private async Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request, CancellationToken cancellationToken = default)
    {
        return await ResponseExceptionHandler.ExecuteWithNetworkHandlingAsync(() => HttpClient.SendAsync(request, cancellationToken));
    }
}
