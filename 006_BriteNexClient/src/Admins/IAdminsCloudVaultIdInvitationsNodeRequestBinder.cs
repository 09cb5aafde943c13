namespace BriteNex.Client.Admins;

/// <summary>
/// Request binder for the /Admins/{CloudVaultId}/Invitations endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdInvitationsNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    IAdminsCloudVaultIdInvitationsNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    IAdminsCloudVaultIdInvitationsNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Sets the $orderBy query parameter.
    /// </summary>
    /// <param name="orderBy">The orderBy value.</param>
    IAdminsCloudVaultIdInvitationsNodeRequestBinder OrderBy(string orderBy);
    /// <summary>
    /// Sets the $top query parameter.
    /// </summary>
    /// <param name="top">The top value.</param>
    IAdminsCloudVaultIdInvitationsNodeRequestBinder Top(int top);
    /// <summary>
    /// Sets the $skip query parameter.
    /// </summary>
    /// <param name="skip">The skip value.</param>
    IAdminsCloudVaultIdInvitationsNodeRequestBinder Skip(int skip);
    /// <summary>
    /// Sets the $count query parameter.
    /// </summary>
    /// <param name="count">The count value.</param>
    IAdminsCloudVaultIdInvitationsNodeRequestBinder Count(bool count);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IAdminsCloudVaultIdInvitationsNodeGetRequestSender Get();
}
