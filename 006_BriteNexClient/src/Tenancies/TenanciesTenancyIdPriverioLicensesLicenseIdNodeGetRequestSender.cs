/*
 * Sends the GET request built for a single license and yields a License model, or the unprocessed
 * HttpResponseMessage through ExecuteRawAsync. All state is fixed at construction: the
 * RequestMessage, the shared client, and the client's Options and ServiceProvider. ExecuteAsync
 * tries an optional delegate before the client, while the raw path uses only the client.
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
    /// Defines the TenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender : ITenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender, IRequestSender
    {
        
        /// <summary>
        /// Client used for both send paths, supplied by the binder that built the request.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Optional override for ExecuteAsync that receives the stored Request and supplies the
        /// License itself.
        /// </summary>
        private Func<RequestMessage, Task<License>>? customGetAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender" /> class.
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="request">The generated request</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            this.Options = _internalClient.Options;
            // ServiceProvider is taken from the client, so this sender exposes the same provider
            // instance the client held at construction.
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
            // The delegate wins whenever it is non-null. Only when it is null does the request
            // reach _internalClient.
            if(this.customGetAsync != null)
            {
                License result = await this.customGetAsync(this.Request);
                return result;
            }
            
            // The cancellation token reaches the client only on this path. Any exception from
            // SendAsync is not caught here.
            License response = await _internalClient.SendAsync<
            License>(this.Request, cancellationToken);
            return response;
        }
        
        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            // The raw response is handed back undisposed, and the caller owns it. The delegate
            // plays no part here.
            HttpResponseMessage response = await _internalClient.SendRawAsync(this.Request, cancellationToken);
            return response;
        }
    }
