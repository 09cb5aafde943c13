/*
 * Fetches a version string from an HTTPS endpoint and turns it into a four-part version, retrying
 * transient failures with a doubling delay. PollAsync checks the URL and hands sending to
 * SendWithRetryAsync, which returns either the final response or a failure reason. PollAsync owns
 * that response and disposes it, then checks the status and parses the body. Waiting goes through
 * the injectable delay function, so retries can be driven without real time passing.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

public sealed class ChannelVersionPoller : IChannelVersionPoller
{
    private readonly HttpClient _httpClient;
    /// <summary>
    /// Counts retries after the first attempt, with negatives clamped to 0, so total attempts are
    /// this value plus one and 0 means a single try.
    /// </summary>
    private readonly int _maxRetries;
    /// <summary>
    /// A negative setting is clamped to zero, and a zero delay stays zero for every retry because
    /// the doubling step skips it.
    /// </summary>
    private readonly TimeSpan _initialRetryDelay;
    private readonly Func<TimeSpan, CancellationToken, Task> _delayAsync;

    public ChannelVersionPoller(
        HttpClient httpClient,
        UpdaterOptions options,
        Func<TimeSpan, CancellationToken, Task>? delayAsync = null)
    {
        _httpClient = httpClient;
        _maxRetries = Math.Max(0, options.RetriableHttpMaxRetries);
        _initialRetryDelay = options.RetriableHttpInitialDelay < TimeSpan.Zero
            ? TimeSpan.Zero
            : options.RetriableHttpInitialDelay;
        _delayAsync = delayAsync ?? ((delay, cancellationToken) => Task.Delay(delay, cancellationToken));
    }

    public async Task<VersionPollResult> PollAsync(string versionUrl, CancellationToken cancellationToken)
    {
        // Relative or malformed URLs fail here as a result rather than an exception, before any
        // request is sent.
        if (!Uri.TryCreate(versionUrl, UriKind.Absolute, out var uri))
        {
            return VersionPollResult.Fail($"Version URL '{versionUrl}' is invalid.");
        }
        if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            return VersionPollResult.Fail("Version URL must use HTTPS.");
        }

        var requestResult = await SendWithRetryAsync(uri, cancellationToken).ConfigureAwait(false);
        if (!requestResult.Success)
        {
            return VersionPollResult.Fail(requestResult.Reason);
        }

        // Response is non-null here because the Ok factory is the only path that sets Success and
        // it always carries a response.
        using var response = requestResult.Response!;
        // Statuses reaching this point are either non-retriable ones or retriable ones left over
        // once retries ran out, such as a 503 on the last attempt.
        if (!response.IsSuccessStatusCode)
        {
            return VersionPollResult.Fail(MapHttpFailure(response.StatusCode, response.ReasonPhrase));
        }

        var body = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
        var raw = body.Trim();
        var segments = raw.Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (segments.Length != 4)
        {
            return VersionPollResult.Fail($"Version '{raw}' must be in major.minor.build.patch format.", raw);
        }

        // The whole trimmed string is parsed, not the segments, so non-numeric or malformed parts
        // are rejected here.
        if (!System.Version.TryParse(raw, out var parsedVersion))
        {
            return VersionPollResult.Fail($"Version '{raw}' is not parsable.", raw);
        }

        return VersionPollResult.Ok(parsedVersion, raw);
    }

    private async Task<HttpRequestExecutionResult> SendWithRetryAsync(Uri uri, CancellationToken cancellationToken)
    {
        var retryAttempt = 0;
        var delay = _initialRetryDelay;

        while (true)
        {
            // Caller cancellation throws rather than returning a failure result.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage? response = null;
            try
            {
                response = await _httpClient
                    .GetAsync(uri, cancellationToken)
                    .ConfigureAwait(false);

                // Any non-retriable status, success included, is returned at once; a retriable one
                // is also returned once retries are used up, so PollAsync can report the real
                // status.
                if (!IsRetriableStatusCode(response.StatusCode)
                    || retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Ok(response);
                }

                // The discarded retriable response is disposed before the next attempt, because
                // only the returned response is disposed by the caller.
                response.Dispose();
            }
            catch (TaskCanceledException ex) when (!cancellationToken.IsCancellationRequested)
            {
                if (retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Fail(
                        "version-poll-timeout",
                        $"Version poll timed out after {retryAttempt + 1} attempt(s): {ex.Message}");
                }
            }
            catch (HttpRequestException ex)
            {
                if (retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Fail(
                        "version-poll-request-failed",
                        $"Version poll failed after {retryAttempt + 1} attempt(s): {ex.Message}");
                }
            }

            // Example: initial delay 1s and 3 retries give waits of 1s, 2s and 4s between four
            // attempts, and a final failure reads "after 4 attempt(s)".
            retryAttempt += 1;
            await _delayAsync(delay, cancellationToken).ConfigureAwait(false);
            delay = delay == TimeSpan.Zero
                ? TimeSpan.Zero
                : TimeSpan.FromTicks(delay.Ticks * 2);
        }
    }

    /// <summary>
    /// Retries only 429, 502, 503 and 504; a 500 is returned at once.
    /// </summary>
    private static bool IsRetriableStatusCode(HttpStatusCode statusCode)
    {
        return statusCode == HttpStatusCode.TooManyRequests
            || (int)statusCode is 502 or 503 or 504;
    }

    /// <summary>
    /// Builds the failure text, e.g. 404 with no reason phrase gives "Version poll failed with not
    /// found 404 (Unknown)."
    /// </summary>
    private static string MapHttpFailure(HttpStatusCode statusCode, string? reasonPhrase)
    {
        var status = $"{(int)statusCode} ({reasonPhrase ?? "Unknown"})";
        return statusCode switch
        {
            HttpStatusCode.BadRequest => $"Version poll failed with bad request {status}.",
            HttpStatusCode.Unauthorized => $"Version poll failed with unauthorized {status}.",
            HttpStatusCode.Forbidden => $"Version poll failed with forbidden {status}.",
            HttpStatusCode.NotFound => $"Version poll failed with not found {status}.",
            HttpStatusCode.ProxyAuthenticationRequired => $"Version poll failed with proxy authentication required {status}.",
            HttpStatusCode.Conflict => $"Version poll failed with conflict {status}.",
            HttpStatusCode.TooManyRequests => $"Version poll failed with too many requests {status}.",
            HttpStatusCode.InternalServerError => $"Version poll failed with internal server error {status}.",
            HttpStatusCode.BadGateway => $"Version poll failed with bad gateway {status}.",
            HttpStatusCode.ServiceUnavailable => $"Version poll failed with service unavailable {status}.",
            HttpStatusCode.GatewayTimeout => $"Version poll failed with gateway timeout {status}.",
            _ => $"Version poll failed with status {status}.",
        };
    }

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
