/*
 * Represents the restore step of one identifier; Request opens the binder whose only call is a
 * POST without a body parameter.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNode
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder Request();
    }
}
