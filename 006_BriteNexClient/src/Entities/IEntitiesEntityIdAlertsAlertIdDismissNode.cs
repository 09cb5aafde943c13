namespace BriteNex.Client.Entities;

/// <summary>
/// Node representing the /Entities/{EntityId}/Alerts/{AlertId}/Dismiss endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsAlertIdDismissNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IEntitiesEntityIdAlertsAlertIdDismissNodeRequestBinder Request();
}
