using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Invitations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class InvitationsInvitationHashValidateNodeRequestBinder : IInvitationsInvitationHashValidateNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _baseRoute;


    ///<summary>
    /// Validate an Invitation Hash.
    ///<para>
    /// Validates a platform user's invitation hash token sent to their email.
    /// Returns the status of invitation.
    ///</para>
    ///</summary>
    public InvitationsInvitationHashValidateNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _baseRoute = route;
    }
    public IInvitationsInvitationHashValidateNodePostRequestSender Post()
    {
        var querystring = string.Empty;

        querystring = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _baseRoute + querystring, "1", false, null, null, false, false, null);
        return new InvitationsInvitationHashValidateNodePostRequestSender(_client, requestMessage);
    }

}
