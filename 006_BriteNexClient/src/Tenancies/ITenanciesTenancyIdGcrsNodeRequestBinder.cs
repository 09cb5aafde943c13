/*
 * Builds calls on a tenancy's gcrs collection. Six option methods each return this binder, so they
 * chain before the chain is ended. Get gives a sender for the list call, which returns
 * GcrsTenanciesGetAllResponse, and Post gives one that sends a GcrsTenanciesPostRequest body and
 * returns GcrMetadata.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeRequestBinder Select(string select);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeRequestBinder Expand(string expand);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeRequestBinder OrderBy(string orderBy);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeRequestBinder Top(int top);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeRequestBinder Skip(int skip);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeRequestBinder Count(bool count);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodeGetRequestSender Get();
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsNodePostRequestSender Post(global::BriteNex.Client.Models.Requests.GcrsTenanciesPostRequest body);
    }
}
