/*
 * Turns a finished HTTP response into an HttpTelemetryEvent and passes it to
 * HttpTelemetryEventDelegate. The HttpInternalContext stored in the request's options supplies the
 * retry count and the provider, endpoint, backend and category fields. Selected response headers
 * supply request ids, rate-limit values and a diagnostic block, which are serialized with the
 * drive id into one JSON metadata string. A null response or a missing internal context logs a
 * warning and raises no event.
 */
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Http;
using Lanlalor.Providers.Types.Models;
using System.Text.Json;

namespace Priverio.Providers.ProviderManager;

public class HttpTelemetryDispatcher : IHttpTelemetryDispatcher
{
    private const string RequestIdHeader = "request-id";
    private const string ClientRequestIdHeader = "client-request-id";
    private const string RateLimitLimitHeader = "ratelimit-limit";
    private const string RateLimitRemainingHeader = "ratelimit-remaining";
    private const string RateLimitResetHeader = "ratelimit-reset";
    private const string RetryAfterInSecondsHeader = "retry-after";
    private const string MSGraphDiagnosticHeader = "x-ms-ags-diagnostic";
    private const string LogFormat = "Response from {0} {1} {2} : {3}";
    private const string LoggingCallerName = "HttpTelemetryDispatcher.DispatchHttpTelemetry";
    private readonly ILogger _logger;

    public HttpTelemetryEventDelegate HttpTelemetryEventDelegate { get; set; } = null!;
    public HttpTelemetryDispatcher(ILogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Triggers the action when the telemetry event is dispatched
    /// </summary>
    /// <param name="response">The response which hold the HTTP details</param>
    public void DispatchHttpTelemetry(HttpResponseMessage response)
    {   
        if (response == null)
        {
            _logger.Warning(null, "Did not receive any response object, can't log the http telemetry");
            return;
        }

        var request = response.RequestMessage!;

        // Logged before the context check, so every response with a request gets this trace line
        // even when no event follows.
        _logger.Trace(null, LogFormat, LoggingCallerName, request.Method, request.RequestUri!, response.StatusCode, (int)response.StatusCode);

        // The key name must equal the one used when the context was stored. If the entry is
        // absent, internalContext stays null and the method stops below.
        request.Options.TryGetValue(new HttpRequestOptionsKey<HttpInternalContext>(nameof(HttpInternalContext)), out var internalContext);

        if (internalContext == null)
        {
            _logger.Warning(null, "Missing internal context object, can't log the http telemetry");
            return;
        }

        // RetryContext and TelemetryContext are read without null checks, so both must be set on
        // the stored context.
        var retryAttempt = internalContext.RetryContext.RetryAttempt;
        var applicationId = internalContext.TelemetryContext.ApplicationId;
        var endpointType = internalContext.TelemetryContext.EndpointType;
        var telemetryCategory = internalContext.TelemetryContext.TelemetryCategory.ToString();
        var remoteBackendService = internalContext.TelemetryContext.RemoteBackendService;
        var bifrostDriveId = internalContext.TelemetryContext.BifrostDriveId;
        var telemetryCategoryResourceId = internalContext.TelemetryContext.TelemetryCategoryResourceId;
        var providerTenancyId = internalContext.TelemetryContext.ProviderTenancyId;

        // TryGetValues leaves the out value null when a header is absent, so the ?.FirstOrDefault
        // calls below yield null. A header that appears several times keeps only its first value.
        response.Headers.TryGetValues(RequestIdHeader, out var requestIdValues);
        response.Headers.TryGetValues(ClientRequestIdHeader, out var clientRequestIdValues);
        response.Headers.TryGetValues(RetryAfterInSecondsHeader, out var retryAfterValues);
        response.Headers.TryGetValues(RateLimitLimitHeader, out var rateLimitLimitValues);
        response.Headers.TryGetValues(RateLimitRemainingHeader, out var rateLimitRemainingValues);
        response.Headers.TryGetValues(RateLimitResetHeader, out var rateLimitResetValues);
        response.Headers.TryGetValues(MSGraphDiagnosticHeader, out var msGraphDiagnosticValues);

        var requestId = requestIdValues?.FirstOrDefault();
        var clientRequestId = clientRequestIdValues?.FirstOrDefault();
        var rateLimitLimit = rateLimitLimitValues?.FirstOrDefault();
        var rateLimitRemaining = rateLimitRemainingValues?.FirstOrDefault();
        var rateLimitReset = rateLimitResetValues?.FirstOrDefault();
        var msGraphDiagnostic = msGraphDiagnosticValues?.FirstOrDefault();

        // Avoid serializing a malformed JSON string
        if (msGraphDiagnostic == null)
            msGraphDiagnostic = "{}";

        // Property names become the JSON keys as written, and missing headers appear as null. The
        // diagnostic header is parsed into an object so that it nests as JSON rather than as an
        // escaped string; an absent header gives "msGraphDiagnostic":{}. Text that is not valid
        // JSON makes Deserialize throw JsonException, and the method then exits without raising an
        // event.
        var metadata = JsonSerializer.Serialize(new
        {
            requestId,
            clientRequestId,
            rateLimitLimit,
            rateLimitRemaining,
            rateLimitReset,
            msGraphDiagnostic = JsonSerializer.Deserialize<object>(msGraphDiagnostic),
            bifrostDriveId
        });

        // An absent Retry-After gives 0; otherwise its first value is read as whole seconds, or as
        // the seconds left until its HTTP-date (0 if that date is past or unreadable). A
        // category name that is not an HttpTelemetryCategory becomes Uncategorized.
        var httpTelemetryEvent = new HttpTelemetryEvent()
        {
            Method = request.Method.ToString(),
            RequestType = "PRIVERIOClientProviderRequest",
            ResponseCode = (int?) response?.StatusCode ?? 0,
            ProviderId = applicationId,
            ProviderTenancyId = providerTenancyId,
            RetryAttempt = retryAttempt,
            RetryAfterInSeconds = (retryAfterValues == null || retryAfterValues.FirstOrDefault() == null) ? 0 : int.TryParse(retryAfterValues.FirstOrDefault(), out var retryAfterSeconds) ? retryAfterSeconds : (int)Math.Max(0, ((response.Headers.RetryAfter?.Date ?? DateTimeOffset.UtcNow) - DateTimeOffset.UtcNow).TotalSeconds),
            Metadata = metadata,
            EndpointType = endpointType,
            BackendService = remoteBackendService,
            RequestCategory = Enum.TryParse(telemetryCategory, out HttpTelemetryCategory httpTelemetryCategory) ? httpTelemetryCategory : HttpTelemetryCategory.Unknown,
            CategoryResourceId = telemetryCategoryResourceId,
        };

        // The null-conditional call raises the event only when a handler is attached; otherwise
        // the built event is dropped.
        HttpTelemetryEventDelegate?.Invoke(httpTelemetryEvent);
    }
}
