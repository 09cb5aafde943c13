namespace BriteNex.Client.Tenancies;

using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using BriteNex.Client.Models;
using BriteNex.Client.Http;
using BriteNex.Client.Options;


[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder : ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _originalRoute;

    public TenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _originalRoute = route;
    }
    public ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNodePostRequestSender Post()
    {
        var url = string.Empty;
        var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        url = $"{_originalRoute}{queryString}";

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            url,
            "1"

        );

        return new TenanciesTenancyIdIdentifiersIdentifierIdRestoreNodePostRequestSender(_internalClient, request);
    }
}
