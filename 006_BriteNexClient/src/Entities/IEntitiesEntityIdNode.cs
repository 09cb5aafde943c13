/*
 * One entity, reached by Guid from the Entities node. Admins, Alerts and Metadata lead on to child
 * nodes, and Request() leads to this entity's own calls.
 */
namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdNode
{
    IEntitiesEntityIdAdminsNode Admins { get; }
    
    IEntitiesEntityIdAlertsNode Alerts { get; }
    
    IEntitiesEntityIdMetadataNode Metadata { get; }

    IEntitiesEntityIdNodeRequestBinder Request();
}
