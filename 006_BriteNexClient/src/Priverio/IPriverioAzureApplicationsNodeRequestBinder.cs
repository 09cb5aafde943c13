namespace BriteNex.Client.Priverio;

/// <summary>
/// Request binder for the /Priverio/AzureApplications endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IPriverioAzureApplicationsNodeRequestBinder
{
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IPriverioAzureApplicationsNodeGetRequestSender Get();
}
