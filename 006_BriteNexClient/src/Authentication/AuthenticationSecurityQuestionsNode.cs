/*
 * Node for the security-questions segment under its parent. Request starts a call by giving a new
 * binder the shared client and the route from GetPath, so each call to Request yields a fresh,
 * independent binder.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Authentication;

/// <summary>
/// Auto-generated node.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationSecurityQuestionsNode : RequestNode, IAuthenticationSecurityQuestionsNode
{
    private readonly InternalBifrostClient _internalClient;
    public AuthenticationSecurityQuestionsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "security-questions")
    {
        _internalClient = internalClient;
    }

    /// <inheritdoc cref="IAuthenticationSecurityQuestionsNode.Request" />
    public IAuthenticationSecurityQuestionsNodeRequestBinder Request()
    {
        // GetPath is inherited from RequestNode and is read each time Request runs.
        return new AuthenticationSecurityQuestionsNodeRequestBinder(_internalClient, GetPath());
    }
}
