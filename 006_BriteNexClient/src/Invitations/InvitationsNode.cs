using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Invitations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class InvitationsNode : RequestNode, IInvitationsNode
{
    private InternalBifrostClient _client;
    public InvitationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "invitations")
    {
        _client = internalClient;
    }

    public IInvitationsInvitationHashNode this[string InvitationHash]
    {
        get
        {
            return new InvitationsInvitationHashNode(this, InvitationHash, _client);
        }
    }
}
