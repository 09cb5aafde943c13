using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request sender interface for executing post requests on endpoints from 'authentication/applications/authenticationApplicationId/configurations'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodePostRequestSender : IRequestSender
{
    BifrostClientOptions Options { get; }
    IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Executes the POST request with deserialization.
    /// </summary>
    Task<AuthenticationConfiguration?> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Executes the POST request returning the raw response.
    /// </summary>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
