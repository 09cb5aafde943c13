/*
 * Collects the optional $select and $expand query values for an authentication configuration's
 * content, then builds the GET request and wraps it in a sender. A node's Request() creates it
 * with the shared client and that node's path. Select and Expand store strings and return the same
 * binder so calls can be chained. Get() turns whatever values are stored at that moment into a
 * query string, appends it to the route, and passes the resulting RequestMessage to a new
 * GetRequestSender. Get() does not reset the binder's state.
 */
#nullable enable

using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request Binder implementation for Get/Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Content.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder
        : global::BriteNex.Client.Tenancies.ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder
    {
        /// <summary>
        /// Passed on untouched to the sender that Get() creates.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Path taken from the node's GetPath at construction. The query string is appended to it
        /// without any separator added here.
        /// </summary>
        private readonly string _route;
        /// <summary>
        /// Null until Select is called. A later Select call replaces the earlier value; the two
        /// values are not merged.
        /// </summary>
        private string? _select;
        /// <summary>
        /// Null until Expand is called, and overwritten by each later Expand call in the same way
        /// as _select.
        /// </summary>
        private string? _expand;

        /// <summary>
        /// Only stores its arguments. No request is built until Get() is called.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder(
            InternalBifrostClient internalClient, 
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// Set the $select query parameter.
        /// </summary>
        /// <param name="select">The properties to include in the response.</param>
        /// <returns>ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder</returns>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder Select(string select)
        {
            // Storing rather than building means a second call such as Select("id") after
            // Select("name") leaves only "id" in the request.
            this._select = select;
            return this;
        }

        /// <summary>
        /// Set the $expand query parameter.
        /// </summary>
        /// <param name="expand">The related resources to include in the response.</param>
        /// <returns>ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder</returns>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder Expand(string expand)
        {
            // Returning this allows chains such as Select("id").Expand("content").Get() on one
            // binder.
            this._expand = expand;
            return this;
        }
        /// <summary>
        /// Makes a Get request.
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeGetRequestSender Get()
        {
            // This starting value is replaced by the BuildQueryParams result on the next
            // statement.
            var queryParams = string.Empty;
            // Both keys are always supplied, even when their values are still null. Any filtering
            // of unset entries is left to BuildQueryParams. With Select("id,name") and
            // Expand("content"), the dictionary holds "$select" → "id,name" and "$expand" →
            // "content".
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "$select", this._select },
                { "$expand", this._expand},
            });

            // The route and query text are joined by plain concatenation. The request has no body,
            // and the remaining arguments are fixed for this endpoint.
            var request =  InternalBifrostClient.CreateRequest(
                HttpMethod.Get,
                $"{this._route}{queryParams}",
                "1",
                false,
                body: null,
                null,
                false,
                false,
                null);
            // Each Get() call yields a separate sender and RequestMessage. Calling Get() twice on
            // the same binder gives two requests built from the same stored values.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeGetRequestSender(
                this._internalClient,
                request
            );
        }
    } 
}
