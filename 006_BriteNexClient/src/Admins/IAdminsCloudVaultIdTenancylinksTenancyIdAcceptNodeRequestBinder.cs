namespace BriteNex.Client.Admins;

/// <summary>
/// Request binder for the /Admins/{CloudVaultId}/Tenancylinks/{TenancyId}/Accept endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder
{
    /// <summary>
    /// Creates a POST request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodePostRequestSender Post();
}
