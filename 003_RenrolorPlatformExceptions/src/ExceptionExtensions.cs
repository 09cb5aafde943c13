using System;
using System.Net;
using System.Net.Sockets;
using Renrolor.Platform.Exceptions.Server;

namespace Renrolor.Platform.Exceptions;

/// <summary>
/// Decides whether a failure should send callers to the offline fallback rather than surface as an
/// ordinary error.
/// </summary>
public static class ExceptionExtensions
{
    /// <summary>
    /// Determines whether an HTTP status code represents an infrastructure availability
    /// failure that should trigger the shared-platform offline fallback handler.
    /// </summary>
    /// <param name="statusCode">HTTP status code from an exception or problem details response.</param>
    /// <returns><c>true</c> for client timeout/unreachable status codes; otherwise <c>false</c>.</returns>
    public static bool IsOfflineFallbackStatusCode(this HttpStatusCode statusCode) =>
        statusCode is (HttpStatusCode)0 or
            HttpStatusCode.RequestTimeout or
            HttpStatusCode.BadGateway or
            HttpStatusCode.ServiceUnavailable or
            HttpStatusCode.GatewayTimeout;

    /// <summary>
    /// Determines whether an exception represents an infrastructure availability failure
    /// that should trigger the shared-platform offline fallback handler.
    /// </summary>
    /// <param name="exception">Exception thrown by an LANLALOR service or platform shared package.</param>
    /// <returns><c>true</c> for network failures or unavailable upstream dependency statuses; otherwise <c>false</c>.</returns>
    public static bool IsOfflineFallbackException(this Exception exception)
    {
        // Arm order matters: LanlalorNetworkException derives from LanlalorException with no status, so it
        // must match first. An HttpRequestException without a status counts as offline. For
        // AggregateException only the first inner exception is checked. Anything else recurses
        // into InnerException, and a null inner ends in false.
        return exception switch
        {
            LanlalorNetworkException => true,
            LanlalorServerException { StatusCode: { } statusCode } when ((HttpStatusCode)statusCode).IsOfflineFallbackStatusCode() => true,
            LanlalorException { StatusCode: { } statusCode } when ((HttpStatusCode)statusCode).IsOfflineFallbackStatusCode() => true,
            HttpRequestException { StatusCode: { } statusCode } => statusCode.IsOfflineFallbackStatusCode(),
            HttpRequestException { StatusCode: null } => true,
            SocketException => true,
            IOException => true,
            AggregateException { InnerExceptions: { Count: > 0 } innerExceptions } => innerExceptions[0].IsOfflineFallbackException(),
            _ => exception.InnerException is not null && exception.InnerException.IsOfflineFallbackException()
        };
    }
}
