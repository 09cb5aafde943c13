using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions;

public static class ResponseExceptionHandler
{
    /// <summary>
    /// Checks the HTTP response and throws an appropriate LanlalorException if the request was unsuccessful.
    /// </summary>
    public static async Task EnsureSuccessOrThrowAsync(HttpResponseMessage response)
    {
        if (response.IsSuccessStatusCode)
        {
            return;
        }

        var statusCode = (int)response.StatusCode;
        TimeSpan? retryAfter = null;
        
        // On failure the body is always read. Retry-After is parsed only for 429, so no other
        // status ever carries a delay.
        var content = await response.Content.ReadAsStringAsync();
        ProblemDetails? problemDetails = ProblemDetailsParser.TryParse(content);
        
        // Handle Retry-After header for rate limiting
        if (response.StatusCode == HttpStatusCode.TooManyRequests)
        {
            retryAfter = ParseRetryAfterHeader(response);
        }
        
        // Any non-success status outside 400–599 reaching here becomes a plain LanlalorException.
        throw LanlalorExceptionFactory.CreateFromResponse(statusCode, problemDetails, retryAfter);
    }
    
    /// <summary>
    /// Wraps an HTTP call with network error handling.
    /// </summary>
    public static async Task<HttpResponseMessage> ExecuteWithNetworkHandlingAsync(Func<Task<HttpResponseMessage>> requestFunc)
    {
        // Only network faults are translated. Cancellation through the caller's token propagates
        // unchanged, as does an HttpRequestException that carries a status without a socket or IO
        // inner exception.
        try
        {
            return await requestFunc();
        }
        catch (HttpRequestException ex) when (IsNetworkError(ex))
        {
            throw LanlalorExceptionFactory.CreateFromNetworkError(ex);
        }
        catch (SocketException ex)
        {
            throw LanlalorExceptionFactory.CreateFromNetworkError(ex);
        }
        catch (IOException ex)
        {
            throw LanlalorExceptionFactory.CreateFromNetworkError(ex);
        }
        catch (TaskCanceledException ex) when (ex.InnerException is TimeoutException)
        {
            throw LanlalorExceptionFactory.CreateFromNetworkError(ex);
        }
    }

    /// <summary>
    /// Network faults are mapped first; only a received response is then checked for status. On
    /// success the response is returned to the caller to dispose.
    /// </summary>
    public static async Task<HttpResponseMessage> SendWithErrorHandlingAsync(HttpClient httpClient, HttpRequestMessage request, CancellationToken cancellationToken = default)
    {
        var response = await ExecuteWithNetworkHandlingAsync(() => httpClient.SendAsync(request, cancellationToken));
        await EnsureSuccessOrThrowAsync(response);
        return response;
    }
    
    private static TimeSpan? ParseRetryAfterHeader(HttpResponseMessage response)
    {
        if (response.Headers.RetryAfter == null)
        {
            return null;
        }

        var retryAfter = response.Headers.RetryAfter;
        
        // RetryAfter can be either a TimeSpan (delta-seconds) or DateTimeOffset (HTTP-date)
        if (retryAfter.Delta.HasValue)
        {
            return retryAfter.Delta.Value;
        }
        
        // An HTTP-date becomes a delay measured from now, and a date in the past yields zero.
        // Example: a date 30 s ahead gives about 30 s.
        if (retryAfter.Date.HasValue)
        {
            var retryAfterTime = retryAfter.Date.Value - DateTimeOffset.UtcNow;
            return retryAfterTime > TimeSpan.Zero ? retryAfterTime : TimeSpan.Zero;
        }

        return null;
    }
    
    /// <summary>
    /// A missing status code alone is enough to count as a network error.
    /// </summary>
    private static bool IsNetworkError(HttpRequestException ex)
    {
        // Check if the inner exception is a SocketException or if it's a connection error
        return ex.InnerException is SocketException ||
               ex.InnerException is IOException ||
               ex.StatusCode == null; // No HTTP status typically means network failure
    }
}
