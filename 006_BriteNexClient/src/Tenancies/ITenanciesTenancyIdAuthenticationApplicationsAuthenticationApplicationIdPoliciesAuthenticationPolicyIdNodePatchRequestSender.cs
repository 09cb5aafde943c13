using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request sender interface for executing patch requests on endpoints from 'authentication/applications/authenticationApplicationId/policies/authenticationPolicyId'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodePatchRequestSender : IRequestSender
{
    BifrostClientOptions Options { get; }
    IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Executes the PATCH request with deserialization.
    /// </summary>
    Task<AuthenticationApplicationPolicy?> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Executes the PATCH request returning the raw response.
    /// </summary>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
