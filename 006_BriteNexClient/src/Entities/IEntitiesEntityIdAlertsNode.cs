/*
 * Index by alert Guid to reach one alert's node, or call Request() to list alerts.
 */
namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsNode
{
    IEntitiesEntityIdAlertsAlertIdNode this[global::System.Guid AlertId] { get; }

    IEntitiesEntityIdAlertsNodeRequestBinder Request();
}
