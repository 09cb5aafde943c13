/*
 * Post() is the binder's only member and takes no body; it yields the Restore sender.
 */
namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder
{
    IEntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender Post();
}
