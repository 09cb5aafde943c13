using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNode : RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNode
    {
        private InternalBifrostClient _internalClient;
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNode(RequestNode? parent, Guid authenticationPolicyId, InternalBifrostClient internalClient) : base(parent, "authentication-policy-id", authenticationPolicyId)
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder
            Request()
        {
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder(
                _internalClient, GetPath());
        }
    }
}
