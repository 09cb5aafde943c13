using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Invitations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class InvitationsInvitationHashNode : RequestNode, IInvitationsInvitationHashNode
{
    private InternalBifrostClient _client;

    public IInvitationsInvitationHashValidateNode Validate
    {
        get
        {
            return new InvitationsInvitationHashValidateNode(this, _client);
        }
    }
}
