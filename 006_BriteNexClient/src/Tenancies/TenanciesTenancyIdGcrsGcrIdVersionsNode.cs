using System.CodeDom.Compiler;
using System;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Fluent API builder for TenanciesTenancyIdGcrsGcrIdVersions
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdGcrsGcrIdVersionsNode
    {
        #region Properties

        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdGcrsGcrIdVersionsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "versions")
        {
            this.internalClient = internalClient;
        }

        #endregion Properties

        #region API


        /// <summary>
        /// GcrVersionIdNode
        /// </summary>
        /// <param name="GcrVersionId">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNode this[Guid GcrVersionId]
        {
            get
            {
                return new TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNode(this, GcrVersionId, internalClient);
            }
        }

        /// <summary>
        /// VersionNode
        /// </summary>
        /// <param name="Version">parameter.</param>
        public ITenanciesTenancyIdGcrsGcrIdVersionsVersionNode this[string Version]
        {
            get
            {
                return new TenanciesTenancyIdGcrsGcrIdVersionsVersionNode(this, Version, internalClient);
            }
        }

        /// <summary>
        /// LatestNode
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdVersionsLatestNode Latest
        {
            get
            {
                return new TenanciesTenancyIdGcrsGcrIdVersionsLatestNode(this, internalClient);
            }
        }

        /// <summary>
        /// Create request builder
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder(internalClient, GetPath());
        }

        #endregion API
    }
}
