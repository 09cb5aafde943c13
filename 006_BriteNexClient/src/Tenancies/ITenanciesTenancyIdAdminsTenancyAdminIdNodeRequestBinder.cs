using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;

using System.Net.Http;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request binder interface for /tenancies/{tenancy-id}/admins/{tenancy-admin-id} node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder
    {
        /// <summary>
        /// Clause: select
        /// </summary>
        ITenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder Select(string select);

        /// <summary>
        /// Clause: expand
        /// </summary>
        ITenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Creates a GET request to /tenancies/{tenancy-id}/admins/{tenancy-admin-id}
        /// </summary>
        /// <returns>A GET request sender</returns>
        ITenanciesTenancyIdAdminsTenancyAdminIdNodeGetRequestSender Get();

        /// <summary>
        /// Creates a POST request to /tenancies/{tenancy-id}/admins/{tenancy-admin-id}
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A POST request sender</returns>
        ITenanciesTenancyIdAdminsTenancyAdminIdNodePostRequestSender Post(TenancyAdminPatch body);

        /// <summary>
        /// Creates a PATCH request to /tenancies/{tenancy-id}/admins/{tenancy-admin-id}
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A PATCH request sender</returns>
        ITenanciesTenancyIdAdminsTenancyAdminIdNodePatchRequestSender Patch(TenancyAdminsPatchRequest body);

        /// <summary>
        /// Creates a DELETE request to /tenancies/{tenancy-id}/admins/{tenancy-admin-id}
        /// </summary>
        /// <returns>A DELETE request sender</returns>
        ITenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender Delete();
    }
}
