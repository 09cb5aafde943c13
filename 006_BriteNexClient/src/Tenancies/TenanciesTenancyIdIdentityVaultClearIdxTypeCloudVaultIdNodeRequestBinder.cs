/*
 * Builds the POST for the cloud vault id level from the route that node supplies. The constructor
 * keeps the client and route. Post() adds the query text, has InternalBifrostClient create the
 * request message with the same fixed arguments as the other binders in this branch, and returns a
 * sender that performs the call later.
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
    /// Request builder for /api/tenancies/{tenancy_id}/identity_vault/clear/{idx_type}/{cloud_vault_id}
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodeRequestBinder : ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodeRequestBinder class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

            public ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodePostRequestSender Post()
            {
                var query = string.Empty;
                // The parameter set is empty, so only what BuildQueryParams returns for no entries
                // is appended to the route.
                query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            // The route and query are joined here once, so the request message is fixed from this
            // point on.
            var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + query, "1", false);
            return new TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodePostRequestSender(_internalClient, requestMessage);
            }

    }
}
