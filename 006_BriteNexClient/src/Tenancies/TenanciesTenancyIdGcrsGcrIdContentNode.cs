using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Fluent API builder for TenanciesTenancyIdGcrsGcrIdContent
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdContentNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdGcrsGcrIdContentNode
    {
        #region Properties

        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdGcrsGcrIdContentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
        {
            this.internalClient = internalClient;
        }

        #endregion Properties

        #region API

        /// <summary>
        /// Create request builder
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdGcrsGcrIdContentNodeRequestBinder(internalClient, GetPath());
        }

        #endregion API
    }
}
