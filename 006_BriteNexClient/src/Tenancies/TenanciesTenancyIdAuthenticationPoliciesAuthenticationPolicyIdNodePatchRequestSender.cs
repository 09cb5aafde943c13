using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// HTTP PATCH request sender for the TenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodePatchRequestSender : ITenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodePatchRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    public TenanciesTenancyIdAuthenticationPoliciesAuthenticationPolicyIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    private Func<RequestMessage, Task<AuthenticationPolicy>>? customPatchAsync { get; set; }
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }

    /// <summary>
    /// Executes the HTTP PATCH request and returns the typed response.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The response.</returns>
    public async Task<AuthenticationPolicy?> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPatchAsync != null)
        {
            return await customPatchAsync(Request);
        }

        return await _internalClient.SendAsync<AuthenticationPolicy>(Request, cancellationToken);
    }

    /// <summary>
    /// Executes the HTTP PATCH request and returns the raw HTTP response.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The raw HTTP response.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
