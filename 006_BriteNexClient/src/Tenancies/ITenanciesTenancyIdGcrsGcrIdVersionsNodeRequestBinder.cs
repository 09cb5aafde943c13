/*
 * Declares the fluent binder for the versions collection under one gcr. Each option method returns
 * this same binder type, so calls can be chained in any order. The chain ends in Get, which yields
 * a GET sender, or in Post, which takes a GcrVersionsPostRequest body and yields a POST sender
 * whose ExecuteAsync returns a GcrVersion.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Select(string select);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Expand(string expand);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Top and Skip take plain int values, and nothing in this interface limits their range or
        /// sign.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Top(int top);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Skip(int skip);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Count(bool count);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender Get();
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsNodePostRequestSender Post(global::BriteNex.Client.Models.Requests.GcrVersionsPostRequest body);
    }
}
