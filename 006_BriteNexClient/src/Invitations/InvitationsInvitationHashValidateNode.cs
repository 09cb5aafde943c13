using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Invitations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class InvitationsInvitationHashValidateNode : RequestNode, IInvitationsInvitationHashValidateNode
{
    private InternalBifrostClient _client;
    public InvitationsInvitationHashValidateNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "validate")
    {
        _client = internalClient;
    }

    public IInvitationsInvitationHashValidateNodeRequestBinder Request()
    {
        return new InvitationsInvitationHashValidateNodeRequestBinder(_client, GetPath());
    }
}
