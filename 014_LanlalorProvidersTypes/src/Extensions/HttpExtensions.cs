/*
 * Helpers for HTTP responses and headers: reading the Retry-After header as a delay, mapping a
 * status code to a ProviderError, and adding a header only when it is absent. GetRetryAfterSeconds
 * builds on GetRetryAfterValue, and both treat a missing response or header as no wait.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;


namespace Lanlalor.Providers.Types.Extensions
{
    public static class HttpExtensions
    {
        /// <summary>
        /// Retry-After holds either a date or a delta; a date becomes the time left from now, so a
        /// date 30 s ahead gives about 30 s.
        /// </summary>
        public static TimeSpan GetRetryAfterValue(this HttpResponseMessage? response)
        {
            var retryAfterHeader = response?.Headers?.RetryAfter;
            if (retryAfterHeader == null)
                return TimeSpan.Zero;

            var delay = retryAfterHeader.Date.HasValue
                        ? retryAfterHeader.Date.Value - (DateTimeOffset)DateTime.UtcNow
                        : retryAfterHeader.Delta ?? TimeSpan.Zero; // default delay if not present

            // A past date or a zero or negative delta gives zero, so the result is never negative.
            return delay > TimeSpan.Zero ? 
                delay : 
                TimeSpan.Zero;
        }

        /// <summary>
        /// Rounds up to whole seconds, so a delay of 2.1 s gives 3 and no delay gives 0.
        /// </summary>
        public static int GetRetryAfterSeconds(this HttpResponseMessage? response)
        {
            var retryAfterValue = response.GetRetryAfterValue();
            return retryAfterValue > TimeSpan.Zero ? 
                (int)Math.Ceiling(retryAfterValue.TotalSeconds) :
                0;
        }

        /// <summary>
        /// Maps an HTTP status to the provider error it stands for. A null status means no response
        /// arrived, so the connection failed.
        /// </summary>
        public static ProviderError HttpStatusCodeToProviderError(this HttpStatusCode? statusCode)
        {
            if (statusCode == null)
            {
                return ProviderError.ConnectionFailed;
            }

            // Any 2xx, e.g. 201 or 204, counts as success before the switch is reached.
            if ((int)statusCode.Value >= 200 && (int)statusCode.Value < 300)
            {
                return ProviderError.Success;
            }

            switch (statusCode.Value)
            {
                case HttpStatusCode.BadRequest:
                    return ProviderError.InvalidInput;
                case HttpStatusCode.Unauthorized:
                    return ProviderError.AuthenticationFailed;
                case HttpStatusCode.Forbidden:
                    return ProviderError.Forbidden;
                case HttpStatusCode.NotFound:
                    return ProviderError.NotFound;
                // Both 408 from the server and 504 from a gateway are reported as a timeout.
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.GatewayTimeout:
                    return ProviderError.Timeout;
                case HttpStatusCode.Conflict:
                    return ProviderError.Conflict;
                case HttpStatusCode.Gone:
                    return ProviderError.Gone;
                // A failed precondition (412) is reported as a content tag mismatch.
                case HttpStatusCode.PreconditionFailed:
                    return ProviderError.ContentTagMismatch;
                case HttpStatusCode.Locked:
                    return ProviderError.Locked;
                case HttpStatusCode.TooManyRequests:
                    return ProviderError.Retry;
                case HttpStatusCode.NotImplemented:
                    return ProviderError.NotSupported;
                case HttpStatusCode.ServiceUnavailable:
                    return ProviderError.ServiceUnavailable;
                case HttpStatusCode.InsufficientStorage:
                    return ProviderError.InsufficientStorage;
            }

            // Unlisted codes fall back by class: 502 gives UnknownServerError, while 418 or any
            // 3xx gives UnknownError.
            return (int)statusCode.Value >= 500 ? ProviderError.UnknownServerError : ProviderError.UnknownError;
        }

        /// <summary>
        /// Adds the header only when the collection does not hold it yet; a null or empty value adds
        /// nothing.
        /// </summary>
        public static void SetHeaderIfNotExist(this HttpHeaders headers, string name, string value)
        {
            // An existing header is never replaced, even when the new value differs.
            if (string.IsNullOrEmpty(value) || headers.Contains(name))
            {
                return;
            }

            // TryAddWithoutValidation skips the header format check, and its bool result is not
            // looked at.
            headers.TryAddWithoutValidation(name, value);
        }
    }
}
