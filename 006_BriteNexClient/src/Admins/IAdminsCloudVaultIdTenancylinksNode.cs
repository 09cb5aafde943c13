namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins/{CloudVaultId}/Tenancylinks endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksNode
{
    /// <summary>
    /// Navigates to the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId} endpoint.
    /// </summary>
    /// <param name="TenancyId">The TenancyId path parameter.</param>
    IAdminsCloudVaultIdTenancylinksTenancyIdNode this[global::System.Guid TenancyId] { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder Request();
}
