namespace BriteNex.Client.Priverio;

/// <summary>
/// Node representing the /Priverio endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IPriverioNode
{
    /// <summary>
    /// Navigates to the /Priverio/AzureApplications endpoint.
    /// </summary>
    IPriverioAzureApplicationsNode AzureApplications { get; }
    /// <summary>
    /// Navigates to the /Priverio/Startup endpoint.
    /// </summary>
    IPriverioStartupNode Startup { get; }

}
