using System.CodeDom.Compiler;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder interface for configuring requests targeting 'authentication/applications/authenticationApplicationId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder
{
    /// <summary>
    /// Sets OData $select query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets OData $expand query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Prepares a GET request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeGetRequestSender Get();

    /// <summary>
    /// Prepares a PATCH request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodePatchRequestSender Patch(AuthenticationApplicationsPatchRequest body);
}
