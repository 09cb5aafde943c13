using System.CodeDom.Compiler;

namespace BriteNex.Client.Organizations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdNodeRequestBinder : IOrganizationsOrganizationIdNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;
    
	private string? _select;
	private string? _expand;

    public OrganizationsOrganizationIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public IOrganizationsOrganizationIdNodeRequestBinder Select(string select)
		{
			this._select = select;
			return this;
		}
	public IOrganizationsOrganizationIdNodeRequestBinder Expand(string expand)
		{
			this._expand = expand;
			return this;
		}


    public IOrganizationsOrganizationIdNodeGetRequestSender Get()
    {
        var query = string.Empty;
        
		query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
		{
			{ "$select", _select },
			{ "$expand", _expand }
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, _route + query, "1", false, null, null, false, false, null);

        return new OrganizationsOrganizationIdNodeGetRequestSender(_internalClient, msg);
    }

    public IOrganizationsOrganizationIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.OrganizationsPatchRequest body)
    {
        var query = string.Empty;
        
		query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
		{
			{ "$select", _select },
			{ "$expand", _expand }
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Patch, _route + query, "1", false, body, "application/json", false, false, null);

        return new OrganizationsOrganizationIdNodePatchRequestSender(_internalClient, msg);
    }

    public IOrganizationsOrganizationIdNodeDeleteRequestSender Delete()
    {
        var query = string.Empty;
        
		query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
		{
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Delete, _route + query, "1", false, null, null, false, false, null);

        return new OrganizationsOrganizationIdNodeDeleteRequestSender(_internalClient, msg);
    }
}
