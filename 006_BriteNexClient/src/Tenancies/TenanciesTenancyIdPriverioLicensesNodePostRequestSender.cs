/*
 * Executes the POST request built by the licenses binder's Post method, whose JSON body is the
 * License given there. It returns the License produced by the client or the raw
 * HttpResponseMessage. The constructor keeps the request and shared client and takes Options and
 * ServiceProvider from that client. ExecuteAsync consults an optional delegate before sending.
 */
#nullable enable
#region Using Directives

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

#endregion


namespace BriteNex.Client.Tenancies;

    /// <summary>
    /// Defines the TenanciesTenancyIdPriverioLicensesNodePostRequestSender
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesNodePostRequestSender : ITenanciesTenancyIdPriverioLicensesNodePostRequestSender, IRequestSender
    {
        
        /// <summary>
        /// Client that sends Request on both paths.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Optional replacement for the client call in ExecuteAsync, given Request and expected to
        /// yield a License.
        /// </summary>
        private Func<RequestMessage, Task<License>>? customPostAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdPriverioLicensesNodePostRequestSender" /> class.
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="request">The generated request</param>
        public TenanciesTenancyIdPriverioLicensesNodePostRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            // Request is get-only, so each execution sends the same message object.
            this.Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        
        /// <inheritdoc />
        public RequestMessage Request { get; }
        
        /// <inheritdoc />
        public BifrostClientOptions Options { get; }
        
        /// <inheritdoc />
        public IServiceProvider ServiceProvider { get; }
        
        /// <summary>
        /// Sends the request and returns the response model
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>License</returns>
        public async Task<License> ExecuteAsync(
            CancellationToken cancellationToken = default)
        {
            // If the delegate is set, its result is returned and no POST goes out through the
            // client.
            if(this.customPostAsync != null)
            {
                License result = await this.customPostAsync(this.Request);
                return result;
            }
            
            // Typed path: cancellationToken is forwarded to SendAsync, and its exceptions are not
            // caught here.
            License response = await _internalClient.SendAsync<
            License>(this.Request, cancellationToken);
            return response;
        }
        
        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            // The raw path skips the delegate and returns the response undisposed to the caller.
            HttpResponseMessage response = await _internalClient.SendRawAsync(this.Request, cancellationToken);
            return response;
        }
    }
