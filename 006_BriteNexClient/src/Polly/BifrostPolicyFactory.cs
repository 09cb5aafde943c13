using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Threading.Tasks;
using Polly;
using Polly.Extensions.Http;

namespace BriteNex.Client.Polly;

/// <summary>
/// Factory for creating Polly policies used by the Bifrost client
/// </summary>
internal static class BifrostPolicyFactory
{
    // Transient and retry configuration constants
    private const int MaxRetryAfterDelaySeconds = 60;
    private const int RetryCount = 3;
    private const int ExponentialBackoffBase = 2;

    /// <summary>
    /// Creates an async retry policy with exponential backoff for transient HTTP errors
    /// (including HttpRequestException wrappers around SocketException/IOException).
    /// </summary>
    internal static IAsyncPolicy<HttpResponseMessage> CreateTransientHttpErrorPolicy()
    {
        // The retry waits are 2^attempt seconds, which is 2, 4 and 8 s, or 14 s in total over
        // three retries.
        return Policy
            .Handle<SocketException>()
            .Or<IOException>()
            .OrTransientHttpError()
            .WaitAndRetryAsync(
                RetryCount,
                retryAttempt => TimeSpan.FromSeconds(Math.Pow(ExponentialBackoffBase, retryAttempt)));
    }

    /// <summary>
    /// Creates an async retry policy that respects Retry-After header for rate limiting
    /// </summary>
    internal static IAsyncPolicy<HttpResponseMessage> CreateRetryAfterPolicy()
    {
        var maxDelay = TimeSpan.FromSeconds(MaxRetryAfterDelaySeconds);

        // A 429 is retried once, and only when Retry-After asks for 60 s or less. Longer waits
        // return the 429 to the caller.
        return Policy
            .HandleResult<HttpResponseMessage>(r =>
                r.StatusCode == HttpStatusCode.TooManyRequests
                && r.Headers.RetryAfter != null
                && GetServerWaitDuration(r) <= maxDelay)
            .WaitAndRetryAsync(
                retryCount: 1,
                sleepDurationProvider: (_, response, _) => GetServerWaitDuration(response.Result),
                onRetryAsync: (_, _, _, _) => Task.CompletedTask);
    }

    /// <summary>
    /// Creates all policies used by the Bifrost client in order of execution
    /// </summary>
    internal static IAsyncPolicy<HttpResponseMessage>[] CreateAllPolicies()
    {
        return
        [
            CreateTransientHttpErrorPolicy(),
            CreateRetryAfterPolicy()
        ];
    }

    /// <summary>
    /// Extracts the wait duration from Retry-After header, handling both delta and date formats
    /// </summary>
    /// <param name="response">HTTP response with Retry-After header</param>
    /// <returns>Duration to wait before retrying, or zero if header is missing</returns>
    private static TimeSpan GetServerWaitDuration(HttpResponseMessage? response)
    {
        var retryAfterHeader = response?.Headers.RetryAfter;
        if (retryAfterHeader == null)
        {
            return TimeSpan.Zero;
        }

        if (retryAfterHeader.Date.HasValue)
        {
            // A date value is converted into the time remaining from now in UTC.
            return retryAfterHeader.Date.Value - DateTime.UtcNow;
        }

        // A header with neither a date nor a delta gives a zero wait.
        return retryAfterHeader.Delta ?? TimeSpan.Zero;
    }
}
