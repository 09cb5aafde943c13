/*
 * Assignment node below a single Gcr, with Request() as its only member.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdAssignmentNode
    {
        ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder Request();
    }
}
