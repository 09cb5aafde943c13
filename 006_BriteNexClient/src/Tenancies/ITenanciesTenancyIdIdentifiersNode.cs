/*
 * Represents a tenancy's identifiers collection. The Guid indexer selects one identifier node, and
 * Request opens the binder for listing the collection or posting a new entry to it.
 */
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentifiersNode
    {
        /// <summary>
        /// Gets a child node by key: <c>/tenancies/{tenancy-id}/identifiers/{identifier-id}</c>.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNode this[global::System.Guid IdentifierId] { get; }
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Request();
    }
}
