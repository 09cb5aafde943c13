namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId}/Reject endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksTenancyIdRejectNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAdminsCloudVaultIdTenancylinksTenancyIdRejectNodeRequestBinder Request();
}
