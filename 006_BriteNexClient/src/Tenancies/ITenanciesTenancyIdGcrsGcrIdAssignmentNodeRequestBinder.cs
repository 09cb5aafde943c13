/*
 * Assignment binder. Select and Expand return the same binder for chaining, then Post() or
 * Delete(), neither taking a body, ends the chain with a sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder
    {
        ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder Select(string select);

        ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder Expand(string expand);

        ITenanciesTenancyIdGcrsGcrIdAssignmentNodePostRequestSender Post();
        ITenanciesTenancyIdGcrsGcrIdAssignmentNodeDeleteRequestSender Delete();
    }
}
