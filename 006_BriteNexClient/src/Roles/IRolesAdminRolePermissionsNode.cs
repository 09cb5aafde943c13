#pragma warning disable CS1591

namespace BriteNex.Client.Roles;

/// <summary>
/// Node for reading the permissions of one role.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IRolesAdminRolePermissionsNode
{
    /// <summary>
    /// Returns a binder whose only action is a GET.
    /// </summary>
    IRolesAdminRolePermissionsNodeRequestBinder Request();
}

/// <summary>
/// Sender for role permissions; the typed result is a RolePermissionSet.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IRolesAdminRolePermissionsNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// The options used for this request
    /// </summary>
    BriteNex.Client.Options.BifrostClientOptions Options { get; }

    /// <summary>
    /// The service provider available for this request
    /// </summary>
    global::System.IServiceProvider ServiceProvider { get; }

    /// <summary>Execute asynchronously and deserialize the response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The deserialized response.</returns>
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.RolePermissionSet> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Permissions take no query options, so the binder only exposes Get.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IRolesAdminRolePermissionsNodeRequestBinder
{
    /// <summary>
    /// Builds the GET for the role chosen in the path.
    /// </summary>
    IRolesAdminRolePermissionsNodeGetRequestSender Get();
}
