/*
 * Domains collection of a tenancy. Index by a domain's Guid to reach one domain, or call Request()
 * for the collection.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsNode
    {
        ITenanciesTenancyIdDomainsDomainIdNode this[global::System.Guid DomainId]
        {
            get;
        }

        ITenanciesTenancyIdDomainsNodeRequestBinder Request();
    }
}
