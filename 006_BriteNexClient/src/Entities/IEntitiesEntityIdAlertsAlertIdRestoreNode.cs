namespace BriteNex.Client.Entities;

/// <summary>
/// Node representing the /Entities/{EntityId}/Alerts/{AlertId}/Restore endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsAlertIdRestoreNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    IEntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder Request();
}
