namespace BriteNex.Client.Entities;

/// <summary>
/// Node representing the /Entities/{EntityId}/Admins/{CloudVaultId}/Restore endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAdminsCloudVaultIdRestoreNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IEntitiesEntityIdAdminsCloudVaultIdRestoreNodeRequestBinder Request();
}
