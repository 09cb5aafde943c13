namespace BriteNex.Client.Entities;

/// <summary>
/// Node representing the /Entities/{EntityId}/Alerts/{AlertId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsAlertIdNode
{
    /// <summary>
    /// Navigates to the /Entities/{EntityId}/Alerts/{AlertId}/Dismiss endpoint.
    /// </summary>
    IEntitiesEntityIdAlertsAlertIdDismissNode Dismiss { get; }
    /// <summary>
    /// Navigates to the /Entities/{EntityId}/Alerts/{AlertId}/Restore endpoint.
    /// </summary>
    IEntitiesEntityIdAlertsAlertIdRestoreNode Restore { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IEntitiesEntityIdAlertsAlertIdNodeRequestBinder Request();
}
