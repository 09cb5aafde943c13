namespace BriteNex.Client.Entities;

/// <summary>
/// Request binder for the /Entities/{EntityId}/Alerts/{AlertId}/Dismiss endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsAlertIdDismissNodeRequestBinder
{
    /// <summary>
    /// Creates a POST request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IEntitiesEntityIdAlertsAlertIdDismissNodePostRequestSender Post();
}
