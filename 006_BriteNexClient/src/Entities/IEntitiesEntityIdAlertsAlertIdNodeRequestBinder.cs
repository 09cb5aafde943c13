namespace BriteNex.Client.Entities;

/// <summary>
/// Request binder for the /Entities/{EntityId}/Alerts/{AlertId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsAlertIdNodeRequestBinder
{
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IEntitiesEntityIdAlertsAlertIdNodeGetRequestSender Get();
}
