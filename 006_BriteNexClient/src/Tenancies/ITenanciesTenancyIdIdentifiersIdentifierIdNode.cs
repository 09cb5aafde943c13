/*
 * Represents one identifier in a tenancy. The Restore property leads to the restore node for that
 * identifier, and Request opens a binder for GET, PATCH and DELETE calls on the identifier itself.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentifiersIdentifierIdNode
    {
        /// <summary>
        /// Gets the <c>restore</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identifiers/{identifier-id}/restore
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNode Restore { get; }
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Request();
    }
}
