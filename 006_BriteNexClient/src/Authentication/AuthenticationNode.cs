/*
 * Root node for the authentication area. It passes its parent and the segment "authentication" to
 * RequestNode, and builds a new AuthenticationSecurityQuestionsNode on every read of
 * SecurityQuestions, giving it this node as parent.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Authentication;

/// <summary>
/// Auto-generated node.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AuthenticationNode : RequestNode, IAuthenticationNode
{
    /// <summary>
    /// Kept only to hand on to child nodes; this node sends nothing itself.
    /// </summary>
    private readonly InternalBifrostClient _internalClient;
    public AuthenticationNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "authentication")
    {
        _internalClient = internalClient;
    }

    /// <inheritdoc cref="IAuthenticationNode.SecurityQuestions" />
    public IAuthenticationSecurityQuestionsNode SecurityQuestions => new AuthenticationSecurityQuestionsNode(this, _internalClient);
}
