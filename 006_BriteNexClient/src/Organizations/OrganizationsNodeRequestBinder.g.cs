using System.CodeDom.Compiler;

namespace BriteNex.Client.Organizations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsNodeRequestBinder : IOrganizationsNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;
    
	private string? _select;
	private string? _expand;
	private string? _orderBy;
	private string? _filter;
	private int? _top;
	private int? _skip;
	private bool? _count;

    public OrganizationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public IOrganizationsNodeRequestBinder Select(string select)
		{
			this._select = select;
			return this;
		}
	public IOrganizationsNodeRequestBinder Expand(string expand)
		{
			this._expand = expand;
			return this;
		}
	public IOrganizationsNodeRequestBinder OrderBy(string orderBy)
		{
			this._orderBy = orderBy;
			return this;
		}
	public IOrganizationsNodeRequestBinder Filter(string filter)
		{
			this._filter = filter;
			return this;
		}
	public IOrganizationsNodeRequestBinder Top(int top)
		{
			this._top = top;
			return this;
		}
	public IOrganizationsNodeRequestBinder Skip(int skip)
		{
			this._skip = skip;
			return this;
		}
	public IOrganizationsNodeRequestBinder Count(bool count)
		{
			this._count = count;
			return this;
		}


    public IOrganizationsNodeGetRequestSender Get()
    {
        var query = string.Empty;
        
		query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
		{
			{ "$select", _select },
			{ "$expand", _expand },
			{ "$orderBy", _orderBy },
			{ "$filter", _filter },
			{ "$top", _top },
			{ "$skip", _skip },
			{ "$count", _count }
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, _route + query, "1", false, null, null, false, false, null);

        return new OrganizationsNodeGetRequestSender(_internalClient, msg);
    }

    public IOrganizationsNodePostRequestSender Post(global::BriteNex.Client.Models.Organization body)
    {
        var query = string.Empty;
        
		query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
		{
			{ "$select", _select },
			{ "$expand", _expand },
			{ "$orderBy", _orderBy },
			{ "$top", _top },
			{ "$skip", _skip },
			{ "$count", _count }
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Post, _route + query, "1", false, body, "application/json", false, false, null);

        return new OrganizationsNodePostRequestSender(_internalClient, msg);
    }
}
