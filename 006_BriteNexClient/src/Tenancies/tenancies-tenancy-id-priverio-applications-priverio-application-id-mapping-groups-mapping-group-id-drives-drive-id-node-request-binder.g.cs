namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _routeString;

    private string? _select;
    private string? _expand;

    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _routeString = route;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }




    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });

        var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, _routeString + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeGetRequestSender(_client, request);
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.DrivesPatchRequest body)
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Patch, _routeString + queryParams, "1", false, body, "application/json", false, false, null);
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodePatchRequestSender(_client, request);
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeDeleteRequestSender Delete()
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Delete, _routeString + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeDeleteRequestSender(_client, request);
    }
}
