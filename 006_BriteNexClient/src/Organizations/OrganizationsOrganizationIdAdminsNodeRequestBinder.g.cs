using System.CodeDom.Compiler;

namespace BriteNex.Client.Organizations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAdminsNodeRequestBinder : IOrganizationsOrganizationIdAdminsNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;
    
	private string? _select;
	private string? _expand;
	private string? _orderBy;
	private int? _top;
	private int? _skip;
	private bool? _count;

    public OrganizationsOrganizationIdAdminsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    public IOrganizationsOrganizationIdAdminsNodeRequestBinder Select(string select)
		{
			this._select = select;
			return this;
		}
	public IOrganizationsOrganizationIdAdminsNodeRequestBinder Expand(string expand)
		{
			this._expand = expand;
			return this;
		}
	public IOrganizationsOrganizationIdAdminsNodeRequestBinder OrderBy(string orderBy)
		{
			this._orderBy = orderBy;
			return this;
		}
	public IOrganizationsOrganizationIdAdminsNodeRequestBinder Top(int top)
		{
			this._top = top;
			return this;
		}
	public IOrganizationsOrganizationIdAdminsNodeRequestBinder Skip(int skip)
		{
			this._skip = skip;
			return this;
		}
	public IOrganizationsOrganizationIdAdminsNodeRequestBinder Count(bool count)
		{
			this._count = count;
			return this;
		}


    public IOrganizationsOrganizationIdAdminsNodeGetRequestSender Get()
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

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, _route + query, "1", false, null, null, false, false, null);

        return new OrganizationsOrganizationIdAdminsNodeGetRequestSender(_internalClient, msg);
    }
}
