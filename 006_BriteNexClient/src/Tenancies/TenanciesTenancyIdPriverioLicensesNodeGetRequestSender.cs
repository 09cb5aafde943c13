/*
 * Executes the collection GET built by the licenses binder. It returns a LicensesGetAllResponse,
 * or the raw HttpResponseMessage when the caller wants to read the response itself. The
 * constructor takes the finished request and the shared client, and exposes the client's Options
 * and ServiceProvider through this sender. ExecuteAsync lets an optional delegate supply the
 * result; otherwise SendAsync produces it.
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
    /// Defines the TenanciesTenancyIdPriverioLicensesNodeGetRequestSender
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesNodeGetRequestSender : ITenanciesTenancyIdPriverioLicensesNodeGetRequestSender, IRequestSender
    {
        
        /// <summary>
        /// Shared client passed down from the node and binder.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// When non-null, ExecuteAsync returns this delegate's LicensesGetAllResponse for Request
        /// in place of a client call.
        /// </summary>
        private Func<RequestMessage, Task<LicensesGetAllResponse>>? customGetAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdPriverioLicensesNodeGetRequestSender" /> class.
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="request">The generated request</param>
        public TenanciesTenancyIdPriverioLicensesNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            this.Options = _internalClient.Options;
            // Options and ServiceProvider are set only here and are get-only afterwards.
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
        /// <returns>LicensesGetAllResponse</returns>
        public async Task<LicensesGetAllResponse> ExecuteAsync(
            CancellationToken cancellationToken = default)
        {
            // The delegate takes priority over the client and receives no cancellation token.
            if(this.customGetAsync != null)
            {
                LicensesGetAllResponse result = await this.customGetAsync(this.Request);
                return result;
            }
            
            // The paging and count options chosen on the binder are already inside Request; this
            // call only sends it and returns the typed model.
            LicensesGetAllResponse response = await _internalClient.SendAsync<
            LicensesGetAllResponse>(this.Request, cancellationToken);
            return response;
        }
        
        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            // Sends the same request and returns the raw result without consulting the delegate;
            // the caller disposes the response.
            HttpResponseMessage response = await _internalClient.SendRawAsync(this.Request, cancellationToken);
            return response;
        }
    }
