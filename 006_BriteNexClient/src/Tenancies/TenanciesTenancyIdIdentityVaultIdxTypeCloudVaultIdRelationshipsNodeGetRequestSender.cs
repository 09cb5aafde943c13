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
    /// Request sender for GET api/tenancies/{tenancy_id}/identity_vault/{idx_type}/{cloud_vault_id}/relationships
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeGetRequestSender : ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeGetRequestSender, IRequestSender
    {
        /// <summary>
        /// Shared client that performs the send; this sender only forwards the prepared request.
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
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeGetRequestSender class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            // Options and ServiceProvider are read from the client once here and exposed for
            // callers that need them.
            this._internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        /// <summary>
        /// Optional handler used instead of sending the request
        /// </summary>
        private Func<RequestMessage, Task<BriteNex.Client.Models.Responses.IdentityRelationshipsGetAllResponse>>? customGetAsync { get; set; }

        /// <summary>
        /// Executes the HTTP request and returns the response message.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token</param>
        /// <returns>The HTTP response message</returns>
        public async Task<BriteNex.Client.Models.Responses.IdentityRelationshipsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // customGetAsync is private and not set in the shown code, so the network path is
            // always used.
            if (customGetAsync != null)
            {
                // Any handler here gets only the request, without the cancellation token.
                return await customGetAsync(Request);
            }
            // Deserializes into IdentityRelationshipsGetAllResponse; the query options were
            // already fixed in the route by the binder.
            return await _internalClient.SendAsync<BriteNex.Client.Models.Responses.IdentityRelationshipsGetAllResponse>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP request and returns the raw HttpResponseMessage.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token</param>
        /// <returns>The raw HTTP response message</returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Returns the response undeserialized; the caller must dispose it and inspect the
            // status itself.
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }


    }
}
