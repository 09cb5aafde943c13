/*
 * Fetches a tenancy's default updater policy from a local JSON file or from an HTTPS endpoint
 * keyed by license key, and parses it into an UpdaterPolicyDefinition wrapped in a
 * PolicyReadResult. GetTenancyDefaultPolicyAsync picks the source from the configured mode. The
 * API path checks the key and endpoint, sends a GET that is retried on throttling and gateway
 * statuses, timeouts and request exceptions, and maps HTTP failures to coded results. Both paths
 * end in ParsePolicy, which unwraps optional envelopes, reads each field under several accepted
 * names and layouts using case-insensitive lookup, and stops at the first malformed field. Most
 * failures come back as coded results, while cancellation by the caller propagates as an
 * exception.
 */
using System.Net;
using System.Text.Json;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Holds only settings copied from the options at construction, so one instance can serve repeated
/// calls. No per-call state is kept between requests.
/// </summary>
public sealed class TenancyDefaultPolicyProvider : ITenancyDefaultPolicyProvider
{
    private readonly HttpClient _httpClient;
    private readonly string _endpointTemplate;
    private readonly PolicySourceMode _policySourceMode;
    private readonly string _localPolicyResponsePath;
    /// <summary>
    /// Number of extra attempts after the first one. A value of 2 allows up to three GET requests.
    /// </summary>
    private readonly int _maxRetries;
    /// <summary>
    /// Wait before the first retry. It doubles after each retry unless it is zero.
    /// </summary>
    private readonly TimeSpan _initialRetryDelay;
    /// <summary>
    /// Wait function used between retries. A caller can pass a replacement, for instance one that
    /// completes at once.
    /// </summary>
    private readonly Func<TimeSpan, CancellationToken, Task> _delayAsync;

    public TenancyDefaultPolicyProvider(
        HttpClient httpClient,
        UpdaterOptions options,
        Func<TimeSpan, CancellationToken, Task>? delayAsync = null)
    {
        _httpClient = httpClient;
        _endpointTemplate = options.TenancyPolicyEndpointTemplate;
        _policySourceMode = options.PolicySourceMode;
        _localPolicyResponsePath = options.LocalPolicyResponsePath;
        // Negative settings clamp to 0, which means one attempt and no retries.
        _maxRetries = Math.Max(0, options.RetriableHttpMaxRetries);
        // A negative delay becomes zero. Because SendWithRetryAsync never doubles zero, retries
        // then follow each other with no wait.
        _initialRetryDelay = options.RetriableHttpInitialDelay < TimeSpan.Zero
            ? TimeSpan.Zero
            : options.RetriableHttpInitialDelay;
        _delayAsync = delayAsync ?? ((delay, token) => Task.Delay(delay, token));
    }

    public async Task<PolicyReadResult> GetTenancyDefaultPolicyAsync(string licenseKey, CancellationToken cancellationToken)
    {
        // Any mode other than Local, including an undefined enum value, takes the API path.
        return _policySourceMode switch
        {
            PolicySourceMode.Local => await GetLocalPolicyAsync(cancellationToken).ConfigureAwait(false),
            _ => await GetApiPolicyAsync(licenseKey, cancellationToken).ConfigureAwait(false)
        };
    }

    /// <summary>
    /// A missing path or missing file counts as NotConfigured. Access and I/O errors during the
    /// read count as Fail. A file deleted between the existence check and the read raises
    /// FileNotFoundException, which is an IOException, so it lands in the read-failed branch.
    /// </summary>
    private async Task<PolicyReadResult> GetLocalPolicyAsync(CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(_localPolicyResponsePath))
        {
            return PolicyReadResult.NotConfigured(
                "local-policy-path-missing",
                "LocalPolicyResponsePath is not configured.");
        }

        if (!File.Exists(_localPolicyResponsePath))
        {
            return PolicyReadResult.NotConfigured(
                "local-policy-file-missing",
                $"Local policy file '{_localPolicyResponsePath}' was not found.");
        }

        string rawPolicy;
        try
        {
            rawPolicy = await File.ReadAllTextAsync(_localPolicyResponsePath, cancellationToken).ConfigureAwait(false);
        }
        catch (UnauthorizedAccessException ex)
        {
            return PolicyReadResult.Fail(
                "local-policy-access-denied",
                $"Unable to read local policy file: {ex.Message}");
        }
        catch (IOException ex)
        {
            return PolicyReadResult.Fail(
                "local-policy-read-failed",
                $"Unable to read local policy file: {ex.Message}");
        }

