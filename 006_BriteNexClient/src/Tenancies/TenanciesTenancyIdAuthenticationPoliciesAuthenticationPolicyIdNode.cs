using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode : RequestNode, ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode
    {
        private InternalBifrostClient _internalClient;
        public TenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode(RequestNode? parent, Guid authenticationPolicyId, InternalBifrostClient internalClient) : base(parent, "authentication-policy-id", authenticationPolicyId)
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder
            Request()
        {
            return new TenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodeRequestBinder(
                _internalClient, GetPath());
        }
    }
}
