/*
 * Builds the POST for the synchronize route. It differs from the other POST binders in this branch
 * in taking a body: Post() appends the query text, then asks InternalBifrostClient to create the
 * request message with the body and a JSON content type, and wraps it in the sender that later
 * executes it.
 */
#nullable enable
using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request builder for /api/tenancies/{tenancy_id}/identity_vault/{idx_type}/{cloud_vault_id}/synchronize
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

            /// <summary>
            /// The body is handed on as given; this method makes no null check of its own.
            /// </summary>
            public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodePostRequestSender Post(BriteNex.Client.Models.IdxOutbound body)
            {
                var query = string.Empty;
                // No query parameters are defined, so only what BuildQueryParams returns for an
                // empty set is appended.
                query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            // The body object and "application/json" go to CreateRequest along with the method and
            // route, so the message carries the body from this point on.
            var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + query, "1", false, body, "application/json");
            return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodePostRequestSender(_internalClient, requestMessage);
            }

    }
}
