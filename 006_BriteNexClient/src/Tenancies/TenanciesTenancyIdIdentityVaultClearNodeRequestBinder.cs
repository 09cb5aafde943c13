/*
 * Builds the POST for the clear route from the path given by the clear node. The constructor
 * stores the client and route. Post() appends the query text, lets InternalBifrostClient create
 * the request message, and returns a sender that performs the call when executed.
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
    /// Request builder for /api/tenancies/{tenancy_id}/identity_vault/clear
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultClearNodeRequestBinder : ITenanciesTenancyIdIdentityVaultClearNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityVaultClearNodeRequestBinder class.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultClearNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

            public ITenanciesTenancyIdIdentityVaultClearNodePostRequestSender Post()
            {
                var query = string.Empty;
                // With an empty parameter set, only what BuildQueryParams returns for no entries
                // is joined to the route.
                query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + query, "1", false);
            // Calling Post() twice gives two independent senders built from the same route.
            return new TenanciesTenancyIdIdentityVaultClearNodePostRequestSender(_internalClient, requestMessage);
            }

    }
}
