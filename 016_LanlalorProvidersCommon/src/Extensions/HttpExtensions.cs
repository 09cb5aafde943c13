/*
 * Reads the Retry-After header of an HTTP response as a wait that is never negative. It returns
 * the wait either as a TimeSpan or rounded up to whole seconds. A null response, null headers or a
 * missing header all give zero.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;


namespace Lanlalor.Providers.Common.Extensions
{
    public static class HttpExtensions
    {
        public static TimeSpan GetRetryAfterValue(this HttpResponseMessage? response)
        {
            var retryAfterHeader = response?.Headers?.RetryAfter;
            if (retryAfterHeader == null)
                return TimeSpan.Zero;

            // A date form becomes the time left until that date. If the date has already passed,
            // the result is negative and is clamped to zero below.
            var delay = retryAfterHeader.Date.HasValue
                        ? retryAfterHeader.Date.Value - (DateTimeOffset)DateTime.UtcNow
                        : retryAfterHeader.Delta ?? TimeSpan.Zero; // default delay if not present

            return delay > TimeSpan.Zero ? 
                delay : 
                TimeSpan.Zero;
        }

        public static int GetRetryAfterSeconds(this HttpResponseMessage? response)
        {
            var retryAfterValue = response.GetRetryAfterValue();
            // Rounding up turns 1.2 seconds into 2, so the wait never ends before the requested
            // time.
            return retryAfterValue > TimeSpan.Zero ? 
                (int)Math.Ceiling(retryAfterValue.TotalSeconds) :
                0;
        }
    }
}
