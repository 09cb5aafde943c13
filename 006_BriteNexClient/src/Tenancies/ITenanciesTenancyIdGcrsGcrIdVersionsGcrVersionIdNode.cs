/*
 * One version of a Gcr, picked by Guid. Request() is its only member.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNode
    {
        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Request();
    }
}
