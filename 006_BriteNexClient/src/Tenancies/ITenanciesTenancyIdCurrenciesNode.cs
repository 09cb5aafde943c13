/*
 * Steps from a tenancy's currencies collection to one currency by its Guid, or opens a request
 * binder for the collection itself.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdCurrenciesNode
    {
        ITenanciesTenancyIdCurrenciesCurrencyIdNode this[global::System.Guid CurrencyId]
        {
            get;
        }

        ITenanciesTenancyIdCurrenciesNodeRequestBinder Request();
    }
}
