using System.CodeDom.Compiler;

namespace BriteNex.Client.Roles;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class RolesAdminRolePermissionsNode : global::BriteNex.Client.Models.RequestNode, IRolesAdminRolePermissionsNode
{
    private InternalBifrostClient _internalClient;
    public RolesAdminRolePermissionsNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "permissions")
    {
        _internalClient = internalClient;
    }

    public IRolesAdminRolePermissionsNodeRequestBinder Request()
    {
        return new RolesAdminRolePermissionsNodeRequestBinder(_internalClient, GetPath());
    }
}
