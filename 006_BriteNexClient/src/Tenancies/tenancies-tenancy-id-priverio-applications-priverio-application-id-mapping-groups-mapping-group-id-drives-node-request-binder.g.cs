namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _routeString;

    private string? _filter;
    private string? _select;
    private string? _expand;
    private string? _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _routeString = route;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodePostRequestSender Post(BriteNex.Client.Models.Drive body)
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Post, _routeString + queryParams, "1", false, body, "application/json", false, false, null);
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodePostRequestSender(_client, request);
    }



    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$filter", _filter },
            { "$select", _select },
            { "$expand", _expand },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count },
        });

        var request = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, _routeString + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNodeGetRequestSender(_client, request);
    }
}
