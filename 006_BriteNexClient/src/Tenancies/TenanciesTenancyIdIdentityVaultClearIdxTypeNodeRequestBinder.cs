/*
 * Builds the POST for the IDxType level of the clear branch. The constructor keeps the client and
 * the route passed in by the node. Post() appends the query text, creates the request message
 * through InternalBifrostClient, and wraps it in the sender for this route. No body and no query
 * parameters are taken.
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
    /// Request builder for /api/tenancies/{tenancy_id}/identity_vault/clear/{idx_type}
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultClearIdxTypeNodeRequestBinder : ITenanciesTenancyIdIdentityVaultClearIdxTypeNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultClearIdxTypeNodeRequestBinder class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultClearIdxTypeNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

            public ITenanciesTenancyIdIdentityVaultClearIdxTypeNodePostRequestSender Post()
            {
                var query = string.Empty;
                // The dictionary has no entries, so this endpoint adds no query parameters beyond
                // what BuildQueryParams yields for an empty set.
                query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + query, "1", false);
            // The sender only holds the message; sending waits until the caller executes it.
            return new TenanciesTenancyIdIdentityVaultClearIdxTypeNodePostRequestSender(_internalClient, requestMessage);
            }

    }
}
