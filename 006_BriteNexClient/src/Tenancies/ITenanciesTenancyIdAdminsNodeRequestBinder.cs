using BriteNex.Client.Models;

using System.Net.Http;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request binder interface for /tenancies/{tenancy-id}/admins node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdAdminsNodeRequestBinder
    {
        /// <summary>
        /// Clause: select
        /// </summary>
        ITenanciesTenancyIdAdminsNodeRequestBinder Select(string select);

        /// <summary>
        /// Clause: expand
        /// </summary>
        ITenanciesTenancyIdAdminsNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Clause: orderby
        /// </summary>
        ITenanciesTenancyIdAdminsNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Clause: top
        /// </summary>
        ITenanciesTenancyIdAdminsNodeRequestBinder Top(int top);

        /// <summary>
        /// Clause: skip
        /// </summary>
        ITenanciesTenancyIdAdminsNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Clause: count
        /// </summary>
        ITenanciesTenancyIdAdminsNodeRequestBinder Count(bool count);

        /// <summary>
        /// Creates a GET request to /tenancies/{tenancy-id}/admins
        /// </summary>
        /// <returns>A GET request sender</returns>
        ITenanciesTenancyIdAdminsNodeGetRequestSender Get();

        /// <summary>
        /// Creates a POST request to /tenancies/{tenancy-id}/admins
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A POST request sender</returns>
        ITenanciesTenancyIdAdminsNodePostRequestSender Post(TenancyAdmin body);
    }
}
