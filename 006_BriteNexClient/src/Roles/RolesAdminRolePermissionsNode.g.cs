using System.CodeDom.Compiler;

namespace BriteNex.Client.Roles;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class RolesAdminRolePermissionsNode : global::BriteNex.Client.Models.RequestNode, IRolesAdminRolePermissionsNode
{
    private InternalBifrostClient _internalClient;

    public IRolesAdminRolePermissionsNodeRequestBinder Request()
    {
        return new RolesAdminRolePermissionsNodeRequestBinder(_internalClient, GetPath());
    }
}
