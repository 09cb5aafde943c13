/*
 * Turns the publish node's path into a bodiless POST request and wraps it in a sender. The node's
 * Request() creates the binder with the shared client and the path. Post() builds an empty query
 * string, appends it to the route, creates the RequestMessage, and returns a new PostRequestSender
 * for it.
 */
#nullable enable

using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request Binder implementation for Post/Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Publish.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodeRequestBinder
        : global::BriteNex.Client.Tenancies.ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Path of the publish node, fixed at construction.
        /// </summary>
        private readonly string _route;

        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodeRequestBinder(
            InternalBifrostClient internalClient, 
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// Makes a Post request.
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodePostRequestSender Post()
        {
            var queryParams = string.Empty;
            // The dictionary is empty because this endpoint takes no query options. The output of
            // BuildQueryParams is still appended so that the URL is built the same way as in the
            // GET binders.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });

            // body is null, so the publish call sends no payload. The route plus query text form
            // the target URL.
            var request =  InternalBifrostClient.CreateRequest(
                HttpMethod.Post,
                $"{this._route}{queryParams}",
                "1",
                false,
                body: null,
                null,
                false,
                false,
                null);
            // Every Post() call produces a new sender with its own RequestMessage.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodePostRequestSender(
                this._internalClient,
                request
            );
        }
    } 
}
