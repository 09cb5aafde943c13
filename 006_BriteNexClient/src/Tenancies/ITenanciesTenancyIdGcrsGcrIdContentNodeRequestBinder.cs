/*
 * Content binder. VersionType takes a VersionType enum value and returns the binder, then Get()
 * yields the sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder
    {
        ITenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder VersionType(BriteNex.Client.Enums.VersionType versionType);
        ITenanciesTenancyIdGcrsGcrIdContentNodeGetRequestSender Get();
    }
}
