namespace BriteNex.Client.Entities;

/// <summary>
/// Node representing the /Entities/{EntityId}/Admins/{CloudVaultId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAdminsCloudVaultIdNode
{
    /// <summary>
    /// Navigates to the /Entities/{EntityId}/Admins/{CloudVaultId}/Restore endpoint.
    /// </summary>
    IEntitiesEntityIdAdminsCloudVaultIdRestoreNode Restore { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IEntitiesEntityIdAdminsCloudVaultIdNodeRequestBinder Request();
}
