/*
 * Downloads an artifact over HTTPS to a file path and reports the outcome as an
 * ArtifactDownloadResult with a code and reason instead of throwing. DownloadAsync checks the URI
 * and path, creates the target directory, and then calls SendWithRetryAsync. That method retries
 * connection failures, timeouts and throttling or gateway statuses, waiting longer after each
 * failure. A failing final status is turned into a specific code by MapHttpFailure, and a
 * successful body is streamed straight into the file. Cancellation by the caller is not turned
 * into a result and reaches the caller as an exception.
 */
using System.Net;
using System.Net.Http;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Options;

namespace PRIVERIO.Updater.Service.Services;

public sealed class ArtifactDownloader : IArtifactDownloader
{
    private readonly HttpClient _httpClient;
    private readonly int _maxRetries;
    private readonly TimeSpan _initialRetryDelay;
    /// <summary>
    /// Waits between retries; the constructor falls back to Task.Delay, and a caller-supplied
    /// function can replace it to control or skip the waiting.
    /// </summary>
    private readonly Func<TimeSpan, CancellationToken, Task> _delayAsync;

    public ArtifactDownloader(
        HttpClient httpClient,
        UpdaterOptions options,
        Func<TimeSpan, CancellationToken, Task>? delayAsync = null)
    {
        _httpClient = httpClient;
        // A negative setting is clamped to 0, which means one request and no retries.
        _maxRetries = Math.Max(0, options.RetriableHttpMaxRetries);
        // A negative delay is treated as zero, so retries follow one another without waiting.
        _initialRetryDelay = options.RetriableHttpInitialDelay < TimeSpan.Zero
            ? TimeSpan.Zero
            : options.RetriableHttpInitialDelay;
        _delayAsync = delayAsync ?? ((delay, token) => Task.Delay(delay, token));
    }

