namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins/{CloudVaultId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdNode
{
    /// <summary>
    /// Navigates to the /Admins/{CloudVaultId}/Invitations endpoint.
    /// </summary>
    IAdminsCloudVaultIdInvitationsNode Invitations { get; }
    /// <summary>
    /// Navigates to the /Admins/{CloudVaultId}/Tenancylinks endpoint.
    /// </summary>
    IAdminsCloudVaultIdTenancylinksNode Tenancylinks { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAdminsCloudVaultIdNodeRequestBinder Request();
}
