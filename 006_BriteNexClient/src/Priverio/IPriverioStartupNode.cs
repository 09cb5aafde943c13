namespace BriteNex.Client.Priverio;

/// <summary>
/// Node representing the /Priverio/Startup endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IPriverioStartupNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IPriverioStartupNodeRequestBinder Request();
}
