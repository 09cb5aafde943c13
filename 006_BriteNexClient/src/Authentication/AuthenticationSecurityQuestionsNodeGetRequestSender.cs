/*
 * Sends the one GET request its binder built, either read into SecurityQuestionsGlobalGetResponse
 * or returned as the raw HttpResponseMessage. Both paths hand the same RequestMessage to
 * InternalBifrostClient.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Authentication;

/// <summary>
/// Auto-generated request sender.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationSecurityQuestionsNodeGetRequestSender : IAuthenticationSecurityQuestionsNodeGetRequestSender
{
    private readonly InternalBifrostClient _internalClient;

    public AuthenticationSecurityQuestionsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        // Options and ServiceProvider are copied from the client once, here, so the sender exposes
        // the references the client held when the sender was built.
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }

    /// <inheritdoc/>
    public RequestMessage Request { get; }

    /// <inheritdoc/>
    public BifrostClientOptions Options { get; }

    /// <inheritdoc/>
    public IServiceProvider ServiceProvider { get; }

    /// <inheritdoc/>
    public async Task<SecurityQuestionsGlobalGetResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        // Awaits the client's typed send; the type argument names the result type.
        return await _internalClient.SendAsync<SecurityQuestionsGlobalGetResponse>(Request, cancellationToken);
    }

    /// <inheritdoc/>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        // Unlike ExecuteAsync, no result type is applied, so status and headers are left to the
        // caller.
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
