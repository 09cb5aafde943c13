using System.CodeDom.Compiler;

namespace BriteNex.Client.Roles;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class RolesAdminRolePermissionsNodeRequestBinder : IRolesAdminRolePermissionsNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;
    

    public RolesAdminRolePermissionsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }


    public IRolesAdminRolePermissionsNodeGetRequestSender Get()
    {
        var query = string.Empty;
        
		query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
		{
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Get, _route + query, "1", true, null, null, false, false, null);

        return new RolesAdminRolePermissionsNodeGetRequestSender(_internalClient, msg);
    }
}
