/*
 * Offers only Post, which has no body parameter; its sender's ExecuteAsync returns a
 * TenancyIdentifier.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNodePostRequestSender Post();
    }
}
