/*
 * Get(), the only member, takes no arguments and returns the alerts list sender.
 */
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsNodeRequestBinder
{
    IEntitiesEntityIdAlertsNodeGetRequestSender Get();
}