    /// <summary>
    /// Every validation, I/O and HTTP failure comes back as a Fail result that carries a code; only
    /// cancellation escapes as an exception.
    /// </summary>
    public async Task<ArtifactDownloadResult> DownloadAsync(
        Uri downloadUri,
        string destinationPath,
        CancellationToken cancellationToken)
    {
        if (downloadUri is null)
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-uri-missing",
                "Download URI is missing.");
        }

        if (!string.Equals(downloadUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-uri-non-https",
                "Artifact download URI must use HTTPS.");
        }

        if (string.IsNullOrWhiteSpace(destinationPath))
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-path-missing",
                "Artifact destination path is missing.");
        }

        // A bare file name such as "payload.msi" has no directory part, so it ends up in the
        // invalid-path branch below.
        var destinationDirectory = Path.GetDirectoryName(destinationPath);
        if (string.IsNullOrWhiteSpace(destinationDirectory))
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-path-invalid",
                $"Artifact destination path '{destinationPath}' is invalid.");
        }

        try
        {
            // This does nothing if the directory already exists, and only access and I/O errors
            // are turned into results.
            Directory.CreateDirectory(destinationDirectory);
        }
        catch (UnauthorizedAccessException exception)
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-directory-access-denied",
                $"Unable to access destination directory '{destinationDirectory}': {exception.Message}",
                destinationPath);
        }
        catch (IOException exception)
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-directory-io-failure",
                $"Unable to prepare destination directory '{destinationDirectory}': {exception.Message}",
                destinationPath);
        }

        var requestResult = await SendWithRetryAsync(downloadUri, cancellationToken).ConfigureAwait(false);
        if (!requestResult.Success)
        {
            // Any code or reason the retry loop leaves null is replaced by a generic
            // request-failed text.
            return ArtifactDownloadResult.Fail(
                requestResult.Code ?? "artifact-download-request-failed",
                requestResult.Reason ?? "Artifact download request failed.",
                destinationPath);
        }

        // Response is set whenever Success is true; the using declaration disposes it on every
        // return below, including the status-failure path.
        using var response = requestResult.Response!;
        // A retriable status such as 503 still arrives here once the retries are used up, and is
        // mapped like any other failure.
        if (!response.IsSuccessStatusCode)
        {
            return MapHttpFailure(response.StatusCode, response.ReasonPhrase, destinationPath);
        }

        try
        {
            await using var responseStream = await response.Content.ReadAsStreamAsync(cancellationToken)
                .ConfigureAwait(false);
            // FileMode.Create overwrites an existing file, and FileShare.None keeps other handles
            // off it while writing. A write failure can leave a partial file behind, which the
            // staging service deletes.
            await using var destinationStream = new FileStream(
                destinationPath,
                FileMode.Create,
                FileAccess.Write,
                FileShare.None,
                bufferSize: 81920,
                useAsync: true);

            // The body is copied in buffered chunks; cancellation during the copy is not caught
            // here and propagates.
            await responseStream.CopyToAsync(destinationStream, cancellationToken).ConfigureAwait(false);
        }
        catch (UnauthorizedAccessException exception)
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-write-access-denied",
                $"Unable to write artifact to '{destinationPath}': {exception.Message}",
                destinationPath);
        }
        catch (IOException exception)
        {
            return ArtifactDownloadResult.Fail(
                "artifact-download-write-io-failure",
                $"I/O failure while writing artifact to '{destinationPath}': {exception.Message}",
                destinationPath);
        }

        return ArtifactDownloadResult.Downloaded(destinationPath);
    }

    /// <summary>
    /// Makes up to _maxRetries + 1 GET requests. With 3 retries and a 1 s initial delay, it waits 1
    /// s, 2 s and 4 s between four attempts and returns whatever the fourth one gives.
    /// </summary>
    private async Task<HttpRequestExecutionResult> SendWithRetryAsync(
        Uri downloadUri,
        CancellationToken cancellationToken)
    {
        var retryAttempt = 0;
        var delay = _initialRetryDelay;

        while (true)
        {
            // Checking at the top of each pass stops the loop between retries as well as before
            // the first request.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage? response = null;

            try
            {
                // ResponseHeadersRead returns as soon as the headers arrive, so the body can be
                // streamed to disk rather than buffered in memory.
                response = await _httpClient.GetAsync(
                    downloadUri,
                    HttpCompletionOption.ResponseHeadersRead,
                    cancellationToken).ConfigureAwait(false);

                // A non-retriable status such as 404 or 200 is handed back at once. A retriable
                // status is handed back only on the last allowed attempt.
                if (!IsRetriableStatusCode(response.StatusCode) || retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Ok(response);
                }

                // The discarded response is disposed so its connection is released before the next
                // attempt.
                response.Dispose();
            }
            catch (TaskCanceledException exception) when (!cancellationToken.IsCancellationRequested)
            {
                if (retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Fail(
                        "artifact-download-timeout",
                        $"Artifact download timed out after {retryAttempt + 1} attempt(s): {exception.Message}");
                }
            }
            catch (HttpRequestException exception)
            {
                if (retryAttempt >= _maxRetries)
                {
                    return HttpRequestExecutionResult.Fail(
                        "artifact-download-request-failed",
                        $"Artifact download request failed after {retryAttempt + 1} attempt(s): {exception.Message}");
                }
            }

            // Both retriable statuses and exceptions on a non-final attempt reach this point.
            retryAttempt += 1;
            await _delayAsync(delay, cancellationToken).ConfigureAwait(false);
            // The delay doubles after each wait: 1 s, then 2 s, then 4 s. A zero delay stays zero.
            delay = delay == TimeSpan.Zero ? TimeSpan.Zero : TimeSpan.FromTicks(delay.Ticks * 2);
        }
    }

    /// <summary>
    /// Only 429, 502, 503 and 504 are retried; 500 and every other status return on the first
    /// attempt.
    /// </summary>
    private static bool IsRetriableStatusCode(HttpStatusCode statusCode)
    {
        return statusCode == HttpStatusCode.TooManyRequests
            || statusCode == HttpStatusCode.BadGateway
            || statusCode == HttpStatusCode.ServiceUnavailable
            || statusCode == HttpStatusCode.GatewayTimeout;
    }

    private static ArtifactDownloadResult MapHttpFailure(
        HttpStatusCode statusCode,
        string? reasonPhrase,
        string destinationPath)
    {
        // For example, this yields "404 (Not Found)", or "404 (Unknown)" when the reason phrase is
        // null.
        var reason = $"{(int)statusCode} ({reasonPhrase ?? "Unknown"})";

        // The listed statuses get their own codes, and any other non-success status falls through
        // to the generic http-error code.
        return statusCode switch
        {
            HttpStatusCode.BadRequest => ArtifactDownloadResult.Fail(
                "artifact-download-bad-request",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.Unauthorized => ArtifactDownloadResult.Fail(
                "artifact-download-unauthorized",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.Forbidden => ArtifactDownloadResult.Fail(
                "artifact-download-forbidden",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.NotFound => ArtifactDownloadResult.Fail(
                "artifact-download-not-found",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.ProxyAuthenticationRequired => ArtifactDownloadResult.Fail(
                "artifact-download-proxy-auth-required",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.Conflict => ArtifactDownloadResult.Fail(
                "artifact-download-conflict",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.TooManyRequests => ArtifactDownloadResult.Fail(
                "artifact-download-too-many-requests",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.InternalServerError => ArtifactDownloadResult.Fail(
                "artifact-download-internal-server-error",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.BadGateway => ArtifactDownloadResult.Fail(
                "artifact-download-bad-gateway",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.ServiceUnavailable => ArtifactDownloadResult.Fail(
                "artifact-download-service-unavailable",
                $"Artifact download failed with {reason}.",
                destinationPath),
            HttpStatusCode.GatewayTimeout => ArtifactDownloadResult.Fail(
                "artifact-download-gateway-timeout",
                $"Artifact download failed with {reason}.",
                destinationPath),
            _ => ArtifactDownloadResult.Fail(
                "artifact-download-http-error",
                $"Artifact download failed with {reason}.",
                destinationPath),
        };
    }

    /// <summary>
    /// Carries the outcome of the retry loop back to DownloadAsync: a live response when Success is
    /// true, or a failure code and reason with no response.
    /// </summary>
    private sealed record HttpRequestExecutionResult(
        bool Success,
        HttpResponseMessage? Response,
        string? Code,
        string? Reason)
    {
        public static HttpRequestExecutionResult Ok(HttpResponseMessage response)
        {
            return new HttpRequestExecutionResult(true, response, "ok", "OK");
        }

        public static HttpRequestExecutionResult Fail(string code, string reason)
        {
            return new HttpRequestExecutionResult(false, null, code, reason);
        }
    }
}
