/*
 * Status 429 error with no error body, only an optional retry delay.
 */
namespace Renrolor.Platform.Exceptions.Client;

public class LanlalorTooManyRequestsException(TimeSpan? retryAfter = null) : LanlalorClientException(statusCode: 429)
{
    public TimeSpan? RetryAfter { get; } = retryAfter;
}
