namespace BriteNex.Client.Tenancies;

using global::System.CodeDom.Compiler;
using global::System.Collections.Generic;
using global::System.Net.Http;
using global::System.Net.Http.Headers;
using global::System.Net.Http.Json;
using global::System.Text.Json;
using global::System.Text.Json.Nodes;
using BriteNex.Client.Models;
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
            "1",
            false

        );

        return new TenanciesTenancyIdIdentifiersIdentifierIdRestoreNodePostRequestSender(_internalClient, request);
    }
}
