/*
 * Builder for the latest-version read. VersionType takes a VersionType enum value, and it and the
 * other option methods all return this same binder, so they chain before Get() ends the chain with
 * the sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder
    {
        /// <summary>
        /// Unlike the Guid version binder, this one adds VersionType and has no Patch or Delete.
        /// </summary>
        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder VersionType(BriteNex.Client.Enums.VersionType versionType);
        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Select(string select);

        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Expand(string expand);

        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder OrderBy(string orderBy);

        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Top(int top);

        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Skip(int skip);

        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Count(bool count);

        ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeGetRequestSender Get();
    }
}
