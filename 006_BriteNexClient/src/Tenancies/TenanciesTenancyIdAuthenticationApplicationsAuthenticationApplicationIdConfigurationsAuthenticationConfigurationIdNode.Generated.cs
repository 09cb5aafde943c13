/*
 * Represents one authentication configuration, identified by a Guid, in the request path tree. It
 * branches to its Content and Publish child nodes and can start a request binder for itself. The
 * constructor gives RequestNode the segment name "authentication-configuration-id" along with the
 * id value. Each child node is built with this node as its parent, so its GetPath includes this
 * node's segment. Request() passes this node's own path to a binder that builds GET requests.
 */
#nullable enable

using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node Implementation for /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}.
    /// Implement your additional custom nodes and helper methods in a suitable part.cs file!
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNode
    {
        /// <summary>
        /// Shared client forwarded to every child node and binder this node creates.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The Guid is handed to RequestNode as the value of this path segment; this class stores
        /// no copy of it. Any Guid value, including Guid.Empty, is accepted here without checks.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNode(RequestNode? parent, Guid authenticationConfigurationId, InternalBifrostClient internalClient) : base(parent, "authentication-configuration-id", authenticationConfigurationId)
        {
            _internalClient = internalClient;
        }
        
        /// <summary>
        /// Provides Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Content
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNode Content
        {
            // Each read of Content builds a new node object instead of returning a cached one.
            // Holding on to a reference is therefore optional, and two reads give equal but
            // separate nodes.
            get
            {
                // Passing this as the parent is what ties the child's path to this configuration.
                return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNode(this, _internalClient);
            }
        }

        /// <summary>
        /// Provides Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Publish
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNode Publish
        {
            // Like Content, every read of Publish constructs a new child node with this node as
            // its parent.
            get
            {
                // The Publish branch leads to a binder that sends POST instead of GET.
                return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNode(this, _internalClient);
            }
        }

        /// <summary>
        /// Uses Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Request
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder Request()
        {
            // Uses this node's path, without the Content or Publish segments, so the binder
            // addresses the configuration itself.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder(
                _internalClient,
               this.GetPath()
            );
        }
    }
}
