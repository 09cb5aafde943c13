#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Node for one admin of an organization, keyed by CloudVaultId; Restore is a separate node below
/// it.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsCloudVaultIdNode
{
    /// <summary>
    /// Restore is reached as its own node, so it is a separate request from Patch and Delete.
    /// </summary>
    IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNode Restore { get; }

    /// <summary>
    /// Returns a binder that can either update or delete this admin.
    /// </summary>
    IOrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBinder Request();
}

/// <summary>
/// Sender for deleting an admin; the typed result is a ResponseMessage, not the admin.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsCloudVaultIdNodeDeleteRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Sender for updating an admin; the typed result is the updated OrganizationAdmin.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsCloudVaultIdNodePatchRequestSender : IRequestSender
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
/// An admin supports no query options, only Patch and Delete.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBinder
{
    /// <summary>
    /// Sends the patch request as the body; what each field changes is decided by the service.
    /// </summary>
    IOrganizationsOrganizationIdAdminsCloudVaultIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.OrganizationAdminsPatchRequest body);

    /// <summary>
    /// Builds a bodiless DELETE for this admin.
    /// </summary>
    IOrganizationsOrganizationIdAdminsCloudVaultIdNodeDeleteRequestSender Delete();
}
