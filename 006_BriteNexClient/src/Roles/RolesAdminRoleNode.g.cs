using System.CodeDom.Compiler;

namespace BriteNex.Client.Roles;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class RolesAdminRoleNode : global::BriteNex.Client.Models.RequestNode, IRolesAdminRoleNode
{
    private InternalBifrostClient _internalClient;
    public RolesAdminRoleNode(global::BriteNex.Client.Models.RequestNode? parent, global::BriteNex.Client.Enums.AdminRoles adminRole, InternalBifrostClient internalClient) : base(parent, "admin-role", adminRole)
    {
        _internalClient = internalClient;
    }

    public IRolesAdminRolePermissionsNode Permissions
    {
        get => new RolesAdminRolePermissionsNode(this, _internalClient);
    }
}
