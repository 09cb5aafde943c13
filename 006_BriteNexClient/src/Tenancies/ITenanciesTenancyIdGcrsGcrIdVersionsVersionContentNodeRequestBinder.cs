/*
 * Binds the content request for one gcr version. VersionType takes a VersionType enum value and
 * returns the binder so calls can chain, and Get ends the chain with a sender for the GET.
 */
using BriteNex.Client.Enums;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder VersionType(global::BriteNex.Client.Enums.VersionType versionType);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeGetRequestSender Get();
    }
}
