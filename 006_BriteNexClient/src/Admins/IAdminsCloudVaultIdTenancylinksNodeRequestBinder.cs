namespace BriteNex.Client.Admins;

/// <summary>
/// Request binder for the /Admins/{CloudVaultId}/Tenancylinks endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $filter query parameter.
    /// </summary>
    /// <param name="filter">The filter value.</param>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder Filter(string filter);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Sets the $orderBy query parameter.
    /// </summary>
    /// <param name="orderBy">The orderBy value.</param>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder OrderBy(string orderBy);
    /// <summary>
    /// Sets the $top query parameter.
    /// </summary>
    /// <param name="top">The top value.</param>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder Top(int top);
    /// <summary>
    /// Sets the $skip query parameter.
    /// </summary>
    /// <param name="skip">The skip value.</param>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder Skip(int skip);
    /// <summary>
    /// Sets the $count query parameter.
    /// </summary>
    /// <param name="count">The count value.</param>
    IAdminsCloudVaultIdTenancylinksNodeRequestBinder Count(bool count);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IAdminsCloudVaultIdTenancylinksNodeGetRequestSender Get();
}
