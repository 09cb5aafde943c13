/*
 * Groups the sections under a tenancy's identity area, so a caller picks one property and
 * continues down that path.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityNode
    {
        /// <summary>
        /// Each property is read-only and returns the node for one section. Each section leads on
        /// to its own Request chain.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsNode Applications { get; }
        ITenanciesTenancyIdIdentityClustersNode Clusters { get; }
        ITenanciesTenancyIdIdentityRulesNode Rules { get; }
        ITenanciesTenancyIdIdentitySchemasNode Schemas { get; }
        ITenanciesTenancyIdIdentitySynchronizeNode Synchronize { get; }
        ITenanciesTenancyIdIdentityVaultNode Vault { get; }

    }
}
