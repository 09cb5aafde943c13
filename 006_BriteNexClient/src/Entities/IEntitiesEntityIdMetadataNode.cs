/*
 * This node has no indexer; Request() is its only way on.
 */
namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdMetadataNode
{
    IEntitiesEntityIdMetadataNodeRequestBinder Request();
}
