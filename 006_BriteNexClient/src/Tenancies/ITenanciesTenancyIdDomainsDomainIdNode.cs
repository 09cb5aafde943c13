/*
 * Node for one domain of a tenancy. It leads to the Restore and Verify sub-nodes, or to a request
 * binder for the domain itself.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsDomainIdNode
    {
        ITenanciesTenancyIdDomainsDomainIdRestoreNode Restore
        {
            get;
        }

        ITenanciesTenancyIdDomainsDomainIdVerifyNode Verify
        {
            get;
        }

        ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Request();
    }
}
