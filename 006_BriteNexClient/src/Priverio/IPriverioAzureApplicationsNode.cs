namespace BriteNex.Client.Priverio;

/// <summary>
/// Node representing the /Priverio/AzureApplications endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IPriverioAzureApplicationsNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IPriverioAzureApplicationsNodeRequestBinder Request();
}
