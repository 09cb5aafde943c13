using System.Net.Http;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request binder interface for /tenancies/{tenancy-id}/admins/{tenancy-admin-id}/accept node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder
    {
        /// <summary>
        /// Creates a POST request to /tenancies/{tenancy-id}/admins/{tenancy-admin-id}/accept
        /// </summary>
        /// <returns>A POST request sender</returns>
        ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNodePostRequestSender Post();
    }
}
