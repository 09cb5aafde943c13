using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;

namespace Lanlalor.Providers.Microsoft365.Helpers
{
    /// <summary>
    /// Turns failed HTTP replies and shutdown requests into ProviderException for the Microsoft 365
    /// provider.
    /// </summary>
    public class CommonProviderExceptionHelper
    {
        private readonly CloudDriveContext _cloudDriveContext;

        private readonly ILogger _logger;

        private readonly CancellationTokenSource _shutdownCancellationTokenSource;

        public CommonProviderExceptionHelper(CloudDriveContext cloudDriveContext, ILogger logger, CancellationTokenSource shutdownCancellationTokenSource)
        {
            this._cloudDriveContext = cloudDriveContext;
            this._logger = logger;
            this._shutdownCancellationTokenSource = shutdownCancellationTokenSource;
        }

        /// <summary>
        /// Throws if an HttpResponse from the API is a failure. Meant for use with low-level API calls.
        /// 
        /// When dealing with file content streams, construct a ProviderException object, consume the error content and
        /// instead throw the ProviderException, so that the error content stream does not get disposed.
        /// </summary>
        /// <param name="response"></param>
        /// <param name="ignoredStatusCodes"></param>
        /// <returns></returns>
        /// <exception cref="ProviderException"></exception>
        public async Task ThrowIfHttpFailed(HttpResponseMessage response, List<HttpStatusCode> ignoredStatusCodes = null, Func<Task<ProviderResult<ProviderError>>> runCanaryFunc = null)
        {
            // A null response, or a status the caller chose to ignore, is treated as no failure,
            // so nothing is thrown.
            if (response is null || (ignoredStatusCodes?.Contains(response.StatusCode) ?? false))
            {
                return;
            }
            
            if (!response.IsSuccessStatusCode)
            {
                // The error type and context come from the response inside the ProviderException
                // constructor.
                var ex = new ProviderException(response);

                // This must run before the throw, because it may throw a GenericFailure in place
                // of the original error.
                await HandlePossibleUnknownErrors(ex.Error.Error, ex.Error.ErrorContext, runCanaryFunc);

                throw ex;
            }
        }

        /// <summary>
        /// Throws if an HttpResponse from the API is a failure, mapping known status codes to specific provider errors.
        /// </summary>
        /// <param name="response"></param>
        /// <param name="authState"></param>
        /// <returns></returns>
        /// <exception cref="ProviderException"></exception>
        public async Task ThrowIfHttpFailedMapping(HttpResponseMessage response, ProviderAuthState authState)
        {
            // A null response counts as no failure and returns without throwing.
            if (response is null)
            {
                return;
            }

            if (!response.IsSuccessStatusCode)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.InternalServerError:
                        throw new ProviderException(ProviderError.BackendFailure, response);
                    // A redirect or a locked resource is reported as the backend not responding.
                    case HttpStatusCode.Found: 
                    case HttpStatusCode.Locked:
                        throw new ProviderException(ProviderError.BackendNotResponding, response);
                    // The token is read back from the request that produced this response.
                    case HttpStatusCode.Unauthorized:
                        var providerToken = response.RequestMessage?.Headers?.Authorization?.Parameter;
                        // BadCredentials is thrown only when authState calls the token valid;
                        // otherwise control falls through to the generic exception below.
                        if (authState.IsTokenValid(providerToken))
                        {
                            throw new ProviderException(ProviderError.BadCredentials, $"Authentication token is not valid or does not exist");
                        }
                        break;
                }

                // Status codes with no mapping above, and an unmapped 401, fall through to the
                // error taken from the response.
                throw new ProviderException(response);
            }
        }

        /// <summary>
        /// Throws if the injected CancellationTokenSource passed to the provider constructor is in a cancelled state.
        /// </summary>
        public void ThrowIfShutdownRequested()
        {
            // Reads the shutdown source passed into the constructor; the check is only as current
            // as the moment of the call.
            if (this._shutdownCancellationTokenSource.IsCancellationRequested)
            {
                // The cast chooses the string context overload, so null context is passed.
                throw new ProviderException(ProviderError.OperationCancelled, (string)null);
            }
        }

        /// <summary>
        /// Re-checks not found errors by running the canary. If the canary fails with the same
        /// error, the original error is replaced with GenericFailure.
        /// </summary>
        private async Task HandlePossibleUnknownErrors(ProviderError originalError, string originalErrorContext, Func<Task<ProviderResult<ProviderError>>> runCanaryFunc)
        {
            if (runCanaryFunc is null)
            {
                return;
            }

            // Only not found errors are checked again; every other error keeps its original type.
            if (originalError is ProviderError.DriveMappingNotFound or ProviderError.NotFound)
            {
                try
                {
                    // The canary result is not read; only a ProviderException it throws matters.
                    await runCanaryFunc();
                }
                catch (ProviderException ex)
                {
                    // A canary error of a different type is ignored, so the caller throws the
                    // original error.
                    if (ex.Error.Error == originalError)
                    {
                        throw new ProviderException(ProviderError.GenericFailure, originalErrorContext);
                    }
                }
            }
        }
    }
}
