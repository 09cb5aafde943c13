namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksTenancyIdNode
{
    /// <summary>
    /// Navigates to the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId}/Accept endpoint.
    /// </summary>
    IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNode Accept { get; }
    /// <summary>
    /// Navigates to the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId}/Reject endpoint.
    /// </summary>
    IAdminsCloudVaultIdTenancylinksTenancyIdRejectNode Reject { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAdminsCloudVaultIdTenancylinksTenancyIdNodeRequestBinder Request();
}
