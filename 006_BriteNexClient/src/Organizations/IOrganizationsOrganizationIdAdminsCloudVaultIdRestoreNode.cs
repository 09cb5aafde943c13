#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Node for restoring an admin who was chosen by CloudVaultId.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNode
{
    /// <summary>
    /// Returns a binder whose only action is a bodiless POST.
    /// </summary>
    IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNodeRequestBinder Request();
}

/// <summary>
/// Sender for the restore; the typed result is the restored OrganizationAdmin.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNodePostRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.OrganizationAdmin> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Restore takes no query options, so the binder only exposes Post.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNodeRequestBinder
{
    /// <summary>
    /// Builds a bodiless POST; the path alone identifies the admin to restore.
    /// </summary>
    IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNodePostRequestSender Post();
}
