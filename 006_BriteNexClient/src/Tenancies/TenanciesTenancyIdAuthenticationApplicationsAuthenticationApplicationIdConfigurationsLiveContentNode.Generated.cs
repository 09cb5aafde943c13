/*
 * Represents the content segment under the live configuration of an authentication application,
 * and turns that position into a request binder. The constructor gives RequestNode the parent and
 * the segment name "content". Request() reads the combined path through GetPath and passes it,
 * with the shared client, to a binder that prepares a GET request.
 */
#nullable enable

using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node Implementation for /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/Live/Content.
    /// Implement your additional custom nodes and helper methods in a suitable part.cs file!
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNode
    {
        /// <summary>
        /// Shared client forwarded to each binder this node creates.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The parent here is a live node, whose Content property passes itself in, so the
        /// resulting path runs through the live segment.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Uses Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/Live/Content/Request
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNodeRequestBinder Request()
        {
            // Each call returns a new binder, so any $select or $expand values set on a binder
            // stay with that binder only.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNodeRequestBinder(
                _internalClient,
               this.GetPath()
            );
        }
    }
}
