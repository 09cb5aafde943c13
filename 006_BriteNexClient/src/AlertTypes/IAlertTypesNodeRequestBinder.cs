namespace BriteNex.Client.AlertTypes;

/// <summary>
/// Request binder for the /AlertTypes endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAlertTypesNodeRequestBinder
{
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IAlertTypesNodeGetRequestSender Get();
}
