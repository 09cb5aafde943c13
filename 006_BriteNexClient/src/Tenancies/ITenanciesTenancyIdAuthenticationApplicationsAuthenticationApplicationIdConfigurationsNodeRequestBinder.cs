using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder interface for configuring requests targeting 'authentication/applications/authenticationApplicationId/configurations'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder
{
    /// <summary>
    /// Sets OData $select query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets OData $filter query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Sets OData $expand query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Sets OData $orderby query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Sets OData $top query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Top(int top);

    /// <summary>
    /// Sets OData $skip query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Sets OData $count query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Count(bool count);

    /// <summary>
    /// Prepares a GET request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeGetRequestSender Get();

    /// <summary>
    /// Prepares a POST request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodePostRequestSender Post(AuthenticationConfigurationContent body);
}
