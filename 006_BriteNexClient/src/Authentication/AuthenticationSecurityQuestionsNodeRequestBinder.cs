/*
 * Turns a route into a GET sender. Get builds a RequestMessage from the stored route through the
 * static InternalBifrostClient.CreateRequest, then wraps it with the client in a new sender.
 */
namespace BriteNex.Client.Authentication;

/// <summary>
/// Auto-generated request binder.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationSecurityQuestionsNodeRequestBinder : IAuthenticationSecurityQuestionsNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    public AuthenticationSecurityQuestionsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <inheritdoc cref="IAuthenticationSecurityQuestionsNodeRequestBinder.Get" />
    public IAuthenticationSecurityQuestionsNodeGetRequestSender Get()
    {
        // A new request is built on every Get call, so two senders from one binder never share a
        // RequestMessage.
        var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route, "1", false);
        return new AuthenticationSecurityQuestionsNodeGetRequestSender(_internalClient, request);
    }
}
