using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Invitations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class InvitationsNode : RequestNode, IInvitationsNode
{
    private InternalBifrostClient _client;

    public IInvitationsInvitationHashNode this[string InvitationHash]
    {
        get
        {
            return new InvitationsInvitationHashNode(this, InvitationHash, _client);
        }
    }
}
