using System.CodeDom.Compiler;

namespace BriteNex.Client.Roles;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class RolesNode : global::BriteNex.Client.Models.RequestNode, IRolesNode
{
    private InternalBifrostClient _internalClient;
    public RolesNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "roles")
    {
        _internalClient = internalClient;
    }

    public IRolesAdminRoleNode this[global::BriteNex.Client.Enums.AdminRoles AdminRole]
    {
        get => new RolesAdminRoleNode(this, AdminRole, _internalClient);
    }
}
