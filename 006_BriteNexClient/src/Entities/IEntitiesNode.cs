/*
 * Root of the entities chain: index by entity Guid, or call Request() for the collection.
 */
namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesNode
{
    IEntitiesEntityIdNode this[global::System.Guid EntityId] { get; }

    IEntitiesNodeRequestBinder Request();
}
