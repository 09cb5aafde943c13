using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request sender interface for executing get requests on endpoints from 'authentication/applications/authenticationApplicationId/configurations/authenticationConfigurationId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNodeGetRequestSender : IRequestSender
{
    BifrostClientOptions Options { get; }
    IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Executes the GET request with deserialization.
    /// </summary>
    Task<AuthenticationConfiguration?> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Executes the GET request returning the raw response.
    /// </summary>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
