/*
 * Indexes roles by an AdminRoles enum value, giving the node for that role's permissions.
 */
#pragma warning disable CS1591

namespace BriteNex.Client.Roles;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IRolesNode
{
    IRolesAdminRoleNode this[BriteNex.Client.Enums.AdminRoles AdminRole] { get; }
}
