namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins/{CloudVaultId}/Invitations endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdInvitationsNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAdminsCloudVaultIdInvitationsNodeRequestBinder Request();
}
