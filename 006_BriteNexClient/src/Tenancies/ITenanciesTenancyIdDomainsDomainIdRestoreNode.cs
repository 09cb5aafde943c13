/*
 * Restore step under one domain. Request() opens a binder whose only call is Post().
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsDomainIdRestoreNode
    {
        ITenanciesTenancyIdDomainsDomainIdRestoreNodeRequestBinder Request();
    }
}
