using System.CodeDom.Compiler;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder interface for configuring requests targeting 'authentication/applications/authenticationApplicationId/configurations/authenticationConfigurationId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder
{
    /// <summary>
    /// Sets OData $select query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets OData $expand query option.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Prepares a GET request.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeGetRequestSender Get();
}
