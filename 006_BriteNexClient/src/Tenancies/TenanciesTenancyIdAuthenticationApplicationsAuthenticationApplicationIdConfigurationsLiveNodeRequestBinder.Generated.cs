/*
 * Records optional $select and $expand values for reading the live authentication configuration,
 * then builds the GET request and wraps it in a sender. The live node's Request() supplies the
 * client and path. Select and Expand store their argument and return this, so calls can be
 * chained. Get() uses the stored values to build query text, appends it to the route, and returns
 * a new sender. The binder keeps its state after Get().
 */
#nullable enable

using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request Binder implementation for Get/Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/Live.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder
        : global::BriteNex.Client.Tenancies.ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder
    {
        /// <summary>
        /// Handed to every sender that Get() produces.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The live node's path, fixed for the lifetime of the binder.
        /// </summary>
        private readonly string _route;
        /// <summary>
        /// Null until Select is called, then holds only the most recent value.
        /// </summary>
        private string? _select;
        /// <summary>
        /// Null until Expand is called, then holds only the most recent value.
        /// </summary>
        private string? _expand;

        /// <summary>
        /// Keeps the client and route. Building happens only in Get().
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder(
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
        /// <returns>ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder</returns>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder Select(string select)
        {
            // Overwrites rather than appends, so the last Select call decides the $select value.
            this._select = select;
            return this;
        }

        /// <summary>
        /// Set the $expand query parameter.
        /// </summary>
        /// <param name="expand">The related resources to include in the response.</param>
        /// <returns>ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder</returns>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder Expand(string expand)
        {
            // Follows the same last-call-wins rule as Select.
            this._expand = expand;
            return this;
        }
        /// <summary>
        /// Makes a Get request.
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeGetRequestSender Get()
        {
            // This initial value is replaced on the next statement.
            var queryParams = string.Empty;
            // Both query keys are passed on every call, including unset nulls. How the final text
            // is formatted is left to BuildQueryParams.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "$select", this._select },
                { "$expand", this._expand},
            });

            // The route and query text are concatenated directly. No request body is attached for
            // this GET.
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
            // Returns a new sender for each Get(), each wrapping its own RequestMessage.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeGetRequestSender(
                this._internalClient,
                request
            );
        }
    } 
}
