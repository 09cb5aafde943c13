using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Fluent API builder for TenanciesTenancyIdGcrsGcrIdAssignment
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdAssignmentNode : global::BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdGcrsGcrIdAssignmentNode
    {
        #region Properties

        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdGcrsGcrIdAssignmentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "assignment")
        {
            this.internalClient = internalClient;
        }

        #endregion Properties

        #region API

        /// <summary>
        /// Create request builder
        /// </summary>
        public ITenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdGcrsGcrIdAssignmentNodeRequestBinder(internalClient, GetPath());
        }

        #endregion API
    }
}
