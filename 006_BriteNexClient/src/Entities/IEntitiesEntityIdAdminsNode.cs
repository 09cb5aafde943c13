namespace BriteNex.Client.Entities;

/// <summary>
/// Node representing the /Entities/{EntityId}/Admins endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAdminsNode
{
    /// <summary>
    /// Navigates to the /Entities/{EntityId}/Admins/{CloudVaultId} endpoint.
    /// </summary>
    /// <param name="CloudVaultId">The CloudVaultId path parameter.</param>
    IEntitiesEntityIdAdminsCloudVaultIdNode this[global::System.Guid CloudVaultId] { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IEntitiesEntityIdAdminsNodeRequestBinder Request();
}
