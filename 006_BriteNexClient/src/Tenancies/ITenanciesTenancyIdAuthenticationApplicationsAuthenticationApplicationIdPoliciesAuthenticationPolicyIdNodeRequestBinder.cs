using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder interface for configuring requests targeting 'authentication/applications/authenticationApplicationId/policies/authenticationPolicyId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder
{
    /// <summary>
    /// Sets OData $select query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets OData $expand query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Prepares a POST request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodePostRequestSender Post();

    /// <summary>
    /// Prepares a PATCH request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodePatchRequestSender Patch(AuthenticationApplicationsPoliciesPatchRequest body);

    /// <summary>
    /// Prepares a DELETE request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeDeleteRequestSender Delete();
}
