/*
 * Builds a Polly retry policy for each HTTP request. A request is retried only when its policy
 * execution context holds an HttpRetryContext with RetryAllowed set. Such a request is retried up
 * to HttpRetryCount times on transient HTTP errors, socket or IO exceptions, 429 and 401. Each
 * wait is the server's Retry-After value, clamped to the configured bounds, with random spread
 * added and an exponential fallback. Before each resend, the Authorization header is copied from
 * the retry context's HttpClient. The first 401 triggers the OnUnauthorized callback once.
 */
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Extensions;
using Lanlalor.Providers.Types.Http;
using Lanlalor.Providers.Types.Models;
using Polly;
using Polly.Extensions.Http;
using System.Net;
using System.Net.Sockets;

namespace Priverio.Providers.ProviderManager.HttpHandlers;

public static class PollyPoliciesStore
{
    /// <summary>
    /// Spread is added only when the wait is longer than these 20 seconds, so shorter waits stay
    /// exact.
    /// </summary>
    static readonly TimeSpan MinimumRetryDispersionValue = new(0, 0, 20);
    /// <summary>
    /// Spread is drawn below half the wait in seconds. A 60-second wait gets Random.Next(1, 30),
    /// which adds 1 to 29 seconds.
    /// </summary>
    const double FailedRequestsDispersionMultiplier = 0.5;

    public static IAsyncPolicy<HttpResponseMessage> RetryPolicy { get; private set; } = null!;

    /// <summary>
    /// Returns HttpRequest retrypolicy based on <paramref name="request">
    /// </summary>
    /// <param name="request">Accepts <see cref="HttpRequestMessage"/>
    /// and evalates <see cref="HttpRetryContext"/> within the request and
    /// decides the retry policy</param>
    /// <param name="resiliencySettings">Retry policy settings from <see cref="ResiliencySettings"/></param>
    /// <param name="logger">Logger</param>
    /// <returns>Polly Policy <see cref="IAsyncPolicy{HttpResponseMessage}"/></returns>
    public static IAsyncPolicy<HttpResponseMessage> GetRetryPolicy(HttpRequestMessage request, ResiliencySettings resiliencySettings, ILogger logger)
    {
        if (IsRetryAllowed(request))
        {
            // see https://learn.microsoft.com/en-us/graph/throttling
            // #1786508 Mail providers cannot work as expected all the time, when microsoft backend email service doesn't response timely.
            // System.Net.Sockets.SocketException Microsoft.Extensions.Http.Logging.LoggingScopeHttpMessageHandler.<SendCoreAsync>d__4.MoveNext()
            // System.IO.IOException
            return HttpPolicyExtensions.HandleTransientHttpError()
                .Or<SocketException>()
                .Or<IOException>()
                .OrResult(r => r.StatusCode == HttpStatusCode.TooManyRequests || (r.StatusCode == HttpStatusCode.Unauthorized))
                .WaitAndRetryAsync(resiliencySettings.HttpRetryCount,
                // sleepDurationProvider:
                (int retryAttempt, DelegateResult<HttpResponseMessage> response, Polly.Context context)
                    => GetServerWaitDuration(retryAttempt, response, context, resiliencySettings, logger),
                // onRetryAsync
                (response, delay, retryAttempt, context) => UpdateRequest(request, context));
        }
        return Policy.NoOpAsync<HttpResponseMessage>();
    }

    private static Task UpdateRequest(HttpRequestMessage request, Context context)
    {
        // Polly calls the sleep-duration provider before onRetryAsync. Any change that
        // OnUnauthorized makes to the client's default Authorization header is therefore already
        // in place when it is copied onto the resent request.
        if (context[nameof(HttpRetryContext)] is HttpRetryContext httpRetryContext && httpRetryContext.HttpClient != null)
        {
            request.Headers.Authorization = httpRetryContext.HttpClient.DefaultRequestHeaders.Authorization;
        }
        return Task.CompletedTask;
    }

