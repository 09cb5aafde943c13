/*
 * Declares a fluent builder for GET queries on /search/organizations. Each query-option method
 * returns the binder type, so calls can be chained in any order, and Get ends the chain by handing
 * back a sender.
 */
using BriteNex.Client.Enums;
using System.Net.Http;

namespace BriteNex.Client.Search
{
    /// <summary>
    /// Request binder interface for /search/organizations node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISearchOrganizationsNodeRequestBinder
    {
        ISearchOrganizationsNodeRequestBinder Select(string select);

        ISearchOrganizationsNodeRequestBinder Expand(string expand);

        ISearchOrganizationsNodeRequestBinder OrderBy(string orderBy);

        ISearchOrganizationsNodeRequestBinder Filter(string filter);

        ISearchOrganizationsNodeRequestBinder Top(int top);

        ISearchOrganizationsNodeRequestBinder Skip(int skip);

        ISearchOrganizationsNodeRequestBinder Count(bool count);

        ISearchOrganizationsNodeRequestBinder IsExternal(bool isExternal);

        ISearchOrganizationsNodeRequestBinder AccessType(AccessType accessType);

        /// <summary>
        /// All options must be chained before calling Get, because the sender it returns has no
        /// option methods.
        /// </summary>
        ISearchOrganizationsNodeGetRequestSender Get();
    }
}
