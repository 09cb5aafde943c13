/*
 * Node for one Gcr under a tenancy. It leads to the Assignment, Content and Versions sub-nodes, or
 * through Request() to a binder for the Gcr itself.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdNode
    {
        ITenanciesTenancyIdGcrsGcrIdAssignmentNode Assignment
        {
            get;
        }

        ITenanciesTenancyIdGcrsGcrIdContentNode Content
        {
            get;
        }

        ITenanciesTenancyIdGcrsGcrIdVersionsNode Versions
        {
            get;
        }

        ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Request();
    }
}
