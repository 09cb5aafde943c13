/*
 * Node for synchronizing one repository object. It can either post directly through Request or
 * pick a named flow through the string indexer.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder Request();

        /// <summary>
        /// Selects a flow by its string name, returning the flow-specific node whose Post takes a
        /// different body type.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode this[string Flow] { get; }
    }
}
