/*
 * Turns a route string from the matching attribute node into a POST request. The constructor
 * stores the shared client and the route. Post() appends the query text, asks
 * InternalBifrostClient to create the request message, and wraps it in the matching sender, which
 * sends only when executed.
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
    /// Request builder for /api/tenancies/{tenancy_id}/identity_vault/clear/{idx_type}/{cloud_vault_id}/attributes/{attribute}
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodeRequestBinder : ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Fixed at construction; every Post() call on this binder targets the same route.
        /// </summary>
        private readonly string _route;

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodeRequestBinder class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

            public ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodePostRequestSender Post()
            {
                var query = string.Empty;
                // No parameters are listed, so the query comes from an empty set, and whatever
                // BuildQueryParams yields for that is appended to the route unchanged.
                query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + query, "1", false);
            // Nothing goes over the network here; only ExecuteAsync or ExecuteRawAsync on the
            // returned sender sends the request.
            return new TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodePostRequestSender(_internalClient, requestMessage);
            }

    }
}
