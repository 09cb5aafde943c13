using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Fluent API builder for TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionId
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNode
    {
        #region Properties

        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNode(RequestNode? parent, Guid gcrVersionId, InternalBifrostClient internalClient) : base(parent, "gcr-version-id", gcrVersionId)
        {
            this.internalClient = internalClient;
        }

        #endregion Properties

        #region API

        /// <summary>
        /// Create request builder
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder(internalClient, GetPath());
        }

        #endregion API
    }
}
