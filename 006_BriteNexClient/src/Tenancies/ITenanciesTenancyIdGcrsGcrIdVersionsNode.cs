/*
 * Versions of one Gcr. Index by Guid for a version node, index by string for a version node of a
 * different type, use Latest, or call Request() for the collection.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsNode
    {
        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNode this[global::System.Guid GcrVersionId]
        {
            get;
        }

        ITenanciesTenancyIdGcrsGcrIdVersionsVersionNode this[string Version]
        {
            get;
        }

        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNode Latest
        {
            get;
        }

        ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Request();
    }
}
