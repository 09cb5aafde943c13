using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Node interface for endpoints at 'authentication/applications/authenticationApplicationId/policies/authenticationPolicyId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNode
{
    /// <summary>
    /// Request builder for this node.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder Request();
}
