#nullable enable
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request sender for GET api/tenancies/{tenancy_id}/identity_vault/{idx_type}/{cloud_vault_id}/associations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeGetRequestSender : ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeGetRequestSender, IRequestSender
    {
        /// <summary>
        /// Shared client that builds, sends and deserializes; this sender holds no HTTP state of
        /// its own.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;

        /// <summary>
        /// The request message
        /// </summary>
        public RequestMessage Request { get; }


        /// <summary>
        /// Gets the Bifrost client options
        /// </summary>
        public global::BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <summary>
        /// Gets the service provider
        /// </summary>
        public global::System.IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeGetRequestSender class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            // Options and ServiceProvider are read from the client once here, so they reflect its
            // state at construction time.
            this._internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        /// <summary>
        /// Optional handler used instead of sending the request
        /// </summary>
        private Func<RequestMessage, Task<BriteNex.Client.Models.Responses.IdentityAssociationsGetAllResponse>>? customGetAsync { get; set; }

        /// <summary>
        /// Executes the HTTP request and returns the response message.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token</param>
        /// <returns>The HTTP response message</returns>
        public async Task<BriteNex.Client.Models.Responses.IdentityAssociationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // customGetAsync is private and nothing shown sets it, so as shown the real send path
            // is always taken.
            if (customGetAsync != null)
            {
                // The handler receives only the request; the cancellation token is not passed to
                // it.
                return await customGetAsync(Request);
            }
            // The request was fully built by the binder, route and query included; this sender
            // only dispatches it and deserializes the body as IdentityAssociationsGetAllResponse.
            return await _internalClient.SendAsync<BriteNex.Client.Models.Responses.IdentityAssociationsGetAllResponse>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP request and returns the raw HttpResponseMessage.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token</param>
        /// <returns>The raw HTTP response message</returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Bypasses any custom handler and deserialization; the caller owns and must dispose
            // the returned HttpResponseMessage, and checks its status itself.
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }


    }
}
