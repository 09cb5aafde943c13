/*
 * Content step below a single Gcr. Request() is its only member.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdContentNode
    {
        ITenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder Request();
    }
}
