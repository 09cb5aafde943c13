/*
 * Represents the policies segment under one authentication application in the request path tree.
 * It reaches individual policies by Guid through an indexer and can start a binder for the
 * collection itself. The constructor hands RequestNode the parent and the segment name "policies".
 * The indexer builds a child node with this node as its parent, and Request() passes this node's
 * path and the shared client to a policies binder.
 */
#nullable enable

using System;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node Implementation for /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Policies.
    /// Implement your additional custom nodes and helper methods in a suitable part.cs file!
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNode
    {
        /// <summary>
        /// Shared client forwarded to each policy node and binder.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// A null parent is forwarded as is. The segment name is fixed.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "policies")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Any Guid is accepted without checks, and each index access constructs a new child node
        /// rather than looking one up.
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNode this[Guid AuthenticationPolicyId]
        {
            get
            {
                // Passing this as the parent places the policy id segment after "policies" in the
                // child's path.
                return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNode(this, AuthenticationPolicyId, _internalClient);
            }
        }

        /// <summary>
        /// Uses Node /Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Policies/Request
        /// </summary>
        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Request()
        {
            // Targets the policies collection path itself, with no policy id segment.
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder(
                _internalClient,
               this.GetPath()
            );
        }
    }
}
