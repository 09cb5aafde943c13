/*
 * Indexes invitations by hash string, returning the node that leads to that invitation's Validate
 * route.
 */
#pragma warning disable CS1591

namespace BriteNex.Client.Invitations;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IInvitationsNode
{
    IInvitationsInvitationHashNode this[string InvitationHash] { get; }
}
