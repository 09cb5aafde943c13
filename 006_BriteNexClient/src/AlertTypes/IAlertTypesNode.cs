namespace BriteNex.Client.AlertTypes;

/// <summary>
/// Node representing the /AlertTypes endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAlertTypesNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IAlertTypesNodeRequestBinder Request();
}
