/*
 * Exposes the content node for one gcr version, whose Request method opens a binder for building
 * the GET call.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNode
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder Request();
    }
}
