/*
 * Represents the publish segment under one authentication configuration and leads to a binder that
 * issues POST requests. The parent node and shared client come in through the constructor, and the
 * segment name "publish" is given to RequestNode. Request() reads this node's full path through
 * GetPath and passes it, together with the client, to a new publish binder.
 */
#nullable enable

using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node Implementation for /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Publish.
    /// Implement your additional custom nodes and helper methods in a suitable part.cs file!
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNode
    {
        /// <summary>
        /// Shared client passed unchanged to the binder Request() creates.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// A null parent is accepted and forwarded to RequestNode together with the "publish"
        /// segment name.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "publish")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Uses Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Publish/Request
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodeRequestBinder Request()
        {
            // Creates a new binder on every call. The binder has no query options, so it goes
            // straight to Post().
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodeRequestBinder(
                _internalClient,
               this.GetPath()
            );
        }
    }
}
