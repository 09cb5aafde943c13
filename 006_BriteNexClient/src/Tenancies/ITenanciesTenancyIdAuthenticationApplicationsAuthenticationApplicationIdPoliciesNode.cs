using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Node interface for endpoints at 'authentication/applications/authenticationApplicationId/policies'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNode
{
    /// <summary>
    /// Access items by key.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNode this[Guid AuthenticationPolicyId]
    {
        get;
    }

    /// <summary>
    /// Request builder for this node.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Request();
}
