using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationPoliciesNode : RequestNode, ITenanciesTenancyIdAuthenticationPoliciesNode
    {
        private InternalBifrostClient _internalClient;
        public TenanciesTenancyIdAuthenticationPoliciesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "policies")
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode this[Guid AuthenticationPolicyId]
        {
            get
            {
                return new TenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode(
                    this, AuthenticationPolicyId, _internalClient);
            }
        }

        public ITenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdAuthenticationPoliciesNodeRequestBinder(
                _internalClient, GetPath());
        }
    }
}
