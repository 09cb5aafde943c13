namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _routeString;


    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _routeString = route;
    }


    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNodePostRequestSender Post()
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Post, _routeString + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNodePostRequestSender(_client, request);
    }
}
