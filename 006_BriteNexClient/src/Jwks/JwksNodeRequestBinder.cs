using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Jwks;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class JwksNodeRequestBinder : IJwksNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _baseRoute;


    ///<summary>
    /// Retrieves the public JSON Web Key Set (JWKS) used for token signature verification.
    ///</summary>
    public JwksNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _baseRoute = route;
    }
    public IJwksNodeGetRequestSender Get()
    {
        var querystring = string.Empty;

        querystring = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _baseRoute + querystring, "1", false, null, null, true, true, "Embedded");
        return new JwksNodeGetRequestSender(_client, requestMessage);
    }

}
