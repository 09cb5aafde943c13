using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Invitations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class InvitationsInvitationHashNode : RequestNode, IInvitationsInvitationHashNode
{
    private InternalBifrostClient _client;
    public InvitationsInvitationHashNode(RequestNode? parent, string invitationHash, InternalBifrostClient internalClient) : base(parent, "invitation-hash", invitationHash)
    {
        _client = internalClient;
    }

    public IInvitationsInvitationHashValidateNode Validate
    {
        get
        {
            return new InvitationsInvitationHashValidateNode(this, _client);
        }
    }
}
