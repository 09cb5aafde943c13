/*
 * Turns provider failures into one exception type holding an ErrorResponse with a ProviderError, a
 * context string and, for retries, an interval. Constructors take a ProviderError directly, an
 * HTTP response, or another exception, and each path ends in SetError, which stores the response
 * and overwrites its ErrorContext. HTTP status codes map through HttpStatusCodeToProviderError,
 * and a Retry result gets a delay read from the response when one is at hand. Wrapped exceptions
 * are matched by type in a fixed order, and any unmatched type becomes UnknownError.
 */
using Lanlalor.Providers.Types.Extensions;
using Polly.Timeout;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Lanlalor.Providers.Types.Exceptions
{
    public class ProviderException : Exception
    {
        /// <summary>
        /// Retry delay used when no response is given or the response yields 0 seconds.
        /// </summary>
        private const int DefaultRetrySeconds = 2;
        /// <summary>
        /// Limit on the characters of the response body copied into the message; the stored context
        /// contains no body at all.
        /// </summary>
        private const int MaxAllowedLengthForHttpBody = 350;
        public ProviderOperationContext OperationContext { get; private set; }
        public ErrorResponse Error { get; private set; }

        /// <summary>
        /// The message always includes both parts; a null context leaves an empty slot after the
        /// colon, as in "Provider error NotFound: ".
        /// </summary>
        public ProviderException(ProviderError error, string errorContext = null) : base($"Provider error {error}: {errorContext}")
        {
            SetError(new ErrorResponse { Error = error }, errorContext);
        }

        /// <summary>
        /// The cast to string selects the overload above, because a bare null would be ambiguous
        /// with this one and the HTTP response overload.
        /// </summary>
        public ProviderException(ProviderError error, ProviderOperationContext operationContext) : this(error, (string)null)
        {
            OperationContext = operationContext;
        }

        /// <summary>
        /// The body is read only for the message; the stored context holds just the method, URI and
        /// status.
        /// </summary>
        public ProviderException(HttpResponseMessage response) : base(ConvertProviderHttpToMessage(response))
        {
            SetError(ConvertProviderHttpToError(response.StatusCode, response), ConvertProviderHttpToContext(response));
        }

        /// <summary>
        /// Keeps the HTTP-derived context and any retry interval but replaces the mapped error with
        /// the one given.
        /// </summary>
        public ProviderException(ProviderError error, HttpResponseMessage response) : this(response)
        {
            Error.Error = error;
        }

        public ProviderException(Exception exception, string errorContext = null) : this(exception, null, errorContext)
        {
        }

        /// <summary>
        /// Message and inner exception come from the wrapped exception; OperationContext is set
        /// before any mapping, so every branch keeps it.
        /// </summary>
        public ProviderException(Exception exception, ProviderOperationContext operationContext, string errorContext = null) : base(exception.Message, exception)
        {
            OperationContext = operationContext;
            // Map some common exceptions from dependent libraries/frameworks to throw back to the clouddrive to be able to handle them
            if (exception is ProviderException providerException)
            {
                // The nested exception's ErrorResponse object itself is reused, so setting
                // ErrorContext here changes the inner exception's too. A non-empty context given
                // here wins; otherwise the inner context stays.
                SetError(providerException.Error, !string.IsNullOrEmpty(errorContext) ? errorContext : providerException.Error.ErrorContext);
                return;
            }

            if (exception is HttpRequestException requestException)
            {
                // No response object is available here, so a Retry result always gets the 2-second
                // default.
                SetError(ConvertProviderHttpToError(requestException.StatusCode), errorContext);
                return;
            }

            // Network and timeout failures, including Polly's TimeoutRejectedException, all become
            // ConnectionFailed.
            if (exception is IOException || exception is SocketException || exception is TimeoutRejectedException || exception is TimeoutException)
            {
                SetError(new ErrorResponse { Error = ProviderError.ConnectionFailed }, errorContext);
                return;
            }

            // The carried ProviderError is copied as is.
            if (exception is DownloadCancelledException ex)
            {
                SetError(new ErrorResponse { Error = ex.Error }, errorContext);
                return;
            }

            if (exception is DownloadOutOfDateException)
            {
                SetError(new ErrorResponse { Error = ProviderError.NotFound }, errorContext);
                return;
            }
            if (exception is DownloadRangeInvalidException)
            {
                SetError(new ErrorResponse { Error = ProviderError.NotSupported }, errorContext);
                return;
            }
            // Every other type, such as DownloadFailedException or
            // DownloadSizeNotMatchedException, ends here.
            SetError(new ErrorResponse { Error = ProviderError.UnknownError }, errorContext);
        }

        private static ErrorResponse ConvertProviderHttpToError(HttpStatusCode? statusCode, HttpResponseMessage response = null)
        {
            // Example: Retry with a response that yields 30 seconds stores 30; one that yields 0
            // stores 2; any non-Retry error leaves RetryIntervalSecs untouched.
            var error = new ErrorResponse { Error = statusCode.HttpStatusCodeToProviderError() };
            if (error.Error == ProviderError.Retry)
            {
                var retrySeconds = DefaultRetrySeconds;
                if (response != null)
                {
                    retrySeconds = response.GetRetryAfterSeconds();
                }
                error.RetryIntervalSecs = (retrySeconds == 0) ? DefaultRetrySeconds : retrySeconds;
            }
            return error;
        }

        private static string ConvertProviderHttpToMessage(HttpResponseMessage response)
        {
            // Blocks on the asynchronous body read; a null result becomes empty. Example: a
            // 1000-character body keeps its first 350 characters.
            string result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult() ?? "";
            result = result.Substring(0, Math.Min(result.Length, MaxAllowedLengthForHttpBody));
            return $"{response.RequestMessage?.Method} {response.RequestMessage?.RequestUri}: (HTTP_STATUS={response.StatusCode}) {result}";
        }

        private static string ConvertProviderHttpToContext(HttpResponseMessage response)
        {
            return $"{response.RequestMessage?.Method} {response.RequestMessage?.RequestUri}: (HTTP_STATUS={response.StatusCode})";
        }

        /// <summary>
        /// ErrorContext is written onto the given response object itself, not onto a copy.
        /// </summary>
        private void SetError(ErrorResponse error, string errorContext)
        {
            Error = error;
            Error.ErrorContext = errorContext;
        }
    }
}
