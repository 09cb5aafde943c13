/*
 * The restore binder offers no options. Post() goes straight to the sender and takes no body.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsDomainIdRestoreNodeRequestBinder
    {
        ITenanciesTenancyIdDomainsDomainIdRestoreNodePostRequestSender Post();
    }
}