        // Local files go through the same parser as API bodies, so they must follow the same JSON
        // contract.
        return ParsePolicy(rawPolicy);
    }

    private async Task<PolicyReadResult> GetApiPolicyAsync(string licenseKey, CancellationToken cancellationToken)
    {
        // The key is checked before the endpoint. A blank key therefore gives Fail even when no
        // endpoint is configured.
        if (string.IsNullOrWhiteSpace(licenseKey))
        {
            return PolicyReadResult.Fail(
                "tenancy-policy-license-missing",
                "License key is missing.");
        }
        if (string.IsNullOrWhiteSpace(_endpointTemplate))
        {
            return PolicyReadResult.NotConfigured(
                "tenancy-policy-endpoint-missing",
                "TenancyPolicyEndpointTemplate is not configured.");
        }

        var endpoint = BuildEndpoint(_endpointTemplate, licenseKey);
        if (!Uri.TryCreate(endpoint, UriKind.Absolute, out var uri))
        {
            return PolicyReadResult.Fail(
                "tenancy-policy-endpoint-invalid",
                $"Policy endpoint '{endpoint}' is invalid.");
        }

        // Any scheme other than https is rejected, including plain http, before a request is sent.
        if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            return PolicyReadResult.Fail(
                "tenancy-policy-endpoint-non-https",
                "Policy endpoint must use HTTPS.");
        }

        // A non-success result here means every attempt threw. HTTP error statuses arrive as a
        // successful execution holding the response.
        var response = await SendWithRetryAsync(uri, cancellationToken).ConfigureAwait(false);
        if (!response.Success)
        {
            return PolicyReadResult.Fail(response.Code, response.Reason);
        }

        // Response is non-null whenever Success is true. The using declaration disposes it on
        // every return below.
        using var httpResponse = response.Response!;
        // 404 means the tenant has no policy, so it is reported as NotConfigured rather than as a
        // failure. This case is handled before MapHttpFailure, which never sees it from here.
        if (httpResponse.StatusCode == HttpStatusCode.NotFound)
        {
            return PolicyReadResult.NotConfigured(
                "tenancy-policy-not-found",
                $"No tenancy policy found for license '{licenseKey}'.");
        }
        // Retriable statuses that survived every retry also end up here. For example, a third 503
        // in a row becomes tenancy-policy-service-unavailable.
        if (!httpResponse.IsSuccessStatusCode)
        {
            return MapHttpFailure(httpResponse.StatusCode, httpResponse.ReasonPhrase);
        }

        // Only a 2xx body reaches the parser. The read uses the caller's token.
        var rawPolicy = await httpResponse.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
        return ParsePolicy(rawPolicy);
    }

    /// <summary>
    /// Loops until it gets a response it can return or runs out of retries. Trace with _maxRetries
    /// 2, a 1s initial delay and three 503 replies: attempt one gets 503, is disposed and waits 1s;
    /// attempt two gets 503, is disposed and waits 2s; attempt three gets 503 and returns Ok
    /// holding that response.
    /// </summary>
    private async Task<HttpRequestExecutionResult> SendWithRetryAsync(Uri uri, CancellationToken cancellationToken)
    {
        var retryAttempt = 0;
        var delay = _initialRetryDelay;
        while (true)
        {
            // Checked at the top of every iteration, so cancellation during a wait stops the loop
            // before the next request.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage? response = null;
            try
            {
                response = await _httpClient.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                // Ok here only means a response arrived. The caller still inspects the status
                // code.
                if (!IsRetriableStatusCode(response.StatusCode) || retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Ok(response);
                }

                // Retriable responses that are discarded are disposed before the next attempt, so
                // only the returned response stays open.
                response.Dispose();
            }
            catch (TaskCanceledException ex) when (!cancellationToken.IsCancellationRequested)
            {
                // HttpClient reports its own timeout as TaskCanceledException. The filter above
                // treats it as a timeout only while the caller's token is not cancelled;
                // cancellation by the caller skips this catch and propagates.
                if (retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Fail(
                        "tenancy-policy-timeout",
                        $"Policy request timed out after {retryAttempt + 1} attempt(s): {ex.Message}");
                }
            }
            catch (HttpRequestException ex)
            {
                // Connection and protocol errors are retried the same way as timeouts. The message
                // counts attempts, so on the first try with no retries it reads "after 1
                // attempt(s)".
                if (retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Fail(
                        "tenancy-policy-request-failed",
                        $"Policy request failed after {retryAttempt + 1} attempt(s): {ex.Message}");
                }
            }

            // The counter moves before the wait, so the checks above compare attempts already made
            // with the allowed retries.
            retryAttempt++;
            await _delayAsync(delay, cancellationToken).ConfigureAwait(false);
            // Doubling gives waits of 1s, 2s, 4s and so on. A zero delay stays zero.
            delay = delay == TimeSpan.Zero
                ? delay
                : TimeSpan.FromTicks(delay.Ticks * 2);
        }
    }

    /// <summary>
    /// Each listed status has its own code and all others share tenancy-policy-http-error. For
    /// example, 500 with no reason phrase gives the text "500 (Unknown)".
    /// </summary>
    private static PolicyReadResult MapHttpFailure(HttpStatusCode statusCode, string? reasonPhrase)
    {
        var statusText = $"{(int)statusCode} ({reasonPhrase ?? "Unknown"})";
        return statusCode switch
        {
            HttpStatusCode.BadRequest => PolicyReadResult.Fail("tenancy-policy-bad-request", $"Policy request returned {statusText}."),
            HttpStatusCode.Unauthorized => PolicyReadResult.Fail("tenancy-policy-unauthorized", $"Policy request returned {statusText}."),
            HttpStatusCode.Forbidden => PolicyReadResult.Fail("tenancy-policy-forbidden", $"Policy request returned {statusText}."),
            HttpStatusCode.ProxyAuthenticationRequired => PolicyReadResult.Fail("tenancy-policy-proxy-auth-required", $"Policy request returned {statusText}."),
            HttpStatusCode.Conflict => PolicyReadResult.Fail("tenancy-policy-conflict", $"Policy request returned {statusText}."),
            HttpStatusCode.TooManyRequests => PolicyReadResult.Fail("tenancy-policy-too-many-requests", $"Policy request returned {statusText}."),
            HttpStatusCode.InternalServerError => PolicyReadResult.Fail("tenancy-policy-internal-server-error", $"Policy request returned {statusText}."),
            HttpStatusCode.BadGateway => PolicyReadResult.Fail("tenancy-policy-bad-gateway", $"Policy request returned {statusText}."),
            HttpStatusCode.ServiceUnavailable => PolicyReadResult.Fail("tenancy-policy-service-unavailable", $"Policy request returned {statusText}."),
            HttpStatusCode.GatewayTimeout => PolicyReadResult.Fail("tenancy-policy-gateway-timeout", $"Policy request returned {statusText}."),
            _ => PolicyReadResult.Fail("tenancy-policy-http-error", $"Policy request returned {statusText}.")
        };
    }

    /// <summary>
    /// Only 429, 502, 503 and 504 are retried. A 500 is returned after the first attempt.
    /// </summary>
    private static bool IsRetriableStatusCode(HttpStatusCode statusCode)
    {
        return statusCode == HttpStatusCode.TooManyRequests
            || statusCode is HttpStatusCode.BadGateway or HttpStatusCode.ServiceUnavailable or HttpStatusCode.GatewayTimeout;
    }

    private static string BuildEndpoint(string endpointTemplate, string licenseKey)
    {
        var encodedKey = Uri.EscapeDataString(licenseKey);
        if (endpointTemplate.Contains("{licenseKey}", StringComparison.OrdinalIgnoreCase))
        {
            // Matching is case-insensitive and replaces every occurrence, so "{LicenseKey}" also
            // works.
            return endpointTemplate.Replace("{licenseKey}", encodedKey, StringComparison.OrdinalIgnoreCase);
        }

        return endpointTemplate.TrimEnd('/') + "/" + encodedKey;
    }

    /// <summary>
    /// Fields are validated in a fixed order. When several are malformed, the first one checked
    /// decides the error code.
    /// </summary>
    private static PolicyReadResult ParsePolicy(string rawPolicy)
    {
        // Whitespace-only bodies fail here and never reach the JSON parser.
        if (string.IsNullOrWhiteSpace(rawPolicy))
        {
            return PolicyReadResult.Fail(
                "tenancy-policy-empty-body",
                "Policy response body is empty.");
        }

        JsonDocument document;
        try
        {
            // Any exception from parsing, not only JsonException, is reported as invalid JSON.
            document = JsonDocument.Parse(rawPolicy);
        }
        catch (Exception ex)
        {
            return PolicyReadResult.Fail(
                "tenancy-policy-json-invalid",
                $"Policy response is not valid JSON: {ex.Message}");
        }

        // JsonElement values become unusable once the document is disposed, so every field is read
        // inside this block.
        using (document)
        {
            // Envelopes are peeled in the fixed order policy, data, policyModel, each only if
            // present as an object. {"data":{"policyModel":{...}}} reaches the inner object, but
            // in {"policyModel":{"data":{...}}} the inner data object is not unwrapped because
            // data is checked first.
            var root = Unwrap(document.RootElement, "policy");
            root = Unwrap(root, "data");
            root = Unwrap(root, "policyModel");

            // Poll interval is also looked up under schedule inside TryReadPollInterval, which is
            // why the schedule block below does not read it.
            var pollInterval = TryReadPollInterval(root, out var pollIntervalError);
            if (pollIntervalError != null)
            {
                return PolicyReadResult.Fail("tenancy-policy-poll-interval-invalid", pollIntervalError);
            }

            var channel = TryReadChannel(root, out var channelError);
            if (channelError != null)
            {
                return PolicyReadResult.Fail("tenancy-policy-channel-invalid", channelError);
            }

            // Non-string and blank values read as absent, without error, and surviving strings are
            // trimmed.
            var versionUrl = TryReadString(root, "versionUrl");
            var msiUrl = TryReadString(root, "msiUrl");
            var msiSha = TryReadString(root, "msiSha256");
            var versionUrlX64 = TryReadString(root, "versionUrlX64");
            var versionUrlArm64 = TryReadString(root, "versionUrlArm64");
            var msiUrlX64 = TryReadString(root, "msiUrlX64");
            var msiUrlArm64 = TryReadString(root, "msiUrlArm64");

            // updateSchedule is an alias that is used only when allowedUpdateHours is absent or
            // empty.
            var allowedUpdateHours = TryReadStringOrArray(root, "allowedUpdateHours")
                ?? TryReadStringOrArray(root, "updateSchedule");
            // When the first name yields null, the second call runs and reassigns the out
            // variable, so the error tested below comes from whichever call ran last.
            var updateOnNextRestart = TryReadBool(root, "updateOnNextRestart", out var updateOnNextRestartError)
                ?? TryReadBool(root, "updateOnPRIVERIORestart", out updateOnNextRestartError);
            if (updateOnNextRestartError != null)
            {
                return PolicyReadResult.Fail(
                    "tenancy-policy-update-on-next-restart-invalid",
                    updateOnNextRestartError);
            }

            var onlyAllowedWhenNoHandlesPresent = TryReadBool(root, "onlyAllowedWhenNoHandlesPresent", out var onlyAllowedWhenNoHandlesPresentError);
            if (onlyAllowedWhenNoHandlesPresentError != null)
            {
                return PolicyReadResult.Fail(
                    "tenancy-policy-only-allowed-when-no-handles-present-invalid",
                    onlyAllowedWhenNoHandlesPresentError);
            }

            var isEnabled = TryReadBool(root, "isEnabled", out var isEnabledError);
            if (isEnabledError != null)
            {
                return PolicyReadResult.Fail("tenancy-policy-is-enabled-invalid", isEnabledError);
            }

            // Any integer is accepted here, including zero and negatives. updateEligibleDelay is
            // an alias.
            var updateNoSoonerThanDays = TryReadIntStrict(root, "updateNoSoonerThanDays", out var updateNoSoonerThanDaysError)
                ?? TryReadIntStrict(root, "updateEligibleDelay", out updateNoSoonerThanDaysError);
            if (updateNoSoonerThanDaysError != null)
            {
                return PolicyReadResult.Fail(
                    "tenancy-policy-update-no-sooner-than-days-invalid",
                    updateNoSoonerThanDaysError);
            }

            // Three alternative names are tried in order. The first one that yields a parsed date
            // wins.
            var releaseTimestamp = TryReadDateTimeOffset(root, "releaseTimestamp", out var releaseTimestampError)
                ?? TryReadDateTimeOffset(root, "releasedAt", out releaseTimestampError)
                ?? TryReadDateTimeOffset(root, "releaseDateUtc", out releaseTimestampError);
            if (releaseTimestampError != null)
            {
                return PolicyReadResult.Fail(
                    "tenancy-policy-release-timestamp-invalid",
                    releaseTimestampError);
            }

            var updateTargetMode = TryReadUpdateTargetMode(root, out var updateTargetModeError);
            if (updateTargetModeError != null)
            {
                return PolicyReadResult.Fail("tenancy-policy-update-to-invalid", updateTargetModeError);
            }

            // targetVersion is an alias of specificVersion.
            var specificVersion = TryReadString(root, "specificVersion")
                ?? TryReadString(root, "targetVersion");

            // Nested envelope:
            // { "updateTarget": { ... }, "schedule": { ... }, "downloadLinks": { ... } }
            if ((versionUrl == null || msiUrl == null || updateTargetMode == null || specificVersion == null)
                && TryGetPropertyIgnoreCase(root, "updateTarget", out var updateTargetNode))
            {
                // This block is entered only when one of versionUrl, msiUrl, update mode or
                // specific version is still missing. It fills only null values, so top-level
                // values win. The hash and architecture URLs inside updateTarget are not read when
                // those four are all present.
                versionUrl ??= TryReadString(updateTargetNode, "versionUrl");
                msiUrl ??= TryReadString(updateTargetNode, "msiUrl");
                msiSha ??= TryReadString(updateTargetNode, "msiSha256");
                versionUrlX64 ??= TryReadString(updateTargetNode, "versionUrlX64");
                versionUrlArm64 ??= TryReadString(updateTargetNode, "versionUrlArm64");
                msiUrlX64 ??= TryReadString(updateTargetNode, "msiUrlX64");
                msiUrlArm64 ??= TryReadString(updateTargetNode, "msiUrlArm64");
                // ??= skips the call when the mode is already known. The error variable then keeps
                // its earlier null value.
                updateTargetMode ??= TryReadUpdateTargetMode(updateTargetNode, out updateTargetModeError);
                if (updateTargetModeError != null)
                {
                    return PolicyReadResult.Fail("tenancy-policy-update-to-invalid", updateTargetModeError);
                }

                specificVersion ??= TryReadString(updateTargetNode, "specificVersion")
                    ?? TryReadString(updateTargetNode, "targetVersion");
            }

            // Normalize '0.0.0' to Latest
            if (string.Equals(specificVersion, "0.0.0", StringComparison.OrdinalIgnoreCase))
            {
                // A specific version of "0.0.0", from either level, forces Latest even when
                // updateTo said specificVersion.
                updateTargetMode = UpdateTargetMode.Latest;
                specificVersion = null;
            }

            // Schedule values fill only what the root level left null, using the same aliases and
            // the same error codes.
            if (TryGetPropertyIgnoreCase(root, "schedule", out var scheduleNode))
            {
                allowedUpdateHours ??= TryReadStringOrArray(scheduleNode, "allowedUpdateHours")
                    ?? TryReadStringOrArray(scheduleNode, "updateSchedule");
                updateOnNextRestart = updateOnNextRestart
                    ?? TryReadBool(scheduleNode, "updateOnNextRestart", out updateOnNextRestartError)
                    ?? TryReadBool(scheduleNode, "updateOnPRIVERIORestart", out updateOnNextRestartError);
                if (updateOnNextRestartError != null)
                {
                    return PolicyReadResult.Fail(
                        "tenancy-policy-update-on-next-restart-invalid",
                        updateOnNextRestartError);
                }

                updateNoSoonerThanDays = updateNoSoonerThanDays
                    ?? TryReadIntStrict(scheduleNode, "updateNoSoonerThanDays", out updateNoSoonerThanDaysError)
                    ?? TryReadIntStrict(scheduleNode, "updateEligibleDelay", out updateNoSoonerThanDaysError);
                if (updateNoSoonerThanDaysError != null)
                {
                    return PolicyReadResult.Fail(
                        "tenancy-policy-update-no-sooner-than-days-invalid",
                        updateNoSoonerThanDaysError);
                }

                onlyAllowedWhenNoHandlesPresent = onlyAllowedWhenNoHandlesPresent
                    ?? TryReadBool(scheduleNode, "onlyAllowedWhenNoHandlesPresent", out onlyAllowedWhenNoHandlesPresentError);
                if (onlyAllowedWhenNoHandlesPresentError != null)
                {
                    return PolicyReadResult.Fail(
                        "tenancy-policy-only-allowed-when-no-handles-present-invalid",
                        onlyAllowedWhenNoHandlesPresentError);
                }
            }

            // Expected layout is {"msi":{"x64":..,"arm64":..},"version":{"x64":..,"arm64":..}}.
            // Only architecture-specific URLs come from here, and only when still unset.
            if (TryGetPropertyIgnoreCase(root, "downloadLinks", out var downloadLinksNode))
            {
                msiUrlX64 ??= TryReadNestedString(downloadLinksNode, "msi", "x64");
                msiUrlArm64 ??= TryReadNestedString(downloadLinksNode, "msi", "arm64");
                versionUrlX64 ??= TryReadNestedString(downloadLinksNode, "version", "x64");
                versionUrlArm64 ??= TryReadNestedString(downloadLinksNode, "version", "arm64");
            }

            // A body with none of the supported fields, such as {} or {"foo":1}, is rejected
            // instead of producing an all-null definition.
            if (pollInterval == null
                && channel == null
                && versionUrl == null
                && msiUrl == null
                && msiSha == null
                && allowedUpdateHours == null
                && updateOnNextRestart == null
                && updateNoSoonerThanDays == null
                && onlyAllowedWhenNoHandlesPresent == null
                && isEnabled == null
                && updateTargetMode == null
                && specificVersion == null
                && releaseTimestamp == null
                && versionUrlX64 == null
                && versionUrlArm64 == null
                && msiUrlX64 == null
                && msiUrlArm64 == null)
            {
                return PolicyReadResult.Fail(
                    "tenancy-policy-contract-unrecognized",
                    "Policy response does not contain any supported policy fields.");
            }

            var definition = new UpdaterPolicyDefinition(
                PollInterval: pollInterval,
                Channel: channel,
                VersionUrl: versionUrl,
                MsiUrl: msiUrl,
                MsiSha256: msiSha,
                AllowedUpdateHours: allowedUpdateHours,
                UpdateOnNextRestart: updateOnNextRestart,
                UpdateNoSoonerThanDays: updateNoSoonerThanDays,
                OnlyAllowedWhenNoHandlesPresent: onlyAllowedWhenNoHandlesPresent,
                IsEnabled: isEnabled,
                UpdateToMode: updateTargetMode,
                SpecificVersion: specificVersion,
                ReleaseTimestampUtc: releaseTimestamp,
                VersionUrlX64: versionUrlX64,
                VersionUrlArm64: versionUrlArm64,
                MsiUrlX64: msiUrlX64,
                MsiUrlArm64: msiUrlArm64);

            return PolicyReadResult.Ok(definition);
        }
    }

    /// <summary>
    /// Returns the named child only when it is an object. Otherwise the element is returned
    /// unchanged, so a string-valued "policy" property is ignored.
    /// </summary>
    private static JsonElement Unwrap(JsonElement root, string propertyName)
    {
        if (TryGetPropertyIgnoreCase(root, propertyName, out var element) && element.ValueKind == JsonValueKind.Object)
        {
            return element;
        }

        return root;
    }

    /// <summary>
    /// Lookup order is pollIntervalMinutes, then updatePollingPeriod on the node, then both names
    /// under schedule, then a pollInterval TimeSpan string. The first name present with an integer
    /// value ends the search, even when that value is not positive.
    /// </summary>
    private static TimeSpan? TryReadPollInterval(JsonElement policyNode, out string? error)
    {
        error = null;
        if (TryReadPositiveMinutes(policyNode, "pollIntervalMinutes", out var parsedPollInterval, out error))
        {
            return parsedPollInterval;
        }

        if (TryReadPositiveMinutes(policyNode, "updatePollingPeriod", out parsedPollInterval, out error))
        {
            return parsedPollInterval;
        }

        // A present but non-integer value such as "abc" makes TryReadPositiveMinutes return false.
        // The search then moves on silently instead of reporting an error.
        if (TryGetPropertyIgnoreCase(policyNode, "schedule", out var scheduleNode))
        {
            if (TryReadPositiveMinutes(scheduleNode, "pollIntervalMinutes", out parsedPollInterval, out error))
            {
                return parsedPollInterval;
            }

            if (TryReadPositiveMinutes(scheduleNode, "updatePollingPeriod", out parsedPollInterval, out error))
            {
                return parsedPollInterval;
            }
        }

        var raw = TryReadString(policyNode, "pollInterval");
        if (raw == null)
        {
            return null;
        }

        // TimeSpan.TryParse accepts "00:30:00" as 30 minutes, while a bare "15" parses as 15 days.
        // Zero or negative spans are rejected.
        if (!TimeSpan.TryParse(raw, out var parsed) || parsed <= TimeSpan.Zero)
        {
            error = $"pollInterval '{raw}' is invalid.";
            return null;
        }

        return parsed;
    }

    /// <summary>
    /// Returns false when the property is missing or not an integer, so the caller tries the next
    /// name. Returns true when an integer was found, with either a result (15 gives 15 minutes) or
    /// an error (0 gives "must be greater than zero").
    /// </summary>
    private static bool TryReadPositiveMinutes(JsonElement node, string propertyName, out TimeSpan? result, out string? error)
    {
        result = null;
        error = null;
        if (!TryReadInt(node, propertyName, out var minutes))
        {
            return false;
        }

        if (minutes <= 0)
        {
            error = $"{propertyName} must be greater than zero.";
            return true;
        }

        result = TimeSpan.FromMinutes(minutes);
        return true;
    }

    private static UpdateChannel? TryReadChannel(JsonElement policyNode, out string? error)
    {
        error = null;
        // Lookup is case-insensitive, so the three names are tried in order and the first
        // non-blank string wins.
        var raw = TryReadString(policyNode, "selectedChannel")
                  ?? TryReadString(policyNode, "channel")
                  ?? TryReadString(policyNode, "Channel");
        if (raw == null)
        {
            return null;
        }

        // " General Availability " normalizes to "generalavailability" and maps to Stable.
        // "Advance-Release Group" becomes "advancereleasegroup" and maps to Beta.
        var normalized = NormalizeChannel(raw);
        return normalized switch
        {
            "stable" or "generalavailability" or "ga" => UpdateChannel.Stable,
            "advancereleasegroup" or "beta" or "arg" => UpdateChannel.Beta,
            "internal" or "alpha" => UpdateChannel.Internal,
            _ => FailChannel(raw, out error)
        };
    }

    /// <summary>
    /// Lowercases the value and drops every character that is not a letter or digit, so spaces,
    /// hyphens and underscores do not affect matching.
    /// </summary>
    private static string NormalizeChannel(string value)
    {
        return new string(value
            .Trim()
            .ToLowerInvariant()
            .Where(char.IsLetterOrDigit)
            .ToArray());
    }

    /// <summary>
    /// Lets the switch expression above set the error and yield null in one arm.
    /// </summary>
    private static UpdateChannel? FailChannel(string rawChannel, out string? error)
    {
        error = $"Channel '{rawChannel}' is invalid.";
        return null;
    }

    private static UpdateTargetMode? TryReadUpdateTargetMode(JsonElement element, out string? error)
    {
        error = null;
        // "Specific Version" and "specific-version" both normalize to "specificversion". Any other
        // non-blank value is an error.
        var raw = TryReadString(element, "updateTo")
                  ?? TryReadString(element, "UpdateTo");
        if (raw == null)
        {
            return null;
        }

        var normalized = NormalizeChannel(raw);
        return normalized switch
        {
            "latest" => UpdateTargetMode.Latest,
            "specificversion" or "specific" => UpdateTargetMode.SpecificVersion,
            _ => FailUpdateTarget(raw, out error)
        };
    }

    private static UpdateTargetMode? FailUpdateTarget(string rawValue, out string? error)
    {
        error = $"UpdateTo value '{rawValue}' is invalid. Expected 'latest' or 'specificVersion'.";
        return null;
    }

    /// <summary>
    /// Null, missing and blank values count as absent. A string that does not parse, or any
    /// non-string such as a number, sets an error. Strings without an offset are taken in the local
    /// time zone by DateTimeOffset.TryParse.
    /// </summary>
    private static DateTimeOffset? TryReadDateTimeOffset(JsonElement element, string propertyName, out string? error)
    {
        error = null;
        if (!TryGetPropertyIgnoreCase(element, propertyName, out var property))
        {
            return null;
        }

        if (property.ValueKind == JsonValueKind.Null)
        {
            return null;
        }

        if (property.ValueKind == JsonValueKind.String)
        {
            var value = property.GetString();
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            if (DateTimeOffset.TryParse(value, out var parsed))
            {
                return parsed;
            }

            error = $"{propertyName} value '{value}' is not a valid date/time.";
            return null;
        }

        error = $"{propertyName} must be a date/time string.";
        return null;
    }

    /// <summary>
    /// A string is trimmed. An array keeps its non-blank string items, trimmed and joined with
    /// commas, so ["a", " ", " b "] gives "a,b". Other kinds, and arrays with nothing usable, read
    /// as absent without error.
    /// </summary>
    private static string? TryReadStringOrArray(JsonElement element, string propertyName)
    {
        if (!TryGetPropertyIgnoreCase(element, propertyName, out var property))
        {
            return null;
        }

        if (property.ValueKind == JsonValueKind.String)
        {
            var value = property.GetString();
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
        }

        if (property.ValueKind != JsonValueKind.Array)
        {
            return null;
        }

        var values = new List<string>();
        foreach (var item in property.EnumerateArray())
        {
            if (item.ValueKind == JsonValueKind.String)
            {
                var value = item.GetString();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    values.Add(value.Trim());
                }
            }
        }

        return values.Count == 0
            ? null
            : string.Join(",", values);
    }

    /// <summary>
    /// Walks the keys one level at a time. Any missing step, or a final value that is not a
    /// non-blank string, yields null.
    /// </summary>
    private static string? TryReadNestedString(JsonElement root, params string[] path)
    {
        var current = root;
        foreach (var key in path)
        {
            if (!TryGetPropertyIgnoreCase(current, key, out var next))
            {
                return null;
            }

            current = next;
        }

        if (current.ValueKind != JsonValueKind.String || string.IsNullOrWhiteSpace(current.GetString()))
        {
            return null;
        }

        return current.GetString()!.Trim();
    }

    private static string? TryReadString(JsonElement element, string propertyName)
    {
        if (!TryGetPropertyIgnoreCase(element, propertyName, out var property))
        {
            return null;
        }

        return property.ValueKind switch
        {
            JsonValueKind.String => string.IsNullOrWhiteSpace(property.GetString()) ? null : property.GetString()!.Trim(),
            _ => null
        };
    }

    /// <summary>
    /// Accepts JSON numbers and numeric strings. 1.5 and values outside the Int32 range fail
    /// through TryGetInt32, and that failure is indistinguishable from absence.
    /// </summary>
    private static bool TryReadInt(JsonElement element, string propertyName, out int value)
    {
        value = 0;
        if (!TryGetPropertyIgnoreCase(element, propertyName, out var property))
        {
            return false;
        }

        return property.ValueKind switch
        {
            JsonValueKind.String => int.TryParse(property.GetString(), out value),
            JsonValueKind.Number => property.TryGetInt32(out value),
            _ => false
        };
    }

    /// <summary>
    /// Unlike TryReadInt, a value that is present but not an integer is an error: 1.5, "abc" and ""
    /// all set the message. An explicit null counts as absent.
    /// </summary>
    private static int? TryReadIntStrict(JsonElement element, string propertyName, out string? error)
    {
        error = null;
        if (!TryGetPropertyIgnoreCase(element, propertyName, out var property))
        {
            return null;
        }

        switch (property.ValueKind)
        {
            case JsonValueKind.Number when property.TryGetInt32(out var numberValue):
                return numberValue;
            case JsonValueKind.String when int.TryParse(property.GetString(), out var stringValue):
                return stringValue;
            case JsonValueKind.Null:
                return null;
            default:
                error = $"{propertyName} value must be an integer.";
                return null;
        }
    }

    /// <summary>
    /// Accepts true and false, integers (nonzero means true), and strings that parse as a boolean
    /// ignoring case or as an integer, so "False", "1" and "0" work. Any other string or kind is an
    /// error, and null is absent.
    /// </summary>
    private static bool? TryReadBool(JsonElement element, string propertyName, out string? error)
    {
        error = null;
        if (!TryGetPropertyIgnoreCase(element, propertyName, out var property))
        {
            return null;
        }

        switch (property.ValueKind)
        {
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            case JsonValueKind.Number when property.TryGetInt32(out var intValue):
                return intValue != 0;
            case JsonValueKind.String:
                var raw = property.GetString();
                if (bool.TryParse(raw, out var parsedBool))
                {
                    return parsedBool;
                }

                if (int.TryParse(raw, out var parsedInt))
                {
                    return parsedInt != 0;
                }

                error = $"{propertyName} value '{raw}' must be boolean-like.";
                return null;
            case JsonValueKind.Null:
                return null;
            default:
                error = $"{propertyName} value must be boolean-like.";
                return null;
        }
    }

    /// <summary>
    /// Returns the first property, in document order, whose name matches ignoring case, so of
    /// {"Channel":..,"channel":..} only the first is seen. Non-objects never match.
    /// </summary>
    private static bool TryGetPropertyIgnoreCase(JsonElement element, string propertyName, out JsonElement property)
    {
        if (element.ValueKind != JsonValueKind.Object)
        {
            property = default;
            return false;
        }

        foreach (var candidate in element.EnumerateObject())
        {
            if (string.Equals(candidate.Name, propertyName, StringComparison.OrdinalIgnoreCase))
            {
                property = candidate.Value;
                return true;
            }
        }

        property = default;
        return false;
    }

    /// <summary>
    /// On Success the Response is set and the caller takes over disposing it. On failure the
    /// Response is null and Code and Reason hold the error.
    /// </summary>
    private sealed record HttpRequestExecutionResult(
        bool Success,
        HttpResponseMessage? Response,
        string Code,
        string Reason)
    {
        public static HttpRequestExecutionResult Ok(HttpResponseMessage response)
            => new(true, response, "ok", "OK");

        public static HttpRequestExecutionResult Fail(string code, string reason)
            => new(false, null, code, reason);
    }
}
