/*
 * Represents one invitation hash in the route chain, exposing only its Validate child node.
 */
#pragma warning disable CS1591

namespace BriteNex.Client.Invitations;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IInvitationsInvitationHashNode
{
    IInvitationsInvitationHashValidateNode Validate { get; }
}
