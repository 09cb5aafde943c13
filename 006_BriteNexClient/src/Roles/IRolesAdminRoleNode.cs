/*
 * Stands for one admin role and exposes only its Permissions child node.
 */
#pragma warning disable CS1591

namespace BriteNex.Client.Roles;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IRolesAdminRoleNode
{
    IRolesAdminRolePermissionsNode Permissions { get; }
}
