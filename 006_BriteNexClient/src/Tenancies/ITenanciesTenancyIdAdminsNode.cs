using System;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the /tenancies/{tenancy-id}/admins API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdAdminsNode
    {
        /// <summary>
        /// Node binder for /tenancies/{tenancy-id}/admins/{tenancy-admin-id} operations
        /// </summary>
        /// <param name="tenancyAdminId">Path parameter: tenancy-admin-id</param>
        /// <returns>Node interface for the specified path</returns>
        ITenanciesTenancyIdAdminsTenancyAdminIdNode this[Guid TenancyAdminId] { get; }

        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ITenanciesTenancyIdAdminsNodeRequestBinder Request();
    }
}
