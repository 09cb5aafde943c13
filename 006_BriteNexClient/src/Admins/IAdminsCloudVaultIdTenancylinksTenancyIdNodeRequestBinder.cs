namespace BriteNex.Client.Admins;

/// <summary>
/// Request binder for the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId}/Node endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksTenancyIdNodeRequestBinder
{
    /// <summary>
    /// Creates a DELETE request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IAdminsCloudVaultIdTenancylinksTenancyIdNodeDeleteRequestSender Delete();
}
