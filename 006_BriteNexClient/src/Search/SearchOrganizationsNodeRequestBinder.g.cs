using System.CodeDom.Compiler;

namespace BriteNex.Client.Search;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class SearchOrganizationsNodeRequestBinder : ISearchOrganizationsNodeRequestBinder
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
	private bool? _isExternal;
	private global::BriteNex.Client.Enums.AccessType? _accessType;

    public SearchOrganizationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public ISearchOrganizationsNodeRequestBinder Select(string select)
		{
			this._select = select;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder Expand(string expand)
		{
			this._expand = expand;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder OrderBy(string orderBy)
		{
			this._orderBy = orderBy;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder Filter(string filter)
		{
			this._filter = filter;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder Top(int top)
		{
			this._top = top;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder Skip(int skip)
		{
			this._skip = skip;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder Count(bool count)
		{
			this._count = count;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder IsExternal(bool isExternal)
		{
			this._isExternal = isExternal;
			return this;
		}
	public ISearchOrganizationsNodeRequestBinder AccessType(global::BriteNex.Client.Enums.AccessType accessType)
		{
			this._accessType = accessType;
			return this;
		}


    public ISearchOrganizationsNodeGetRequestSender Get()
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
			{ "$count", _count },
			{ "isExternal", _isExternal },
			{ "accessType", _accessType }
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, _route + query, "1", false, null, null, false, false, null);

        return new SearchOrganizationsNodeGetRequestSender(_internalClient, msg);
    }
}
