using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder interface for configuring requests targeting 'authentication/applications/authenticationApplicationId/policies'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
{
    /// <summary>
    /// Sets OData $select query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets OData $filter query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Sets OData $expand query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Sets OData $orderby query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Sets OData $top query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Top(int top);

    /// <summary>
    /// Sets OData $skip query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Sets OData $count query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder Count(bool count);

    /// <summary>
    /// Prepares a GET request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeGetRequestSender Get();

    /// <summary>
    /// Prepares a POST request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodePostRequestSender Post(AuthenticationApplicationPolicy body);
}
