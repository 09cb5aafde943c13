using BriteNex.Client.Tenancies;
using System;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the /tenancies API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesNode
    {
        /// <summary>
        /// Node binder for /tenancies/{tenancy-id} operations
        /// </summary>
        /// <param name="tenancyId">Path parameter: tenancy-id</param>
        /// <returns>Node interface for the specified path</returns>
        ITenanciesTenancyIdNode this[Guid TenancyId] { get; }

        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ITenanciesNodeRequestBinder Request();
    }
}
