namespace BriteNex.Client.Admins;

/// <summary>
/// Node representing the /Admins/{CloudVaultId}/Lookup endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsLookupNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAdminsLookupNodeRequestBinder Request();
}
