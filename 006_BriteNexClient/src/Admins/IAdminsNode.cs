namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsNode
{
    /// <summary>
    /// Navigates to the /Admins/{CloudVaultId} endpoint.
    /// </summary>
    /// <param name="CloudVaultId">The CloudVaultId path parameter.</param>
    IAdminsCloudVaultIdNode this[global::System.Guid CloudVaultId] { get; }
    /// <summary>
    /// Navigates to the /Admins/Lookup endpoint.
    /// </summary>
    IAdminsLookupNode Lookup { get; }

}
