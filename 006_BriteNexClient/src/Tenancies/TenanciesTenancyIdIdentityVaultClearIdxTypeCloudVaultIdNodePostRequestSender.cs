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
    /// Request sender for POST api/tenancies/{tenancy_id}/identity_vault/clear/{idx_type}/{cloud_vault_id}
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodePostRequestSender : ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodePostRequestSender, IRequestSender
    {
        /// <summary>
        /// Shared client that sends the vault-level clear.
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
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodePostRequestSender class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            // Options and ServiceProvider are read once from the client.
            this._internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        /// <summary>
        /// Optional handler used instead of sending the request
        /// </summary>
        private Func<RequestMessage, Task<BriteNex.Client.Models.ResponseMessage>>? customPostAsync { get; set; }

        /// <summary>
        /// Executes the HTTP request and returns the response message.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token</param>
        /// <returns>The HTTP response message</returns>
        public async Task<BriteNex.Client.Models.ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // customPostAsync is private and not set in the shown code, so the POST is always
            // sent.
            if (customPostAsync != null)
            {
                return await customPostAsync(Request);
            }
            // The reply is read as a ResponseMessage.
            return await _internalClient.SendAsync<BriteNex.Client.Models.ResponseMessage>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP request and returns the raw HttpResponseMessage.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token</param>
        /// <returns>The raw HTTP response message</returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Returns the raw response for status checks; the caller disposes it.
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }


    }
}
