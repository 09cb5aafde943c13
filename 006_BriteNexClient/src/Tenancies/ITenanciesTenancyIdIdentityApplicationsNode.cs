/*
 * Collection node for identity applications in a tenancy. Request starts a query or create chain,
 * and the Guid indexer moves down to one application.
 */
namespace BriteNex.Client.Tenancies
{
    using System;
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsNode
    {
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Request();

        /// <summary>
        /// Identity applications are keyed by Guid, while clusters and rules below the identity
        /// node use int keys.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode this[Guid IdentityApplicationId] { get; }
    }
}
