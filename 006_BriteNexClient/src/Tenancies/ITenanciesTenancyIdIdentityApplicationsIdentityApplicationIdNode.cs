/*
 * Represents one identity application in a tenancy. Configurations leads to the configurations
 * collection with its indexer, content, verify and request paths, and Repository leads to the
 * repository node. Request opens a binder for GET and PATCH on the application itself, and both of
 * those return an IdentityApplication.
 */
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode
    {
        /// <summary>
        /// Gets the <c>configurations</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/configurations
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode Configurations { get; }

        /// <summary>
        /// Gets the <c>repository</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/repository
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode Repository { get; }
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder Request();
    }
}
