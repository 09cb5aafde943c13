/*
 * Latest-version step under a Gcr's versions. Request() is its only member.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsLatestNode
    {
        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Request();
    }
}
