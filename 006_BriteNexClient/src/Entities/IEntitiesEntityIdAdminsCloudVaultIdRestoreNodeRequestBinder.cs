namespace BriteNex.Client.Entities;

/// <summary>
/// Request binder for the /Entities/{EntityId}/Admins/{CloudVaultId}/Restore endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAdminsCloudVaultIdRestoreNodeRequestBinder
{
    /// <summary>
    /// Creates a POST request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IEntitiesEntityIdAdminsCloudVaultIdRestoreNodePostRequestSender Post();
}
