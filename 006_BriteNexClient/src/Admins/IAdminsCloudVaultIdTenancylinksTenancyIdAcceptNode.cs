namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId}/Accept endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder Request();
}
