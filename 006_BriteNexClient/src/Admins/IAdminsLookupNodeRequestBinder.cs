namespace BriteNex.Client.Admins;

/// <summary>
/// Request binder for the /Admins/{CloudVaultId}/Lookup endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsLookupNodeRequestBinder
{
    /// <summary>
    /// Sets the user query parameter.
    /// </summary>
    /// <param name="user">The user value.</param>
    IAdminsLookupNodeRequestBinder User(string user);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IAdminsLookupNodeGetRequestSender Get();
}
