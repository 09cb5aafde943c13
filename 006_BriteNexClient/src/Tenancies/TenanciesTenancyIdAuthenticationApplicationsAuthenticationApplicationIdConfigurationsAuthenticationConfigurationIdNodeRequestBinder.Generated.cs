/*
 * Gathers optional $select and $expand values for reading one authentication configuration, then
 * builds the GET request and wraps it in a sender. The node's Request() supplies the shared client
 * and the node path. Select and Expand only record their argument and return this for chaining.
 * Get() reads the recorded values, builds the query text, appends it to the route, and returns a
 * new GetRequestSender holding the resulting RequestMessage. The binder keeps its values after
 * Get(), so later calls reuse them.
 */
#nullable enable

using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request Binder implementation for Get/Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder
        : global::BriteNex.Client.Tenancies.ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder
    {
        /// <summary>
        /// Handed on to each sender that Get() builds.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Fixed path of the configuration node. It is never modified after construction.
        /// </summary>
        private readonly string _route;
        /// <summary>
        /// Last value given to Select, or null if Select was never called.
        /// </summary>
        private string? _select;
        /// <summary>
        /// Last value given to Expand, or null if Expand was never called.
        /// </summary>
        private string? _expand;

        /// <summary>
        /// Construction only records the client and route. No request exists until Get().
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder(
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
        /// <returns>ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder</returns>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder Select(string select)
        {
            // A repeated call overwrites the value. For example, Select("a") then Select("b")
            // sends only "b".
            this._select = select;
            return this;
        }

        /// <summary>
        /// Set the $expand query parameter.
        /// </summary>
        /// <param name="expand">The related resources to include in the response.</param>
        /// <returns>ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder</returns>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder Expand(string expand)
        {
            // Same overwrite rule as Select. The binder returns itself so both options can be set
            // in one chain.
            this._expand = expand;
            return this;
        }
        /// <summary>
        /// Makes a Get request.
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeGetRequestSender Get()
        {
            // Immediately replaced by the BuildQueryParams result below.
            var queryParams = string.Empty;
            // Both keys are passed every time, with null when unset. How null entries are rendered
            // is decided inside BuildQueryParams.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "$select", this._select },
                { "$expand", this._expand},
            });

            // The query text from BuildQueryParams is concatenated straight onto the route. The
            // GET request carries no body.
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
            // Each call produces a new sender wrapping the freshly built request.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeGetRequestSender(
                this._internalClient,
                request
            );
        }
    } 
}
