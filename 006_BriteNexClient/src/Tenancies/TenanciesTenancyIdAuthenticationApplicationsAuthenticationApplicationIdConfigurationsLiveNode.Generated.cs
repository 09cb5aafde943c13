/*
 * Represents the live configuration under an authentication application in the request path tree.
 * The constructor hands RequestNode the parent and the segment name "live". The Content property
 * creates a child content node whose parent is this node, so the child's path extends this one.
 * Request() instead passes this node's own path to a binder that prepares GET requests for the
 * live configuration.
 */
#nullable enable

using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node Implementation for /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/Live.
    /// Implement your additional custom nodes and helper methods in a suitable part.cs file!
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNode
    {
        /// <summary>
        /// Shared client forwarded to the Content child and to binders.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The parent may be null and is handed straight to RequestNode. The segment name is fixed
        /// and does not depend on any id value.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "live")
        {
            _internalClient = internalClient;
        }
        
        /// <summary>
        /// Provides Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/Live/Content
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNode Content
        {
            // Each read builds a new content node instead of returning a cached instance.
            get
            {
                // Passing this as the parent ties the content node's path to the live segment.
                return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNode(this, _internalClient);
            }
        }

        /// <summary>
        /// Uses Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/Live/Request
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder Request()
        {
            // The binder receives this node's path without the content segment, so it targets the
            // live configuration itself.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNodeRequestBinder(
                _internalClient,
               this.GetPath()
            );
        }
    }
}
