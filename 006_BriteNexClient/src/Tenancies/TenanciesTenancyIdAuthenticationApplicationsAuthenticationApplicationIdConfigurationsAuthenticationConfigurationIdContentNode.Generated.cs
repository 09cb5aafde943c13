/*
 * Represents the content segment under one authentication configuration in the request path tree,
 * and turns that position into a request binder. The node receives its parent node and the shared
 * client, and hands the fixed segment name "content" to RequestNode. Request() reads the combined
 * path through GetPath and passes it, with the same client, to a new binder that prepares the GET
 * call.
 */
#nullable enable

using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node Implementation for /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Content.
    /// Implement your additional custom nodes and helper methods in a suitable part.cs file!
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNode
    {
        /// <summary>
        /// Shared client kept only so it can be handed unchanged to each binder this node creates.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The parent may be null, and it is passed straight to RequestNode together with the
        /// "content" segment name. How the segments are joined into a path happens in RequestNode,
        /// not here.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Uses Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Content/Request
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder Request()
        {
            // A fresh binder is created on every call, so $select or $expand set on one binder
            // never carries over to another binder taken from the same node.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdContentNodeRequestBinder(
                _internalClient,
               this.GetPath()
            );
        }
    }
}
