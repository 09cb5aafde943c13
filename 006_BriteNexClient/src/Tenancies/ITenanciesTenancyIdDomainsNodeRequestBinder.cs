/*
 * Chainable builder for the domains collection. Select, Expand, OrderBy, Top, Skip and Count
 * return the same binder, and Get() or Post(TenancyDomain) ends the chain with a sender. Unlike
 * the currencies binder, it has no Filter.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsNodeRequestBinder
    {
        ITenanciesTenancyIdDomainsNodeRequestBinder Select(string select);

        ITenanciesTenancyIdDomainsNodeRequestBinder Expand(string expand);

        ITenanciesTenancyIdDomainsNodeRequestBinder OrderBy(string orderBy);

        ITenanciesTenancyIdDomainsNodeRequestBinder Top(int top);

        ITenanciesTenancyIdDomainsNodeRequestBinder Skip(int skip);

        ITenanciesTenancyIdDomainsNodeRequestBinder Count(bool count);

        ITenanciesTenancyIdDomainsNodeGetRequestSender Get();
        ITenanciesTenancyIdDomainsNodePostRequestSender Post(BriteNex.Client.Models.TenancyDomain body);
    }
}
