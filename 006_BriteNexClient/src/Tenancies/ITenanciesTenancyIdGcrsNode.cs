/*
 * Represents the gcrs collection of a tenancy. The Guid indexer steps down to one gcr node, while
 * Request opens a binder for calls on the collection itself.
 */
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsNode
    {
        /// <summary>
        /// Gets a child node by key: <c>/tenancies/{tenancy-id}/gcrs/{gcr-id}</c>.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdNode this[global::System.Guid GcrId] { get; }
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeRequestBinder Request();
    }
}
