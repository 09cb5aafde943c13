using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request sender interface for executing delete requests on endpoints from 'authentication/applications/authenticationApplicationId/policies/authenticationPolicyId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeDeleteRequestSender : IRequestSender
{
    BifrostClientOptions Options { get; }
    IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Executes the DELETE request with deserialization.
    /// </summary>
    Task<ResponseMessage?> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Executes the DELETE request returning the raw response.
    /// </summary>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