    private static TimeSpan GetServerWaitDuration(int retryAttempt, DelegateResult<HttpResponseMessage>? response, Context context, ResiliencySettings resiliencySettings, ILogger logger)
    {
        var httpRetryContext = context[nameof(HttpRetryContext)] as HttpRetryContext;
        if (httpRetryContext != null)
        {
            // Counts attempts on the retry context, so any code holding the same object can see
            // how many retries ran.
            httpRetryContext.RetryAttempt = httpRetryContext.RetryAttempt + 1;
        }

        // Exponential fallback: attempt 1 waits 2 s, attempt 2 waits 4 s and attempt 3 waits 8 s.
        var retryAfterDefault = TimeSpan.FromSeconds(Math.Pow(2, retryAttempt));

        // Result is null when the attempt ended in an exception such as SocketException, so there
        // is no Retry-After to read.
        if (response?.Result == null)
        {
            logger.Trace(null, "Retry hit (#{0}) with no retry-after value. Total retry wait is {1}", nameof(GetServerWaitDuration), retryAttempt, retryAfterDefault.TotalSeconds);
            return retryAfterDefault;
        }

        if (response.Result.StatusCode == HttpStatusCode.Unauthorized)
        {
            // With no callback set, a 401 is still retried like the other handled results, using
            // the Retry-After rules below.
            if (httpRetryContext?.HttpClientCallbacks?.OnUnauthorized != null)
            {
                // OnUnauthorized should run only once, and only if the first attempt responds with Unauthorized.
                if (retryAttempt == 1)
                {
                    httpRetryContext.HttpClientCallbacks.OnUnauthorized();
                }
            }
            else
            {
                logger.Trace(null, "Received Unauthorized but no OnUnauthorized callback is set. Will continue retrying.");
            }
        }

        var retryAfter = response.Result.GetRetryAfterValue();

        // Clamping example: with a 5 s minimum and a 120 s maximum, a 2 s value becomes 5 s and a
        // 300 s value becomes 120 s.
        if (retryAfter < resiliencySettings.MinRetryDuration)
        {
            logger.Trace(null, "Retry hit (#{0}) will use min value {1} instead of retry-after value {2}.", nameof(GetServerWaitDuration), retryAttempt, resiliencySettings.MinRetryDuration, retryAfter);
            retryAfter = resiliencySettings.MinRetryDuration;
        }
        else if (retryAfter > resiliencySettings.MaxRetryDuration)
        {
            logger.Trace(null, "Retry hit (#{0}) will use max value {1} instead of retry-after value {2}.", nameof(GetServerWaitDuration), retryAttempt, resiliencySettings.MaxRetryDuration, retryAfter);
            retryAfter = resiliencySettings.MaxRetryDuration;
        }

        var dispersion = 0;
        if (retryAfter > MinimumRetryDispersionValue)
        {
            dispersion = Random.Shared.Next(1, (int)(retryAfter.TotalSeconds * FailedRequestsDispersionMultiplier));
        }
        // A zero wait after clamping falls back to the exponential default with no spread. Any
        // other wait gets the spread, in whole seconds.
        var adjustedRetry = retryAfter == TimeSpan.Zero ? retryAfterDefault : retryAfter.Add(new TimeSpan(0, 0, dispersion));

        logger.Trace(null, "Retry hit (#{0}) with retry-after value of {1} and a dispersion of {2} with total retry wait of {3}", nameof(GetServerWaitDuration), retryAttempt, retryAfter.TotalSeconds, dispersion, adjustedRetry);

        return adjustedRetry;
    }

    private static bool IsRetryAllowed(HttpRequestMessage request)
    {
        // A missing entry, or an entry of another type, counts as not allowed.
        return (request.GetPolicyExecutionContext()[nameof(HttpRetryContext)] as HttpRetryContext)?.RetryAllowed ?? false;
    }
}
