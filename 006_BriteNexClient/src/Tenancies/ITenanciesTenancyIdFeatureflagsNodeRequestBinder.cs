/*
 * Chainable builder for the feature flag list. Select, Filter, OrderBy, Top, Skip and Count return
 * the same binder, and Get() is the only way to finish. There is no Expand or Post here.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdFeatureflagsNodeRequestBinder
    {
        ITenanciesTenancyIdFeatureflagsNodeRequestBinder Select(string select);

        ITenanciesTenancyIdFeatureflagsNodeRequestBinder Filter(string filter);

        ITenanciesTenancyIdFeatureflagsNodeRequestBinder OrderBy(string orderBy);

        ITenanciesTenancyIdFeatureflagsNodeRequestBinder Top(int top);

        ITenanciesTenancyIdFeatureflagsNodeRequestBinder Skip(int skip);

        ITenanciesTenancyIdFeatureflagsNodeRequestBinder Count(bool count);

        ITenanciesTenancyIdFeatureflagsNodeGetRequestSender Get();
    }
}
